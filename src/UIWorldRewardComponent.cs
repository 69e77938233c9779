/*
 * Declares two holders of inspector-assigned references with no logic. The first is a row with
 * three sprites, a description label, item slots and item listeners. The second is a panel that
 * points to one such row alongside its grids, scroll views and loop scroll view.
 */
using UnityEngine;

public class UIWorldBossRankRewardLine : MonoBehaviour
{
    public UISprite m_sprRank1;
    public UISprite m_sprRank2;
    public UISprite m_sprRank3;
    public UILabel m_labRankDesc;
    public UIBagItem[] m_bagItems;
    public UIEventListener[] m_btnItems;
}
public class UIWorldBossRewardComponent : MonoBehaviour
{
    public UILabel m_labTitle;

    public UIEventListener m_btnClose;
    public UILabel[] m_labBtnName;
    public UIEventListener[] m_btnRewardType;

    public UIGrid m_gridRewards;
    public UIScrollView m_scrollRewards;
    public UIScrollView m_scrollRankRewards;

    public LoopScrollView_ZX m_loopRewardLine;

    public UITable m_tabRankReward;
    public UILabel m_labRankRewardTitle;
    public UIWorldBossRankRewardLine m_worldBossRankRewardLine;

}
