/*
 * Holds inspector references for the faction menu buttons: close, manage, join management, change
 * description, quit and settings.
 */
using UnityEngine;

public class UIFacMenu : MonoBehaviour {
	public UIEventListener m_btnClose;
	public UIEventListener m_btnManager;
	public UIEventListener m_btnJoinManager;
	public UIEventListener m_btnChangeDesc;
	public UIEventListener m_btnQuitFaction;
	public UIEventListener m_btnInstal;
}
