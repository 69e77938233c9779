/*
 * Holds a rank sprite and four labels for a row; SetContent has an empty body.
 */
using UnityEngine;

public class UILimitTimeHeroInfo : MonoBehaviour {

    public UISprite m_rankIcon;
    public UILabel m_preLabel;
    public UILabel m_preRankLabel;
    public UILabel m_lastRankLabel;
    public UILabel m_lastLabel;

    public void SetContent()
    {
    }
}
