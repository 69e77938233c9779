/*
 * Mail list panel. Init binds the close button to the callback stored under "Close". setGridList
 * hands mail entries to the MailGrid and does nothing when the grid or the list is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CustomData_ZX;

public class MailComponent : MonoBehaviour
{
    public UIButton m_Close;
    public MailGrid m_grid;
    public Guid guid;
    private MailDelegate m_pCallBack;

    public void Init(Hashtable callbackDic)
    {
        // If the "Close" value is not an EventDelegate.Callback, the cast throws
        // InvalidCastException.
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
    }

    public void setGridList(List<MailItem.CElementStruct> list)
    {
        if (m_grid != null && list != null)
        {
            m_grid.AddGridItem(list);
        }
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    public delegate void MailDelegate();
}
