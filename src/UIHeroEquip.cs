/*
 * Holds references for an equipment view: partner rows in a looping list and equipment lines in a
 * scrollable grid.
 */
using UnityEngine;

public class UIHeroEquip : MonoBehaviour
{ 
    public UIHeroPartnerLine[] m_heroPartnerLines;
    public UIHeroEquipLine[] m_heroEquipLines;
    public LoopScrollView_ZX m_heroPartnerLoop;
    public UIScrollView m_equipLineScroll;
    public UIGrid m_heroPartnerGrid;
    public UIGrid m_equipLineGrid;
}
