/*
 * Holds inspector references for one equipment slot's icon, quality, state and enhancement labels.
 */
using UnityEngine;

public class UIEquipItem : MonoBehaviour
{
    public UISprite m_itemIcon;
    public UISprite m_quality;
    public UISprite m_canEquip;
    public UILabel m_stateText;
    public UILabel m_QhLevel;       //强化等级
    public UIEventListener m_eventListener;
}
