/*
 * Holds inspector references for one player row: head and quality sprites, level, name, job and
 * online labels, button labels, and the quit and event listeners.
 */
using UnityEngine;

public class PlayerLine : MonoBehaviour {
	public UISprite m_headIcon;
	public UISprite m_headQuality;
	public UILabel m_labLvl;
	public UILabel m_labName;
	public UILabel m_labJob;
	public UILabel m_labOnline;
	public UILabel m_labBtnJoin;
	public UILabel m_labBtnNotJoin;
	public UILabel m_labButtonQuit;
	public UIEventListener m_btnQuit;
	public UIEventListener[] m_btnEvent;

}
