/*
 * Row widget with a label and an icon sprite; SetContent writes only the label text.
 */
using UnityEngine;

public class UIEventItemComponent : MonoBehaviour 
{
    public UILabel m_tipLabel;
    public UISprite m_tipIcon;

    public void SetContent(string content)
    {
        m_tipLabel.text = content;
    }
}
