/*
 * Holds inspector references for the player list panel: title, scroll view, grid, loop scroll,
 * rows, close listener and the player menu.
 */
using UnityEngine;

public class UIPlayerList : MonoBehaviour {
	public UILabel m_labTitle;
	public UIScrollView m_Scroll;
	public UIGrid m_Grid;
	
	public LoopScrollView_ZX m_loopScroll;
	public PlayerLine[] m_playerList;
	public UIEventListener m_btnClose;
	public PlayerMenu m_playerMenu;
	
}
