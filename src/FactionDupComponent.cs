/*
 * Holds inspector references for the faction dungeon panel: its count and time labels, boss and
 * background images, and the rank, add-count and all-reward listeners. It also keeps per-entry
 * arrays of killed markers, icon and claim listeners, and HP progress bars.
 */
using UnityEngine;

public class FactionDupComponent : MonoBehaviour {
	public UILabel m_labTitle;
	public UILabel m_labCount;
	public UILabel m_labCntTime;
	public UILabel m_labAllTime;
	public UILabel m_labCntTips;
	public UISprite m_sprBossIcon;
	public UITexture m_texDupbgImg;
	public UISprite[] m_sprDupKilled;
	public UIEventListener m_btnRank;
	public UIEventListener m_btnAddCount;
	public UIEventListener m_btnAllReward;
	public UIEventListener[] m_btnDupIcons;
	public UIEventListener[] m_btnGetReward;
	public UIProgressBar[] m_dupPointHpProgress;
}
