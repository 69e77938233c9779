/*
 * Holds references for the mail-reading panel: title, content, and per-attachment arrays of
 * counts, icons, flags, backgrounds and stars. Init binds the close button to the callback stored
 * under "Close", and SetVisible toggles any object through NGUITools.
 */
using System.Collections;
using UnityEngine;
using static CustomData_ZX;

public class MailReadComponent : MonoBehaviour
{
    public UIButton m_Close;
    public UILabel m_textClose;
    public UILabel m_Title;
    public UILabel m_Content;
    public UILabel[] m_number;
    public UISprite[] m_Item;
    public UISprite[]  m_Currency;
    public GameObject[] m_icon;
    public UISprite[] m_flag;
    public UISprite[] m_bg;
    public UIStarLv[] m_Star;
    public GameObject m_under;
    private MailReadDelegate m_pCallBack;

    public void Init(Hashtable callbackDic)
    {
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    public delegate void MailReadDelegate();
}
