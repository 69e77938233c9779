/*
 * Holds inspector references for the all-rewards panel: item grid, title, close listener and loop
 * scroll.
 */
using UnityEngine;

public class FactionAllRewardComponent : MonoBehaviour {
	public UIGrid m_itemGrid;
	public UILabel m_labTitle;
	public UIEventListener m_btnClose;
	public LoopScrollView_ZX m_loopScroll;

}
