/*
 * Editor context-menu tool that renames the direct children by index using the m_type format, so
 * "00" gives 00, 01, 02, and then logs the count.
 */
using UnityEngine;


public class UIAutoRenameItem : MonoBehaviour
{
    public string m_type = "00"; 

    [ContextMenu("Rename")]
    void Rename()
    {
        int i = 0;

        foreach (Transform t in transform)
        {
            t.name = i.ToString(m_type);
            i++;
        }
        Debug.Log("Count:" + i);
    }
}
