/*
 * Runs the add-friend dialog, which has a text input, a fixed set of candidate rows and add,
 * add-all and cancel buttons. Callers hook the per-row add and the add-all callbacks through Init,
 * then fill the rows with SetFriendList, and read the typed text back through GetInput. A click on
 * the mask behind the dialog calls m_delegateClose, which must be assigned before that click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAddFriendComponent : MonoBehaviour
{

    //Input Box :input id or name
    public UIInput m_InputBox;
    //Button Add ;Button AddAll; Button Cancel
    public GameObject m_btnAdd;
    public GameObject m_btnAddAll;
    public GameObject m_btnCancel;

    public UILabel m_ErrStr;

    public UIIconComponent[] items;

    public UILabel text_AddOne;
    public UILabel text_AddTwo;
    public UILabel text_AddThree;

    public UIButton btn_AddOne;
    public UIButton btn_AddTwo;
    public UIButton btn_AddThree;
    public GameObject btn_MaskClose;
    public delegateClose m_delegateClose;
    public class CItem
    {
        public CustomData_ZX.IconData iconData;
        public string vip;
        public string name;
        public Guid roleGuid;
    }

    public delegate void delegateClose();

    public string GetInput()
    {
        return m_InputBox.value;
    }

    void Awake()
    {
        if (m_ErrStr != null)
        {
            m_ErrStr.text = string.Empty;
        }
        if (btn_MaskClose.GetComponent<UIEventListener>() == null)
        {
            btn_MaskClose.AddComponent<UIEventListener>();
        }
        btn_MaskClose.GetComponent<UIEventListener>().onClick = Close;
    }

    /// <summary>
    /// _args[0] must be an EventDelegate.Callback, and it is added to the "btn_add" child button of
    /// every row. _args[1] must also be one, and it goes to the add-all button. The casts fail if
    /// either argument is another type.
    /// </summary>
    public void Init(params object[] _args)
    {
        for (byte i = 0; i < items.Length; i++)
        {
            EventDelegate.Add(items[i].transform.Find("btn_add").GetComponent<UIButton>().onClick, (EventDelegate.Callback)_args[0]);
        }
        EventDelegate.Add(m_btnAddAll.GetComponent<UIButton>().onClick, (EventDelegate.Callback)_args[1]);
    }

    void Close(GameObject obj)
    {
        m_delegateClose();
    }

    /// <summary>
    /// Rows past the end of the list are hidden, and entries past the last row are not shown. For
    /// example, with 3 rows and 5 entries, entries 0 to 2 are shown. Each row needs "Name" and
    /// "Vip" label children.
    /// </summary>
    public void SetFriendList(List<CItem> _list)
    {
        for (byte i = 0; i < items.Length; i++)
        {
            if (i < _list.Count)
            {
                NGUITools.SetActive(items[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(items[i].gameObject, false);
                continue;
            }
            items[i].SetIconData(_list[i].iconData, "Lv:");
            items[i].transform.Find("Name").GetComponent<UILabel>().text = _list[i].name;
            items[i].transform.Find("Vip").GetComponent<UILabel>().text = _list[i].vip;
        }
    }
}
