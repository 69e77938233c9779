/*
 * Shows one badge: its name, the next badge's name, an icon whose sprite name is the numeric icon
 * id as text, and a row of ten dots.
 */
using UnityEngine;

public class UIBadgeItem : MonoBehaviour
{
    public UILabel m_badgeName;
    public UILabel m_nextbadgeName;
    public UISprite m_badgeIcon;

    public UISprite[] m_dots;
    public GameObject[] tx_dots;

    public class badge
    {
        public string m_badgeName;
        public uint m_badgeIcon;
        public uint m_nextactiveddots;
        public string m_nextbadgeName;

        public badge(string _badgeName , uint _badgeIcon, uint _nextactiveddots, string _nextbadgeName)
        {
            m_badgeName = _badgeName;
            m_badgeIcon = _badgeIcon;
            m_nextactiveddots = _nextactiveddots;
            m_nextbadgeName = _nextbadgeName;
        }
    }

    public void SetBadge(badge _badge)
    {
        m_badgeName.text = _badge.m_badgeName;
        m_badgeIcon.spriteName = _badge.m_badgeIcon.ToString();
        m_nextbadgeName.text = _badge.m_nextbadgeName;

        // m_dots needs at least 10 entries. A count of 0 lights all 10; otherwise dots below count
        // minus one light, so 4 lights dots 0 to 2 and 1 lights none.
        for (int i = 0; i < 10 ; ++i )
        {
            if (_badge.m_nextactiveddots == 0u)
            {
                NGUITools.SetActive(m_dots[i].gameObject, true);
            }
            else
                NGUITools.SetActive(m_dots[i].gameObject, i < _badge.m_nextactiveddots - 1u);
        }
    }

    
}
