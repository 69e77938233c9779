/*
 * Sets up one stage icon on the stage map: its sprite, position, scale, star row, friend marker
 * and whether it can be pressed. FriendData only stores its values. SetData reads nothing from it
 * except whether it is null.
 */
using UnityEngine;

public class UIDuplicateIcon : MonoBehaviour {
    public class FriendData
    {
        uint m_icon;
        string m_name;
        string m_level;
        public FriendData(uint _iconID, string _name, string _level)
        {
            m_icon = _iconID;
            m_name = _name;
            m_level = _level;
        }
    }
    private const string _star_b = "ui_star_blank";
    private const string _star_y = "ui_star_yellow";
    /// <summary>
    /// Star slots per icon; m_stars has this many entries.
    /// </summary>
    private const int _STARSNUM = 3;
    public UIButton m_button;
    public UISprite m_friendIcon;
    public UILabel m_name;
    public UILabel m_level;

    public UISprite[] m_stars = new UISprite[_STARSNUM];

    /// <summary>
    /// Stars at or above _starNum are hidden, not set to blank; the stars below it are shown.
    /// </summary>
    public void SetData(uint _starNum,FriendData _fd,bool _enable,string _icon,Vector2 _pos,Vector2 _scale)
    {
        GetComponent<UIButton>().normalSprite = _icon;
        transform.localPosition = _pos;
        transform.localScale = _scale;
        // For example, _starNum 2 shows stars 0 and 1 in yellow and hides star 2. Any value of 3
        // or more shows all three.
        for(int i = 0;i < _STARSNUM;i++)
        {
            if (i < _starNum)
            {
                m_stars[i].spriteName = _star_y;
                NGUITools.SetActive(m_stars[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_stars[i].gameObject, false);
            }
        }
        // The friend marker shows whenever friend data is given, whatever it contains.
        NGUITools.SetActive(m_friendIcon.gameObject, (_fd == null)? false: true);
        m_button.isEnabled = _enable;
    }   
    public void SetVisible(bool _b)
    {
        NGUITools.SetActive(this.gameObject, _b);
    }
}
