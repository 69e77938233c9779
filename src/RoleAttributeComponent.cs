/*
 * Fills a role detail panel. Awake looks up each label and the icon by fixed child paths under
 * "Frame", so it must run before any setter, and the prefab must contain every path. The setters
 * then only write text: SetStr covers four headings, SetRole, SetLeaderSkill and SetRecordStr
 * cover body texts, and Init covers the input label plus the icon. AdjustForLimitTimeHeroModle
 * hides two sections.
 */
using UnityEngine;
using static CustomData_ZX;

public class RoleAttributeComponent : MonoBehaviour
{
    /// <summary>
    /// Icon inputs that Init passes to IconData: icon id, quality and rank level.
    /// </summary>
    public class CData
    {
        public uint m_iconid;
        public uint m_quality;
        public uint m_ranklv;
    }

    private class CRoleAttribute
    {
        public UILabel m_life;
        public UILabel m_wugong;
        public UILabel m_wufang;
        public UILabel m_mogong;
        public UILabel m_mofang;
        public UILabel m_jingzhun;
        public UILabel m_gedang;
        public UILabel m_huimo;
        public UILabel m_chuantou;
        public UILabel m_baoji;
        public UILabel m_kangbaoji;
        public UILabel m_baojishanghai;
        public UILabel m_wuliyishang;
        public UILabel m_wulimianshang;
        public UILabel m_wulixixue;
        public UILabel m_huixue;
        public UILabel m_mofayishang;
        public UILabel m_mofamianshang;
        public UILabel m_fashuxixue;
        public UILabel m_falishangxian;
        public UILabel m_gedangzhi;
        public UILabel m_renxing;
    }

    private class CRoleAttributeData
    {
        public UIIconComponent m_Icon;
        public UILabel m_introduct;
        public UILabel m_input;
        public UILabel m_describe;

        public UILabel m_QiHunAttr;
        public UILabel m_QiHunAttrValue;
        
        public UILabel m_attribute;
        public UILabel m_leader;
        public UILabel m_skill;
    }

    private UIPanel m_scrollPanel;

    /// <summary>
    /// Filled once in Awake; each public method reads its references.
    /// </summary>
    private CRoleAttributeData m_RoleAttributeData = new CRoleAttributeData();
    private CRoleAttribute[] m_Attribute = new CRoleAttribute[22];

    public void Awake()
    {          
        m_RoleAttributeData.m_Icon = transform.Find("Frame/RoleIcon").GetComponent<UIIconComponent>();
        m_RoleAttributeData.m_introduct = transform.Find("Frame/Scroll View/Grid/Container/introduct/partner").GetComponent<UILabel>();
        // m_input is the child "1" of the attribute heading, and m_QiHunAttrValue is the child "1"
        // of recordAttr, so each heading and its value are separate labels.
        m_RoleAttributeData.m_input = transform.Find("Frame/Scroll View/Grid/Container/attribute/1").GetComponent<UILabel>();
        m_RoleAttributeData.m_attribute = transform.Find("Frame/Scroll View/Grid/Container/attribute").GetComponent<UILabel>();
        m_RoleAttributeData.m_QiHunAttrValue = transform.Find("Frame/Scroll View/Grid/Container/recordAttr/1").GetComponent<UILabel>();
        m_RoleAttributeData.m_QiHunAttr = transform.Find("Frame/Scroll View/Grid/Container/recordAttr").GetComponent<UILabel>();
        // m_describe is the "introduct" node itself, while m_introduct is its "partner" child.
        // SetStr writes the former and SetRole writes the latter.
        m_RoleAttributeData.m_describe = transform.Find("Frame/Scroll View/Grid/Container/introduct").GetComponent<UILabel>();
        m_RoleAttributeData.m_leader = transform.Find("Frame/Scroll View/Grid/Container/Leader").GetComponent<UILabel>();
        // Found beneath the Leader label, so that lookup must come first.
        m_RoleAttributeData.m_skill = m_RoleAttributeData.m_leader.transform.Find("Lable").GetComponent<UILabel>();

        m_scrollPanel = transform.Find("Frame/Scroll View").GetComponent<UIPanel>();
    }

    public void SetStr(string _attribute, string _describe, string _leaderSkill, string _recordAttr)
    {
        m_RoleAttributeData.m_attribute.text = _attribute;
        m_RoleAttributeData.m_describe.text = _describe;
        m_RoleAttributeData.m_leader.text = _leaderSkill;
        m_RoleAttributeData.m_QiHunAttr.text = _recordAttr;
    }

    public void Init(string _str, CData _Item, bool _b)
    {
        m_RoleAttributeData.m_input.text = _str;
        if (_b)
        {
            // _Item is a class instance, so setting m_ranklv to 0 here also changes the caller's
            // object, and the icon then shows rank 0.
            _Item.m_ranklv = 0;
        }
        m_RoleAttributeData.m_Icon.SetIconData(new IconData(1, _Item.m_iconid, _Item.m_quality, EIconType.MONSTER,0,_Item.m_ranklv), "Lv.");
    }

    public void SetRecordStr(string strRecord)
    {
        m_RoleAttributeData.m_QiHunAttrValue.text = strRecord;
    }

    public void SetRole(string _introduct)
    {
        m_RoleAttributeData.m_introduct.text = _introduct;
    }

    public void SetLeaderSkill(string _skillStr)
    {
        m_RoleAttributeData.m_skill.text = _skillStr;
    }

    public void AdjustForLimitTimeHeroModle()
    {
        // Deactivating these two heading objects also hides their "1" value children,
        // m_QiHunAttrValue and m_input.
        NGUITools.SetActive(m_RoleAttributeData.m_QiHunAttr.gameObject, false);
        NGUITools.SetActive(m_RoleAttributeData.m_attribute.gameObject, false);
    }
}
