/*
 * Holds a tip label and a confirm button; SetContent replaces the label text.
 */
using UnityEngine;

public class UITipPanel : MonoBehaviour
{
    public UILabel m_tipLabel;
    public UIButton m_beSure;

    public void SetContent(string content)
    {
        m_tipLabel.text = content;
    }
}
