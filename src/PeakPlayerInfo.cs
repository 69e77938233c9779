/*
 * Inspector-wired references for one player entry: name, rank and power labels, a background
 * texture, and battle and show-info buttons.
 */
using UnityEngine;

public class PeakPlayerInfo : MonoBehaviour
{
    public UILabel m_labNameInfo = null;
    public UILabel m_labRankInfo = null;
    public UILabel m_labPowerInfo = null;
    public UITexture m_textureBg = null;
    public UIEventListener m_btnBattle = null;
    public UIEventListener m_btnShowInfo = null;
}
