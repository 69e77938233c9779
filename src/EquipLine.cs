/*
 * Holds inspector references for one equipment row: the item icon, name, owner, level and
 * attribute labels, a use button, and check-mark sprites.
 */
using UnityEngine;

public class EquipLine : MonoBehaviour
{
    public UIEquipItem m_equipItem;
    public UILabel m_labPartnerName;

    public UILabel m_labEquipName;
    public UILabel m_labQhLvl;
    public UILabel m_labAttr;
    public UILabel m_labBtn;

    // 装备附加信息
    public UILabel m_labFJQhLvl;
    public UILabel m_labFJJlLvl;

    public UIEventListener m_btnUse;
    public UIEventListener m_checked;
    public UISprite m_spchecked;
    public UISprite m_showchecked;

    public UISprite m_equipQiHun;
}
