/*
 * Holds the widgets of a tabbed event window and wires its buttons. The window has four sections
 * (login reward, weekly goal, half-price buy, double activity), each with a tab button and a
 * selection marker. It also has an end-time display, a close button, and a purchase tips popup.
 * The popup has an item box, a buy quantity with add, reduce and max buttons, a total price with
 * currency sprite, and a mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITianhuiSecretOrderComponent : MonoBehaviour
{

    public UILabel m_title;

    public List<UILabel> m_btnName;

    public UILabel m_endTimeTxt;
    public UILabel m_endTime;
    public GameObject m_loginReward;
    public GameObject m_weeklyGoal;
    public GameObject m_halfBuy;
    public GameObject m_doubleActivity;

    public UIButton m_btn_login;
    public GameObject m_loginselect;
    public UIButton m_btn_goal;
    public GameObject m_goalselect;
    public UIButton m_btn_half;
    public GameObject m_halfselect;
    public UIButton m_btn_double;
    public GameObject m_doubleselect;

    public UIButton m_Close;

    public GameObject m_Tips;

    public UITreasureBoxItem m_TipsTreasureBox;
    public UILabel m_TipsDesc;
    public UILabel m_TipsBuyTxt;
    public UILabel m_TipsTotPriTxt;
    public UIButton m_TipsBtnBuy;
    public UILabel m_TipsBtnBuyTxt;
    public UIButton m_TipsBtnAdd;
    public UIButton m_TipsBtnReduce;
    public UIButton m_TipsBtnMax;
    public UILabel m_TipsBtnMaxTxt;

    public UISprite m_TipsPriceType;
    public UILabel m_TipsBuyNum;
    public UILabel m_TipsTotPrice;
    public GameObject m_TipsMask;


    /// <summary>
    /// Reads five callbacks from the hashtable by the keys "LoginReward", "DoubleActivity",
    /// "WeeklyGoal", "HalfBuy" and "Close". It casts each one to EventDelegate.Callback and adds it
    /// to the click list of the matching tab or close button.
    /// </summary>
    public void Init(System.Collections.Hashtable hash)
    {
        EventDelegate.Add(m_btn_login.onClick, (EventDelegate.Callback)hash["LoginReward"]);
        EventDelegate.Add(m_btn_double.onClick, (EventDelegate.Callback)hash["DoubleActivity"]);
        EventDelegate.Add(m_btn_goal.onClick, (EventDelegate.Callback)hash["WeeklyGoal"]);
        EventDelegate.Add(m_btn_half.onClick, (EventDelegate.Callback)hash["HalfBuy"]);
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)hash["Close"]);
    }
}
