/*
 * Sign-in calendar panel. When m_scroll is unset, Show resolves the grid at
 * "Frame/content/Panel/Grid". For each of the 31 slots it finds the child named by its index, "0"
 * to "30", wires the shared click and press handlers, and caches that slot's sprites and labels in
 * m_SignData. Init binds the close button to the "Close" callback, and SetStr fills the two
 * headings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CustomData_ZX;

public class SignComponent : MonoBehaviour
{
    const int _MAXICON = 5;
    const int _MAXSHADE = 5;

    public UIButton m_Close;
    public UILabel m_Months;
    public UILabel m_NumMonths;
    public UILabel m_Sign;
    public UILabel m_NumSign;
    public GameObject m_scroll;
    /// <summary>
    /// Its length, 31, sets how many indexed children Show expects. A missing child makes Find
    /// return null, and the GetComponent call then throws.
    /// </summary>
    public CSignItem[] m_SignData = new CSignItem[31];
    private SignDelegate m_pCallBack;
    public class CSignItem
    {
        public UISprite m_shade;
        public UISprite m_icon;
        public UILabel m_number;
        public UILabel m_viplv;
        public UISprite m_flag;
        public UISprite m_bg;
    }

    public void Init(Hashtable callbackDic )
    {
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
    }

    public void Show( UIEventListener.VoidDelegate _iconClick , UIEventListener.BoolDelegate _iconOnpress )
    {
        if ( m_scroll == null )
        {
            m_scroll = transform.Find("Frame/content/Panel/Grid").gameObject;
        }

        for (
             int i = 0;
             i < m_SignData.Length;
             ++i
             )
        {
            m_scroll.transform.Find(i.ToString()).GetComponent<UIEventListener>().onClick = _iconClick;
            m_scroll.transform.Find(i.ToString()).GetComponent<UIEventListener>().onPress = _iconOnpress;

            // Each Show call builds a new CSignItem, replacing any from an earlier call.
            m_SignData[i] = new CSignItem();
            m_SignData[i].m_shade = m_scroll.transform.Find(i.ToString() + "/shade").GetComponent<UISprite>();
            m_SignData[i].m_icon =  m_scroll.transform.Find(i.ToString() + "/icon").GetComponent<UISprite>();
            m_SignData[i].m_number = m_scroll.transform.Find(i.ToString() + "/number").GetComponent<UILabel>();
            m_SignData[i].m_viplv = m_scroll.transform.Find(i.ToString() + "/viplv").GetComponent<UILabel>();
            m_SignData[i].m_flag = m_scroll.transform.Find(i.ToString() + "/flag").GetComponent<UISprite>();
            m_SignData[i].m_bg = m_scroll.transform.Find(i.ToString() + "/bg").GetComponent<UISprite>();
        }
    }

    public void SetVisible(GameObject go,bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    public void SetStr(List<string> _uistr)
    {
        // Needs at least two entries. Index 0 goes to the months heading and index 1 to the sign
        // heading; m_NumMonths and m_NumSign are left unchanged.
        m_Months.text = _uistr[0];
        m_Sign.text = _uistr[1];
    }
    public delegate void SignDelegate();
}
