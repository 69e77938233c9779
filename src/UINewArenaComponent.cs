/*
 * Holds references to the buttons, labels, grid, background texture and eight player items of one
 * arena screen; it has no logic of its own, so other code reads and fills these fields.
 */
using UnityEngine;

public class UINewArenaComponent : MonoBehaviour
{
    public UIButton m_btnRank = null;
    public UIButton m_btnBattle = null;
    public UIButton m_btnMarket = null;
    public UIButton m_btnExplian = null;
    public UIButton m_btnAddCount = null;
    public UIButton m_btnClose = null;
    public UILabel m_textRankNum = null;
    public UILabel m_textCountNum = null;
    public UILabel m_textRewordNum = null;
    public UILabel m_textRewordTime = null;
    public UILabel m_textTitle = null;
    public UILabel m_textRank = null;
    public UILabel m_textCount = null;
    public UILabel m_textReword = null;
    public UIGrid m_Grid = null;
    public UITexture m_textureBg = null;
    public NewArenaPlayerItem[] m_PlayerItems = new NewArenaPlayerItem[8];
}
