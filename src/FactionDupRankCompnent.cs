/*
 * Holds inspector references for the dungeon ranking panel: its rows, a template row, the scroll
 * view, the table and the title.
 */
using UnityEngine;

public class FactionDupRankCompnent : MonoBehaviour {
	public UIEventListener m_btnClose;
	public FactionDupRankLine[] m_lines;

	public FactionDupRankLine m_lineClone;
	public UIScrollView m_ScrollView;
	public UITable m_lineTable;
	public UILabel m_labTitle;

}
