/*
 * Fills the friend detail panel from a DetailData. It shows up to four formation icons, the battle
 * force and rank numbers, and the badge, collection and union texts. It keeps the friend's Guid in
 * the public m_guid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFriendDetailComponent : MonoBehaviour
{
    public class DetailData
    {
        public List<CustomData_ZX.IconData> m_FormationDatas;    //伙伴列表
        public uint m_TotalBattleForce;
        public uint m_CompeteRank;
        public string m_Badge;
        public string m_PartnerCollect;
        public string m_UnionPosition;
        public string m_UnionName;
        public Guid m_guid=System.Guid.Empty;
        public DetailData(List<CustomData_ZX.IconData> _FormationDatas, uint _TotalBattleForce, uint _CompeteRank, string _Badge,string _PartnerCollect, string _UnionPosition, string _UnionName, Guid _guid)
        {
            this.m_FormationDatas = _FormationDatas;
            this.m_TotalBattleForce = _TotalBattleForce;
            this.m_CompeteRank = _CompeteRank;
            this.m_Badge = _Badge;
            this.m_PartnerCollect = _PartnerCollect;
            this.m_UnionPosition = _UnionPosition;
            this.m_UnionName = _UnionName;
            this.m_guid = _guid;
        }
    }
    //伙伴头像列表
    public UIIconComponent[] m_BattleFormation;
    public UILabel m_TotalBattleForce;//总战力
    public UILabel m_CompeteRank;//竞技排名
    public UILabel m_Badge;// 勋章
    public UILabel m_PartnerCollect;
    public UILabel m_UnionPosition;// 联盟职位
    public UILabel m_UnionName;//联盟名称
    public GameObject m_btnSendMessage;
    public GameObject m_btnDelFriend;
    public Guid m_guid = Guid.Empty;
    /// <summary>
    /// Exactly four slots are visited, so m_BattleFormation needs at least four entries, and
    /// formation entries past the fourth are not shown. For example, with two entries, slots 0 and
    /// 1 show them with a "Lv." prefix and slots 2 and 3 are hidden.
    /// </summary>
    public void SetUIData(DetailData data)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (i < data.m_FormationDatas.Count)
            {
                m_BattleFormation[i].gameObject.SetActive(true);
                m_BattleFormation[i].SetIconData(data.m_FormationDatas[i], "Lv.");
            }
            else
            {
                m_BattleFormation[i].gameObject.SetActive(false);
            }
        }
        m_TotalBattleForce.text = data.m_TotalBattleForce.ToString();
        m_CompeteRank.text = data.m_CompeteRank.ToString();
        m_Badge.text = data.m_Badge;
        m_PartnerCollect.text = data.m_PartnerCollect;
        m_UnionPosition.text = data.m_UnionPosition;
        m_UnionName.text = data.m_UnionName;
        m_guid = data.m_guid;
    }


    //Called when the UI is created
    void Start()
    {
    }
}
