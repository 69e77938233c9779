/*
 * Holds inspector references for the dungeon reward panel: title, item grid, close listener and
 * loop scroll.
 */
using UnityEngine;

public class FactionDupRewardComponent : MonoBehaviour {
	
	public UILabel m_labTitle;
	public UIGrid m_ItemGrid;
	public UIEventListener m_btnClose;
	public LoopScrollView_ZX m_loopScroll;


}
