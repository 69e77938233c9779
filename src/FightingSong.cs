/*
 * Holds inspector-assigned labels, buttons, widgets and arrays of head icon and star components
 * for one panel. It has no methods, so other code reads and drives these references.
 */
using System.Collections
    ;
using UnityEngine;

public class FightingSong : MonoBehaviour
{
    public UILabel m_labCount;
    public UILabel m_labCost;
    public UILabel m_labBtnBegin;
    public UILabel m_labHeroSay;
    public UILabel m_labCDTime;

    public UIButton m_btnBeginBat;
    public UIButton m_btnSelectHero;
    public UIButton m_btnClose;

    public GameObject m_objNoHero;
    public UIWidget m_modleRender;
    public UIWidget m_headIconWidget;
    public UIEquipItem[] m_headIcons;
    public UIStarLv[] m_headStars;
}
