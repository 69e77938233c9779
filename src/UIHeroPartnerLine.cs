/*
 * Holds one partner row: head icon, quality frame, name, star level and selection marker.
 */
using UnityEngine;

public class UIHeroPartnerLine : MonoBehaviour
{
    public UISprite m_sprHeadIcon;
    public UISprite m_sprQuality;
    public UILabel m_labPartnerName;
    public UIStarLv m_partnerStar;
    public GameObject m_Selected;
}
