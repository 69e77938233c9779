/*
 * Wires the page's buttons to callbacks supplied by the caller, shows or hides given objects
 * through NGUITools, and hands row data to its VIPShopGrid, which reuses pooled rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// vip and charge page
/// </summary>

public class UIVIPComponent : MonoBehaviour
{
    public VIPShopGrid m_grid;
    public UIButton btn_Left;
    public UIButton btn_Right;

    public UILabel m_pageviplv;

    public UILabel m_vipcontent;
    public UILabel m_viplv;

    public UILabel m_demand;

    public UILabel m_schdule;

    public UISlider m_slider;

    public GameObject Sch;
    public GameObject m_value;

    public delegate void VIPDelegate();

    private VIPDelegate m_pCallBack = null;

    public UIButton btn_Close;
    public UIButton btn_Privilege;
    public UIButton btn_Recharge;

    public GameObject m_Content;
    public GameObject m_Vip;

    public GameObject m_Top;
    public GameObject m_Panel;
    public GameObject m_ScrollView;


    //---------------------function------------------------//
    public void Init(System.Collections.Hashtable callbackDic)
    {
        // The Hashtable values must be EventDelegate.Callback instances; a value of any other
        // delegate type makes the cast throw an InvalidCastException.
        EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);

        EventDelegate.Add(btn_Privilege.onClick, (EventDelegate.Callback)callbackDic["Privilege"]);
       
        EventDelegate.Add(btn_Recharge.onClick, (EventDelegate.Callback)callbackDic["Recharge"]);

        EventDelegate.Add(btn_Left.onClick, (EventDelegate.Callback)callbackDic["Left"]);

        EventDelegate.Add(btn_Right.onClick, (EventDelegate.Callback)callbackDic["Right"]);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    //set grid
    public void setGridList(List<VIPShopItem.CElementStruct> list)
    {
        // Replaces the shown rows: the grid hides every pooled row, then reuses or clones rows for
        // this list.
        m_grid.AddGridItem(list);
    }
}
