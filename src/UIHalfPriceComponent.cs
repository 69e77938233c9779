/*
 * Holds the widgets of a purchase dialog and exposes close and buy delegates. Only closing is
 * wired here: Awake makes sure m_Mask has a UIEventListener and routes its clicks to
 * m_delegateClose.
 */
using UnityEngine;

public class UIHalfPriceComponent : MonoBehaviour
{
    public UILabel text_HadNum;
    public UILabel text_ItemDemand;
    public UILabel text_Buy;
    public UILabel text_Cost;
    public UIIconComponent m_icon;

    public UILabel btn_text;
    public GameObject btn_Buy;

    public UIStarLv m_Star;

    public GameObject m_Mask;

    public UILabel m_BuyNum;
    public UILabel m_ChoiceBuyNum;
    public UILabel btn_MaxText;

    public GameObject btn_AddNum;
    public GameObject btn_MinusNum;
    public GameObject btn_MaxNum;

    public delegate void delegateClose();
    public delegateClose m_delegateClose;

    public delegate void delegateBuy(uint id);
    public delegateBuy m_delegateBuy;
    
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    void Awake()
    {
        if (m_Mask.GetComponent<UIEventListener>() == null)
        {
            m_Mask.AddComponent<UIEventListener>();
        }

        // This replaces any earlier onClick handler. m_delegateClose must be set before the mask
        // is clicked.
        m_Mask.GetComponent<UIEventListener>().onClick = Close;
    }

    private void Close(GameObject obj)
    {
        m_delegateClose();
    }
}
