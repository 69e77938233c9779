/*
 * Holds inspector references for arena widgets. NewArenaIcon pairs a head sprite with a colour
 * sprite, and NewArenaPlayerItem groups one player row's labels, buttons, one large icon and three
 * small icons.
 */
using UnityEngine;

public class NewArenaIcon : MonoBehaviour
{
    public UISprite m_sprHead;
    public UISprite m_sprColor;
}

public class NewArenaPlayerItem : MonoBehaviour
{
    public UILabel m_textAdjustStatic;
    public UILabel m_textLevel;
    public UILabel m_textRank;
    public UILabel m_textName;
    public UILabel m_textPower;
    public UISprite m_sprBackGround;
    public UIButton m_btnAdjust;
    public UIButton m_btnBattle;
    public UIButton m_btnBattleFive;
    public NewArenaIcon m_BigIcon;
    public NewArenaIcon[] m_LittleIcons = new NewArenaIcon[3];
}
