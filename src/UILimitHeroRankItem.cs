/*
 * Fills one row of a rank reward list: top ranks get an icon, other rows get their rank range as
 * text, and every row shows the reward text.
 */
using UnityEngine;

public class UILimitHeroRankItem : MonoBehaviour
{
    public UISprite m_rankIcon;
    public UILabel m_preLabel;//第     
    public UILabel m_preRankLabel;//xx名

    public UILabel m_lastRankLabel;
    public UILabel m_lastLabel;//可获得奖励

    public void SetContent(uint id, uint startIndex,uint lastIndex,string rewardInfo)
    {
        // Ids 1 to 3 show the icon with one sprite each and leave the range labels as they are. Id
        // 0 also enters here and shows the icon without changing its sprite.
        if (id <= 3)
        {
            NGUITools.SetActive(m_rankIcon.gameObject, true);
            if (id == 1)
            {
                m_rankIcon.spriteName = "frist";
            }
            else if (id == 2)
            {
                m_rankIcon.spriteName = "secend";
            }
            else if (id == 3)
            {
                m_rankIcon.spriteName = "three";
            }
        }
        else
        {
            // Ranks above 3 show startIndex and lastIndex as plain numbers; the icon's visibility
            // is not touched here.
            m_preRankLabel.text = startIndex + "";
            m_lastRankLabel.text = lastIndex + "";
        }

        m_lastLabel.text = rewardInfo;
    }
}
