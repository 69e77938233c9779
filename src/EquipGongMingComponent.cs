/*
 * Holds inspector-assigned references to labels, a grid, a looping list, partner rows and item
 * slots; it has no behaviour of its own.
 */
using UnityEngine;

public class EquipGongMingComponent : MonoBehaviour
{
    public UILabel m_labTitle;
    public UILabel m_labDesc;
    public UILabel m_labLeftAttr;
    public UILabel m_labRightAttr;
    public UILabel m_labGongMingLvl;
    public UIGrid m_heroPartnerGrid;
    public LoopScrollView_ZX m_partnerLoop;
    public UIHeroPartnerLine[] m_heroPartnerLines;
    public EquipGongMingItemComponent[] m_equipItems;
}
