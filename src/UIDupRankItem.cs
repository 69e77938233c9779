/*
 * Holds inspector-assigned sprite and label references for one ranking row: rank, name, level,
 * frame, icon and two titled values.
 */
using UnityEngine;

public class UIDupRankItem : MonoBehaviour 
{
	public UISprite m_rankLevelSprite;
	public UILabel  m_rankLevel;
	public UILabel  m_name;
	public UILabel  m_level;
	public UISprite m_frame;
	public UISprite m_icon;
	public UILabel  m_advanceTitle;
	public UILabel  m_advance;
	public UILabel  m_starTitle;
	public UILabel  m_star;
}
