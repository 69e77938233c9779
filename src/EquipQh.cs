/*
 * Holds inspector references for an equipment enhancement panel. They cover name, level,
 * attribute, cost and bonus labels, an effect object, the item icon, a close button, and
 * m_btnQhOne and m_btnQhFive.
 */
using UnityEngine;

public class EquipQh : MonoBehaviour
{
    // 基础面板

    public UILabel m_labEquipName;
    public UILabel m_labNowLevel;
    public UILabel m_labNowAttr;
    public UILabel m_labNextLevel;
    public UILabel m_labNextAttr;
    public UILabel m_labCostValue;
    public UILabel m_labBaoji;
    public UILabel m_labAddAttr;
    public UILabel m_labAddQhLvl;
    public UILabel m_labQhDesc;

    public GameObject m_objEffect;

    public UIEquipItem m_equipIcon;

    public UIEventListener m_btnClose;


    // 强化方法

    public UIEventListener m_btnQhOne;
    public UIEventListener m_btnQhFive;
}
