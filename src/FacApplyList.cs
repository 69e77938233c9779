/*
 * Holds inspector references for the faction application list: its labels, scroll view, grid, loop
 * scroll, player rows and the add-all, clear and close listeners.
 */
using UnityEngine;

public class FacApplyList : MonoBehaviour {
	public UILabel m_labTitle;
	public UILabel m_labAddAll;
	public UILabel m_labClear;
	public UIScrollView m_Scroll;
	public UIGrid m_Grid;
	public LoopScrollView_ZX m_loopScroll;
	public PlayerLine[] m_playerList;
	public UIEventListener m_btnAddAll;
	public UIEventListener m_btnClear;
	public UIEventListener m_btnClose;
}
