/*
 * Holds references for a record view: a scrollable grid of name rows, arrays of head icon,
 * quality, star and click parts, and a scrollable attribute grid.
 */
using UnityEngine;

public class HeroRecord : MonoBehaviour
{
    public UIGrid m_RecordNameGrid;
    public UIScrollView m_RecordNameScroll;
    public UIGrid m_HeadGrid;
    public UIGrid m_AttrGrid;
    public UIScrollView m_AttrScroll;
    public RecordAttr m_recordAttr;
    public RecordName m_heroRecordLine;
    public UISprite[] m_sprHeadIcon;
    public UISprite[] m_sprHeadQuality;
    public UIEventListener[] m_listenerHead;
    public UIStarLv[] m_starLv;
    public UILabel m_labZhanHunDesc;
}
