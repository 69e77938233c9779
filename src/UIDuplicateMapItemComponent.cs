/*
 * Holds the stage icons of one map page; the SetItem context-menu command fills m_icons from the
 * children of "Duplicate".
 */
using UnityEngine;

public class UIDuplicateMapItemComponent : MonoBehaviour {

    public UIWidget m_widget;
    public UIEventListener m_listener;
    public UIDuplicateIcon[] m_icons = new UIDuplicateIcon[15];
    [ContextMenu("SetItem")]
    private void SetItem()
    {

        for(int i = 0; i < transform.Find("Duplicate").GetChildCount();i++)
        {
            // Children are found by two-digit names ("00", "01", and so on). There can be at most
            // 15 of them, or the array index goes out of range.
            m_icons[i] = transform.Find("Duplicate/" + i.ToString("00")).GetComponent<UIDuplicateIcon>();
        }

    }
}
