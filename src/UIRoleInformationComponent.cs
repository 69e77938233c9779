/*
 * Role information panel holding the labels, sprites and buttons that show a role's data. Init
 * binds eight buttons to callbacks looked up by name in a Hashtable. Clicks on m_Mask go to the
 * private Close, which calls m_delegateClose. SetVisible wraps NGUITools.SetActive for any object.
 */
using System.Collections;
using UnityEngine;
public class UIRoleInformationComponent : MonoBehaviour
{
    public UIButton m_close;
    public UIButton m_btn_Association;
    public UIButton m_btn_Service;
    public UILabel m_rolelv;
    public UISprite m_rolerise;
    public UILabel m_rolename;
    public UILabel m_roleviplv;
    public UILabel m_roleid;
    public UITexture m_roleback;

    public UIButton m_btn_ExChange;
    public UIButton m_btn_ResetName;
    public UIButton m_btn_Notice;
    public UIButton m_btn_VIP;
    public UIButton m_btn_Instal;

    public UILabel m_medalText;
    public UILabel m_expText;
    public UILabel m_partnerText;
    public UILabel m_unionText;
    public UILabel m_pkRankText;
    public UILabel m_badgeText;
    public UILabel m_unionCoinText;
    public UILabel m_cqPointText;
    public UILabel m_crystalText;
    public UILabel m_fubenZDLtext;
    public UISprite[] m_lineup;
    public UISprite[] m_quality;

    public UITexture m_contentBack;
    public UIEventListener m_btnPlayAnim;
    public UILabel[] m_Label;

    public GameObject m_Mask;
    private UIRoleDelegate m_pCallBack;

    public delegate void delegateClose();
    public delegateClose m_delegateClose;

    public void Init(Hashtable callbackDic)
    {
        // Keys are case-sensitive and must match exactly, for example "Resetname" for the
        // reset-name button; a missing key yields a null callback.
        EventDelegate.Add(m_btn_ExChange.onClick, (EventDelegate.Callback)callbackDic["ExChange"]);
        EventDelegate.Add(m_btn_ResetName.onClick, (EventDelegate.Callback)callbackDic["Resetname"]);
        EventDelegate.Add(m_btn_Notice.onClick, (EventDelegate.Callback)callbackDic["Notice"]);
        EventDelegate.Add(m_btn_VIP.onClick, (EventDelegate.Callback)callbackDic["VIP"]);
        EventDelegate.Add(m_btn_Instal.onClick, (EventDelegate.Callback)callbackDic["Instal"]);
        EventDelegate.Add(m_btn_Association.onClick, (EventDelegate.Callback)callbackDic["Association"]);
        EventDelegate.Add(m_btn_Service.onClick, (EventDelegate.Callback)callbackDic["Service"]);
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
        // UIEventListener.Get adds a listener to the mask if it has none. Assigning onClick with =
        // replaces any earlier handler instead of adding to it.
        UIEventListener.Get(m_Mask).onClick = Close;
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    /// <summary>
    /// m_delegateClose is called without a null check, so it must be assigned before the mask can
    /// be clicked.
    /// </summary>
    private void Close(GameObject obj)
    {
        m_delegateClose();
    }

    public delegate void UIRoleDelegate();
}
