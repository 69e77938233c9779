/*
 * Holds the sprites and labels of one rank row as inspector-assigned references, with no logic of
 * its own.
 */
using UnityEngine;

public class UIWorldBossRankLine : MonoBehaviour
{
    public UISprite m_sprHeadIcon;
    public UISprite m_sprHeadQuality;
    public UISprite m_sprRankName;
    public UISprite m_sprShaqi;
    public UISprite m_sprShangHai;

    public UILabel m_labRankNumber;
    public UILabel m_labLevelValue;
    public UILabel m_labNameValue;
    public UILabel m_labRankValue;
    public UILabel m_labNoRank;
}
