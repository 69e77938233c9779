/*
 * Holds inspector references for an equipment detail panel. They cover name and description
 * labels, two titled attribute blocks, set-bonus label arrays, the equipment and set item icons,
 * and the close, change, unequip and two upgrade buttons.
 */
using UnityEngine;

public class EquipInfo : MonoBehaviour
{
    // 基础信息
    public UILabel m_labEquipName;
    public UILabel m_labEquipDesc;

    //属性
    public UILabel m_labEquipJLVL;

    public UILabel m_labJLAttrAttr1;
    public UILabel m_labJLAttrAttr2;
    public UILabel m_labJLAttrTitle;

    public UILabel m_labEquipAttr1;
    public UILabel m_labEquipAttr2;
    public UILabel m_labEquipTitle;

    // 套装状态
    public UILabel m_labGroupTitle;
    public UILabel[] m_labGroupNums;
    public UILabel[] m_labGroupAttrs;

    // 装备部件

    public UIEquipItem m_equipItem;
    public UIEquipItem[] m_groupItems;

    // 按钮

    public UIEventListener m_btnClose;
    public UIEventListener m_btnChange;
    public UIEventListener m_btnUnequip;

    public UIEventListener m_btnQh;
    public UIEventListener m_btnXiLian;

}
