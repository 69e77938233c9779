/*
 * Holds references for one item slot: name and value labels, icon and quality sprites, a progress
 * bar and a click listener.
 */
using UnityEngine;

public class EquipGongMingItemComponent : MonoBehaviour
{
    public UILabel m_labName;
    public UILabel m_labValue;
    public UISprite m_sprItemIcon;
    public UISprite m_sprItemQuality;
    public UIProgressBar m_progress;
    public UIEventListener m_EventListener;
}
