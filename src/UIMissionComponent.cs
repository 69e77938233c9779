/*
 * Top panel of the mission window: Init binds the close, tab and refresh buttons to callbacks from
 * a string-keyed table, and the list setters hand prepared item data to the grids that build the
 * rows. Three setters feed m_grid with three different item types, while fortress data goes to
 * m_forgrid; panels and red markers are toggled through SetVisible.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIMissionComponent : MonoBehaviour
{
    public delegate void UIMissionDelegate();

    public UIButton m_Close;
    public MissionGrid m_grid;
    public FortressGrid m_forgrid;
    public UIButton btn_Daily;
    public UIButton btn_Primary;
    public UIButton btn_Achieve;
    public UIButton btn_Sociaty;
    public Guid guid;
    public GameObject red_Daily;
    public GameObject red_Primary;
    public GameObject red_Achieve;
    public GameObject red_Fortress;
    public GameObject m_Content;
    public GameObject m_Fortress;

    public UILabel m_CurTime;
    public UILabel m_CurRefresh;
    public UILabel m_Cost;

    public UIButton btn_Refresh;
    UIMissionDelegate m_pCallBack = null;

    public void Init(Hashtable callbackDic)
    {
        // All six keys Close, Daily, Primary, Achieve, Sociaty and Refresh are read; each must
        // hold an EventDelegate.Callback or its cast throws InvalidCastException.
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        EventDelegate.Add(btn_Daily.onClick, (EventDelegate.Callback)callbackDic["Daily"]);
        EventDelegate.Add(btn_Primary.onClick, (EventDelegate.Callback)callbackDic["Primary"]);
        EventDelegate.Add(btn_Achieve.onClick, (EventDelegate.Callback)callbackDic["Achieve"]);
        EventDelegate.Add(btn_Sociaty.onClick, (EventDelegate.Callback)callbackDic["Sociaty"]);
        EventDelegate.Add(btn_Refresh.onClick, (EventDelegate.Callback)callbackDic["Refresh"]);
    }

    /// <summary>
    /// Each setter only forwards its list to the grid method for that item type.
    /// </summary>
    public void setGridList(List<MissionItem.CElementStruct> list)
    {
        m_grid.AddGridItem(list);
    }
    public void setGridListt(List<Item.CElementStruct> list)
    {
        m_grid.AddGridItemm(list);
    }
    public void SetGridL(List<MainMissItem.CElementStruct> list)
    {
        m_grid.AddGridIt(list);
    }
    public void SetForGridList(List<FortressItem.CElementStruct> list)
    {
        m_forgrid.AddGridItem(list);
    }
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
}
