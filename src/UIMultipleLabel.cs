/*
 * Finds the word under a click on a label and reports it through onClick. NGUI calls OnClick on
 * this object; the last hit point is mapped to a character index, and the text between the
 * separators around it is cut out. The word is stored in hitStr with NGUI markup symbols stripped,
 * so a handler can read it from the component.
 */
using System;
using UnityEngine;

public class UIMultipleLabel : MonoBehaviour
{
    public enum ClickType
    {
        ClickName,
        ClickPosition,
        Unknow
    }

    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    private UILabel m_bindLabel;

    public int index;
    public string hitStr = string.Empty;

    public ClickType m_clickType = ClickType.Unknow;

    private string m_splitStr = " ";

    public string SplitStr
    {
        get
        {
            return m_splitStr;
        }
        set
        {
            m_splitStr = value;
        }
    }

    //检测点击哪个字符，然后判断该字符属于哪个链接，确定其内容
    void OnClick()
    {
        // The label is looked up on every click; without a UILabel the click does nothing.
        m_bindLabel = GetComponent<UILabel>();
        if (m_bindLabel != null)
        {
            hitStr = GetWordAtPosition(UICamera.lastHit.point, this.SplitStr);
            
            Debug.Log("Click String:" + hitStr);
            //通知点击事件
            if (onClick != null && hitStr != null && hitStr != string.Empty)
            {
                // Reached only for a non-empty word, so clicks on a separator or outside the text
                // raise no event.
                onClick(gameObject);
            }
            
        }
    }
    /// <summary>
    /// 根据点击的点来获取字符串
    /// </summary>
    public string GetWordAtPosition(Vector3 localPos, string splitSymbol)
    {
        return this.GetWordAtCharacterIndex(m_bindLabel.GetCharacterIndexAtPosition(localPos), splitSymbol);
    }

    public string GetWordAtCharacterIndex(int characterIndex, string splitSymbol)
    {
        // Example with text "Ann Lee" and separator " ": index 1 gives left 0 and right 3, so the
        // word is "Ann"; index 3, on the space, gives left 4 and right 3, and the negative length
        // returns null.
        if (characterIndex != -1 && characterIndex < m_bindLabel.text.Length)
        {
            // LastIndexOf returns -1 when no separator is found, so the word starts at 0; otherwise
            // it starts after the whole separator.
            int left = m_bindLabel.text.LastIndexOf(splitSymbol, characterIndex);
            left = left == -1 ? 0 : left + splitSymbol.Length;
            int right = m_bindLabel.text.IndexOf(splitSymbol, characterIndex);
            // With no separator after the index, the word runs to the end of the text.
            if (right == -1)
            {
                right = m_bindLabel.text.Length;
            }
            if (left != right)
            {
                int length = right - left;
                if (length > 0)
                {
                    string word = m_bindLabel.text.Substring(left, length);
                    return NGUIText.StripSymbols(word);
                }
            }
        }
        return null;
    }
}
