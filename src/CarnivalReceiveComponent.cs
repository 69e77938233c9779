/*
 * Holds the inspector-assigned widgets of a carnival reward dialog: a confirm button, a reward
 * name label and per-slot lists of frames, icons, counts, VIP labels, backgrounds, flags and star
 * rows.
 */
using System.Collections.Generic;
using static CustomData_ZX;
using UnityEngine;

public class CarnivalReceiveComponent : MonoBehaviour
{

    public UIButton m_Sure;
    public UILabel m_RewardName;
    /// <summary>
    /// The 4 is only initial capacity, so each list starts empty until filled in the inspector.
    /// </summary>
    public List<GameObject> m_itemframe = new List<GameObject>(4);
    public List<UISprite> m_itemIcon = new List<UISprite>(4);
    public List<UILabel> m_itemNum = new List<UILabel>(4);
    public List<UILabel> m_VIP = new List<UILabel>(4);
    public List<UISprite> m_bgs = new List<UISprite>(4);
    public List<UISprite> m_flags = new List<UISprite>(4);
    public UIStarLv[] m_Star = new UIStarLv[4];

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }
}
