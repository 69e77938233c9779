/*
 * Holds one selectable name row: click listener, selection sprite and label.
 */
using UnityEngine;

public class RecordName : MonoBehaviour
{
    public UIEventListener m_btnSelect;
    public UISprite m_sprSelected;
    public UILabel m_labName;
}
