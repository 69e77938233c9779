/*
 * Holds inspector-assigned references for a panel: close and type listeners, grids, a table, a
 * scroll view, row templates and button labels. It has no logic.
 */
using UnityEngine;

public class UIWorldRankComponent : MonoBehaviour
{

    public UIEventListener m_btnClose;
    public UIEventListener[] m_btnTypes;

    public UIGrid m_gridOne;
    public UIGrid m_gridNormal;
    public UITable m_tabRank;

    public UIScrollView m_scrollRank;

    public UIWorldBossRankLine[] m_lineOneTwoThree;
    public UIWorldBossRankLine m_lineMyInfo;
    public UIWorldBossRankLine m_lineNormal;

    public UILabel[] m_labBtnNames;
}
