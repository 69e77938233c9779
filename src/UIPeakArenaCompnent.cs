/*
 * Inspector-wired references for the peak arena window. They cover title and value label pairs for
 * rank, energy and reward, and a reward description. Labels and buttons change the player and the
 * formation. Buttons also close the window, add count, and open the rank, shop and two description
 * views. A background texture and an array of PeakPlayerInfo entries complete the set.
 */
using UnityEngine;

public class UIPeakArenaCompnent : MonoBehaviour
{
    public UILabel m_labTitle = null;
    public UILabel m_labRankTitle = null;
    public UILabel m_labRankValue = null;
    public UILabel m_labEnergyTitle = null;
    public UILabel m_labEnergyValue = null;
    public UILabel m_labRewardTitle = null;
    public UILabel m_labRewardValue = null;
    public UILabel m_labRewardDesc = null;
    public UILabel m_labChangePlayer = null;
    public UILabel m_labChangeFormation = null;

    public UITexture m_textureWindowBg = null;
    public UIEventListener m_btnClose = null;
    public UIEventListener m_btnAddCnt = null;
    public UIEventListener m_btnOpenRank = null;
    public UIEventListener m_btnOpenShop = null;
    public UIEventListener m_btnOpenDesc = null;
    public UIEventListener m_btnOpenBatDesc = null;
    public UIEventListener m_btnChangePlayer = null;
    public UIEventListener m_btnChangeFormation = null;
    public PeakPlayerInfo[] m_peakPlayerInfo = null;
}
