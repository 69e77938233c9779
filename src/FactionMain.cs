/*
 * Holds inspector references for the faction main window: its close button, the info panel and the
 * create panel.
 */
using UnityEngine;

public class FactionMain : MonoBehaviour {
	// 按钮
	public UIButton m_btnClose;
	// 主界面
	// 公会信息栏
	public UIFactionInfo m_factionInfo;

	public CreatFaction m_creatFaction;
}
