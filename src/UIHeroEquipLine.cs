/*
 * Holds one equipment line: a title, a description and its item slots.
 */
using UnityEngine;

public class UIHeroEquipLine : MonoBehaviour
{
    public UILabel m_labTitle;
    public UILabel m_labDesc;
    public UIEquipItem[] m_equipItems;
}
