/*
 * One row of the formation list, holding three UISetFormationItem slots.
 */
using UnityEngine;

public class UISetFormationLine : MonoBehaviour 
{
    public UISetFormationItem[] m_items= new UISetFormationItem[3];
    void Start()
    {
    
    }
}
