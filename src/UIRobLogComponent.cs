/*
 * Rob log panel. Clicking the mask closes it through m_delegateClose, and the log list is filled
 * or emptied through UIRobLogContainer.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRobLogComponent : MonoBehaviour
{
    public GameObject btn_MaskClose;
    public UIRobLogContainer m_LogList;
    public GameObject m_btnClearLog;

    public delegate void delegateClose();
    
    public delegateClose m_delegateClose = null;

    void Awake()
    {
        // Adds a UIEventListener when the mask has none, so the onClick assignment below always
        // has a target.
        if (btn_MaskClose.GetComponent<UIEventListener>() == null)
        {

            btn_MaskClose.AddComponent<UIEventListener>();
        }

        btn_MaskClose.GetComponent<UIEventListener>().onClick = Close;
    }

    void Close(GameObject obj)
    {
        // m_delegateClose must be set before the mask is clicked.
        m_delegateClose();
    }

    public void SetUIData(List<UIRobLogItem.LogData> _list)
    {
        m_LogList.SetList(_list);
    }
    public void Clear()
    {
        m_LogList.RemoveAll();
    }

    void Start()
    {

    }
}
