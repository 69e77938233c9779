/*
 * Frames the friend-request list. SetUIData hands the request entries to the
 * UIFriendApplyContainer, which builds one row for each. A click on the mask behind the panel
 * calls m_delegateClose, which must be assigned before that click.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIFriendApplyComponent : MonoBehaviour
{
    //GameObject Button
    public GameObject m_btnRefuseAll;
    public GameObject m_btnAgreeAll;
    //FriendApplyContainer 
    public UIFriendApplyContainer m_RequsetList;
    //delegate
    public GameObject btn_MaskClose;
    public delegateClose m_delegateClose;

    public delegate void delegateClose();

    void Awake()
    {
        if (btn_MaskClose.GetComponent<UIEventListener>() == null)
        {
            btn_MaskClose.AddComponent<UIEventListener>();
        }
        btn_MaskClose.GetComponent<UIEventListener>().onClick = Close;
    }

    void Close(GameObject obj)
    {
        m_delegateClose();
    }

    //Set FriendApply data
    public void SetUIData(List<UIFriendApplyItem.FriendData> _list)
    {
        m_RequsetList.SetList(_list);
    }

    //Called when the UI is created
    void Start()
    {
    }
}
