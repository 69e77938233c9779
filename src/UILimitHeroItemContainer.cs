/*
 * Fills a hero cell: icon and frame sprites are chosen by names built from the ids, then the star
 * level and name are set.
 */
using UnityEngine;

public class UILimitHeroItemContainer : MonoBehaviour
{
    public UISprite m_heroIcon;
    public UILabel m_heroNameLabel;
    public UISprite m_heroFrame;
    public UIStarLv m_heroStar;
    
    public void SetContent(string name, uint headId, uint quality, int starLevel)
    {
        m_heroIcon.spriteName = "icon_" + headId;
        // Sprite names are built by concatenation, so quality 3 gives "uibox_quality03". The same
        // name goes to the sprite and to the button's normal, hover and pressed states, so the
        // frame looks the same on interaction.
        m_heroFrame.GetComponent<UISprite>().spriteName = "uibox_quality0" + quality;
        m_heroFrame.GetComponent<UIButton>().hoverSprite = "uibox_quality0" + quality;
        m_heroFrame.GetComponent<UIButton>().pressedSprite = "uibox_quality0" + quality;
        m_heroFrame.GetComponent<UIButton>().normalSprite = "uibox_quality0" + quality;
        m_heroStar.SetStarLvVisible((uint)starLevel);
        m_heroNameLabel.text = name;
    }
}
