/*
 * Holds inspector references for the player action menu: its grid, close listener and buttons.
 */
using UnityEngine;

public class PlayerMenu : MonoBehaviour {
	public UIGrid m_grid;
	public UIEventListener m_btnClose;
	public UIButton[] m_btnList;
}
