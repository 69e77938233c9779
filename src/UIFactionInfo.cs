/*
 * Holds inspector references for the faction info bar: icon, name, id, member count, rank, level
 * and experience labels with a progress bar, the manage and shop buttons with their labels, and a
 * scroll grid of activity listeners.
 */
using UnityEngine;

public class UIFactionInfo : MonoBehaviour {	public UISprite n_facIcon;
	public UILabel m_facName;
	public UILabel m_facId;
	public UILabel m_facNum;
	public UILabel m_facRank;
	public UILabel m_facLevel;
	public UILabel m_facExpTitle;
	public UILabel m_facExpValue;
	public UIProgressBar m_facExpPro;
	public UILabel m_btnManagerLab;
	public UILabel m_btnShopLab;

	public UIScrollView m_Scroll;
	public UIGrid m_grid;
	public UIButton m_btnManager;
	public UIButton m_btnOpenShop;
	public UIEventListener[] m_btnActivites;
}
