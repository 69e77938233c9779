/*
 * Writes given strings into a name label and a tip label; nothing here touches the five star
 * sprites.
 */
using UnityEngine;

public class UIModleShowComponent : MonoBehaviour {
    public UILabel  m_textName;
    public UILabel  m_textTip;
    public UISprite[] m_sprStars = new UISprite[5];

    public void SetTip(string tip)
    {
        m_textTip.text = tip;
    }
    public void SetName(string name)
    {
        m_textName.text = name;
    }
}
