/*
 * Holds a reward popup's widgets in parallel per-item lists of frames, icons, counts, backgrounds,
 * flags, VIP labels and stars. Init binds the confirm button to the "Sure" callback from the
 * caller's Hashtable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIRewardComponent : MonoBehaviour {
    public enum EType
    {
        Activity,
        Gift,
        Shared
    }


    public UIButton m_Sure;
    public UILabel m_RewardName;

    /// <summary>
    /// A capacity of 4 only reserves space; each list starts empty until filled from the inspector
    /// or by code.
    /// </summary>
    public List<GameObject> m_itemframe = new List<GameObject>(4);
    public List<UISprite> m_itemIcon = new List<UISprite>(4);
    public List<UILabel> m_itemNum = new List<UILabel>(4);
    public List<UISprite> m_bgs = new List<UISprite>(4);
    public List<UISprite> m_flags = new List<UISprite>(4);
    public List<UILabel> m_vip = new List<UILabel>(4);
    public UIStarLv[] m_Star = new UIStarLv[4];
    public delegate void RewardDelegate();
    private RewardDelegate m_pCallBack; 
    public void Init( Hashtable callbackDic)
    {
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);
    }
    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
   
}
