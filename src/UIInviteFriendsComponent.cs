/*
 * Friend invite panel with up to five rows, of which at most one can be selected. OnAwake routes
 * each row's click to OnClickItem. OnShow stores the start callback, the button text and the
 * buff-name list. SetItemData passes that list on to the rows, so OnShow must run first.
 * GetSelItemGuid reports the chosen friend.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInviteFriendsComponent : UIMaster {

    public UIButton m_btnStart;
    public UILabel m_btnStr;
    public UIEventTrigger m_mask;
    public UIInviteFriendsItem[] m_items = new UIInviteFriendsItem[5];

    List<string> m_list;

    void OnClickItem(GameObject go)
    {
        // The click comes from a child of the row, so the row component is on the clicked object's
        // parent.
        UIInviteFriendsItem _item = go.transform.parent.GetComponent<UIInviteFriendsItem>();
        Debug.Log(go.name);
        if(_item.IsHighLight())
        {
            _item.HightLightSel(false);
        }
        else
        {
            _item.HightLightSel(true);
        }
        // Clearing every other row leaves at most one row highlighted, and clicking the selected
        // row again deselects it.
        for(int i = 0; i < m_items.Length;i++)
        {
            if(_item != m_items[i])
            {
                m_items[i].HightLightSel(false);
            }
        }
        
    }
    public void SetItemData(List<CustomData_ZX.CInviteFriends> _data)
    {
        for(int i = 0; i < m_items.Length;i++)
        {
            if(i < _data.Count)
            {
                m_items[i].SetItemData(_data[i], m_list);
            }
            // Rows past the data count are hidden but keep their previous content.
            NGUITools.SetActive(m_items[i].gameObject,i < _data.Count);
        }
    }

    public System.Guid GetSelItemGuid()
    {
        for(int i = 0; i < m_items.Length;i++)
        {
            if(m_items[i].IsHighLight())
            {
                return m_items[i].m_guid;
            }
        }
        // Guid.Empty means no row is selected.
        return System.Guid.Empty;
    }

    protected override void OnAwake()
    {
        for(int i = 0; i < m_items.Length; i++)
        {
            m_items[i].m_listener.onClick = OnClickItem;
        }
    }

    protected override System.Collections.IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Add(m_btnStart.onClick, (EventDelegate.Callback)_args[0]);
        m_btnStr.text = (string)_args[1];
        // Buff-name list; each row looks up its names from it by buff type plus one.
        m_list = (List<string>)_args[2];
    }

    protected override void OnReShow()
    {
        
    }

    protected override void OnUpdate()
    {
        
    }

    protected override void OnBeginDestroy()
    {
       
    }
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

}
