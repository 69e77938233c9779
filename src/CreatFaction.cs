/*
 * Holds the inspector references for the faction search and create panel. It has no behaviour of
 * its own.
 */
using UnityEngine;

public class CreatFaction : MonoBehaviour {
	
	// 查找帮会
	public UIInput m_inputId;
	public UILabel m_inputLable;
	public UIScrollView m_scrollview;
	public UIGrid m_grid;
	public UIButton m_btnFind;
	public UILabel m_FindLab;

	/// <summary>
	/// Has ten fixed slots for faction result rows. Entries are empty until they are assigned.
	/// </summary>
	public FactionLine[] m_FacLines = new FactionLine[10];

	//创建帮会
	public UIButton m_btnCreat;
	public UILabel m_CreatLab;
	public CreatFactionTip m_creatFacTip;
}
