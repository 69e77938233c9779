/*
 * Shows the battle messages in one label, each followed by a blank line.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHeroOccBattleMsg : MonoBehaviour
{
    public UILabel m_tipLabel;
    public UIButton m_beSure;
    public LoopScrollView_ZX m_scrollGrid;
    void OnEnable()
    {
        // The confirm button's handlers are cleared on each enable, so whoever opens the panel
        // registers them again.
        m_beSure.onClick.Clear();
    }

    public void SetContent(List<string> content)
    {
        // A null list keeps the previous text, while an empty list clears it.
        if (content == null)
        {
            return;
        }
        m_tipLabel.text = string.Empty;
        foreach (string info in content)
        {
            m_tipLabel.text += info + "\n\n";
        }
    }
}
