/*
 * Holds one reward row's receive button and status label, plus parallel lists of icon, quality,
 * count, item box, star and flag widgets.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILoginRewardItemComponent : MonoBehaviour
{
    public UIEventListener m_btn_receive;
    public UILabel m_btn_text;

    public UILabel m_canReceive;

    public List<UISprite> m_icons;
    public List<UISprite> m_qualities;
    public List<UILabel> m_nums;
    public List<UITreasureBoxItem> m_treasureBoxs;
    public List<UIStarLv> m_starLvs;
    public List<UISprite> m_flags;

}
