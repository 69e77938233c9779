/*
 * Holds references for an equipment list view: check control, close buttons and its scrolling
 * grid.
 */
using UnityEngine;

public class UIEquipList : MonoBehaviour
{
    public UILabel m_labCheck;
    public UIEventListener m_btnCheck;
    public UIEventListener m_btnClose;
    public GameObject m_Checked;

    public UIScrollView m_scroll;
    public UIGrid m_grid;
    public LoopScrollView_ZX m_loopScroll = null;
    public UIButton m_btnColsesmter = null;
}
