/*
 * Holds inspector references for a records panel: a quit button, titles, and four sections
 * (battle, achieve, level, guild), each a UITable of line objects inside a parent table.
 */
using UnityEngine;

public class UINewServerDresser : MonoBehaviour
{
    public UIButton m_quitButton;
    public GameObject[] m_battleRecordLines;
    public GameObject[] m_achieveRecordLines;
    public GameObject[] m_levelRecordLines;
    public GameObject[] m_guildRecordLines;
    public UITable m_parentTable;
    public UITable m_battleTable;
    public UITable m_achieveTable;
    public UITable m_levelTable;
    public UITable m_guildTable;
    public UILabel[] m_titles;
}
