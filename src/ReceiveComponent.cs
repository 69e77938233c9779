/*
 * Reward popup holding one item's icon, quality, flag, background, stars and count. Init binds the
 * confirm button to the callback stored under "Sure", and SetVisible toggles objects through
 * NGUITools.
 */
using System.Collections;
using UnityEngine;
using static CustomData_ZX;

public class ReceiveComponent : MonoBehaviour
{
    public UIButton m_Sure;
    public UILabel m_number;
    public UISprite m_itemicon;
    public UISprite m_quality;
    public UISprite m_flag;
    public UISprite m_bg;
    public UIStarLv m_Star;
    private ReceiveDelegate m_pCallBack;

    public void Init(Hashtable callbackDic)
    {
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
    public delegate void ReceiveDelegate();
}
