/*
 * One reward row. SetItemData shows a picture and a bare count for gold, diamond and exp. For
 * items and HUOBAN it shows an icon and an "X"-prefixed count.
 */
using UnityEngine;

public class UITbcRewardBoxItemComponent : MonoBehaviour
{
    #region 公有属性

    public UIIconComponent m_icon;
    public UILabel m_counter;
    public UISprite m_pic;
    #endregion 公有属性

	void Start () 
    {
	
	}

    #region 私有函数

    public void SetItemData(CustomData_ZX.CReward _reward)
    {
        // Other reward types match no case and leave the row as it was. Example: an ITEM of 5
        // shows X5, GOLD of 5 shows 5.
        switch (_reward.m_type)
        {
            //金币 - 钻石
            case CustomData_ZX.ERewardType.GOLD:
            case CustomData_ZX.ERewardType.DIAMOND:
            case CustomData_ZX.ERewardType.EXP:
                m_icon.gameObject.SetActive(false);
                m_pic.gameObject.SetActive(true);
                m_counter.text = _reward.m_num.ToString();
                break;
                //道具 - 伙伴
            case CustomData_ZX.ERewardType.ITEM:
            case CustomData_ZX.ERewardType.HUOBAN:
                m_icon.gameObject.SetActive(true);
                m_icon.SetIconData(_reward.m_icon, "Lv.");
                m_pic.gameObject.SetActive(false);
                m_counter.text = "X" + _reward.m_num;
                break;
        }
    }
    #endregion 私有函数
}
