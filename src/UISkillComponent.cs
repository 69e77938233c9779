/*
 * Skill panel for four slots. Awake builds a CSkillItem per slot and finds its icon under
 * Frame/Grid_skill/1..4. Init binds the icon and add clicks and keeps the unlock suffix text.
 * SetSkill stores the skill list and player data and greys the slots whose needLevel the player
 * lacks. SelData fills the detail area for one slot and picks one of four display states, through
 * UIValueSet and UIVisibleSet, from player level, skill level and money.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class UISkillComponent : MonoBehaviour
{
    public CSkillItem[] m_SkillItem = new CSkillItem[4];
    public GameObject m_add;
    public UILabel m_name;
    public UILabel m_level;
    public UILabel m_tips;
    public UILabel m_ableAmount;
    public UILabel m_unableAmount;
    public UISprite m_gold;

    public UILabel m_condition;
    public UILabel m_DescText;
    public UILabel m_btnLvUp;
    /// <summary>
    /// Player level needed to unlock each slot, by index: 1, 1, 10 and 40.
    /// </summary>
    public int[] needLevel = { 1, 1, 10, 40 };

    const string lvStr = "Lv.";

    private CSkillItem m_skill = new CSkillItem();
    private List<CSkillData> data = new List<CSkillData>();
    private PlayerInfo playerInfo = new PlayerInfo();
    private string openStr = string.Empty;
    private Color greyColor = new Color(0f, 255f, 255f);
    private string strTips = string.Empty;

    public delegate void delegateFunc();
    public delegateFunc m_delegate1;

    public uint m_skillCount = new uint();
    public uint m_skillMax = new uint();
    public uint m_minutes = new uint();
    public uint m_seconds = new uint();

    public bool invokeFlag = new bool();

    #region 公有函数

    void Awake()
    {
        for (int i = 0; i < 4; i++ )
        {
            m_SkillItem[i] = new CSkillItem();
            // Each slot child must exist under that path; if not, FindChild returns null and
            // GetComponent throws.
            m_SkillItem[i].m_icon = transform.FindChild("Frame/Grid_skill/" + (i + 1) + "/Icon").GetComponent<UISprite>();
        }
    }

    public void Init(UIEventListener.VoidDelegate _iconClick, EventDelegate.Callback _buyClick, UIEventListener.VoidDelegate _addClick, List<string> _str)
    {
        for (int i = 0; i < 4; i++)
        {
            // Every icon must already have a UIEventListener; onClick is replaced, not added to.
            m_SkillItem[i].m_icon.GetComponent<UIEventListener>().onClick = _iconClick;
        }
        m_add.GetComponent<UIEventListener>().onClick = _addClick;
        // Only the fourth string is used, as the text after the needed level in a locked tip, so
        // _str needs at least four entries.
        openStr = _str[3];
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go, _b);
    }

    public void SetSkill(List<CSkillData> _data, PlayerInfo _playerInfo)
    {
        data = _data;
        playerInfo = _playerInfo;
        for (int i = 0; i < 4; i++)
        {
            // Example: at player level 12, slots 0–2 show white with "Lv." and their skill level,
            // while slot 3 (needs 40) is tinted and its level text cleared. data needs an entry
            // for each unlocked index.
            if (_playerInfo.level < needLevel[i])
            {
                m_SkillItem[i].m_icon.transform.FindChild("icon").GetComponent<UITexture>().color = greyColor;
                m_SkillItem[i].m_icon.transform.FindChild("Level").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                m_SkillItem[i].m_icon.transform.FindChild("icon").GetComponent<UITexture>().color = Color.white;
                m_SkillItem[i].m_icon.transform.FindChild("Level").GetComponent<UILabel>().text = lvStr + data[i].m_level.ToString();
            }
        }

    }


    /// <summary>
    /// Shows the selection sprite only on slot _index, then sets the widgets for a state. State 1
    /// is locked. States 2 and 4 are level high enough, with enough or too little money. State 3 is
    /// player level too low.
    /// </summary>
    private void UIVisibleSet(int _index, int state, int level = 0)
    {
        for (int i = 0; i < m_SkillItem.Length; i++)
        {
            if (i == _index)
            {
                transform.FindChild("Frame/Grid_skill/" + (i + 1) + "/Sprite").gameObject.SetActive(true);
            }
            else
                transform.FindChild("Frame/Grid_skill/" + (i + 1) + "/Sprite").gameObject.SetActive(false);
        }
        switch (state)
        {
            case 1:
                SetVisible(m_tips.gameObject, true);
                SetVisible(m_add.gameObject, false);
                SetVisible(m_gold.gameObject, false);
                // strTips is set by SelData just before it calls with state 1.
                m_tips.text = "\n" + strTips;
                break;

            case 2:
                SetVisible(m_tips.gameObject, false);
                SetVisible(m_add.gameObject, true);
                SetVisible(m_gold.gameObject, true);
                SetVisible(m_ableAmount.gameObject, true);
                SetVisible(m_unableAmount.gameObject, false);
                m_add.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                break;

            case 3:
                SetVisible(m_tips.gameObject, true);
                SetVisible(m_add.gameObject, true);
                SetVisible(m_gold.gameObject, false);
                m_add.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
                // level is the player level required; it replaces %d in the localized text.
                m_tips.text = UILogicHelper.m_delegateGetUIStringById("SKILL_UPLEVEL").Replace("%d", level.ToString());                
                break;

            case 4:
                SetVisible(m_tips.gameObject, false);
                SetVisible(m_add.gameObject, true);
                SetVisible(m_gold.gameObject, true);
                SetVisible(m_unableAmount.gameObject, true);
                SetVisible(m_ableAmount.gameObject, false);
                m_add.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                break;
        }
    }

    /// <summary>
    /// Upgrade is open only when player level exceeds skill level plus factor. With factor 0,
    /// player 20 and skill 19 give state 2 or 4 by money. Skill 20 gives state 3, asking for level
    /// 21.
    /// </summary>
    private void UIValueSet(int _index, int _playerLevel, int _dataLevel, int factor)
    {
        if (_playerLevel > _dataLevel + factor)
        {
            if (playerInfo.Money >= data[_index].m_cost)
                UIVisibleSet(_index, 2);
            else
                UIVisibleSet(_index, 4);
        }
        else
        {
            // State 3 does not touch the cost labels, so they are chosen here from money.
            UIVisibleSet(_index, 3, _dataLevel + factor + 1);
            if (playerInfo.Money >= data[_index].m_cost)
            {
                SetVisible(m_ableAmount.gameObject, true);
                SetVisible(m_unableAmount.gameObject, false);
            }
            else
            {
                SetVisible(m_ableAmount.gameObject, false);
                SetVisible(m_unableAmount.gameObject, true);
            }
        }
    }

    /// <summary>
    /// Writes tipsStr only when _b is true; otherwise the description keeps its text.
    /// </summary>
    public void DescTips(int _index, bool _b, string tipsStr = "")
    {
        if (_b == true)
        {
            m_DescText.text = tipsStr;
        }
    }

    /// <summary>
    /// Reads the data and playerInfo stored by SetSkill, so SetSkill must run first.
    /// </summary>
    public void SelData(int _index)
    {
        m_name.text = data[_index].m_name.ToString();
        m_condition.text = data[_index].m_type.ToString();

        if (playerInfo.level < needLevel[_index])
        {
            // The locked tip is the needed level followed by openStr.
            strTips = needLevel[_index] + openStr;
            UIVisibleSet(_index, 1);
            m_tips.text = "\n" + strTips ;
        }
        else
        {
            m_ableAmount.text = data[_index].m_cost.ToString();
            m_unableAmount.text = data[_index].m_cost.ToString();
            m_level.text = lvStr + data[_index].m_level.ToString();
            // All three branches pass factor 0 and behave the same.
            if (_index == 0 || _index == 1)
            {
                UIValueSet(_index, playerInfo.level, data[_index].m_level, 0);
            }
            else if (_index == 2)
            {
                UIValueSet(_index, playerInfo.level, data[_index].m_level, 0);
            }
            else if (_index == 3)
            {
                UIValueSet(_index, playerInfo.level, data[_index].m_level, 0);
            }
        }
    }

    #endregion 公有函数

    /// <summary>
    /// level gates slots and upgrades; Money is compared with each skill's m_cost.
    /// </summary>
    public class PlayerInfo
    {
        public Guid m_guid;
        public ulong Money;
        public int level;
        public UInt32 color;
    }

    public class CSkillData
    {
        public int m_defineid;
        public UInt32 m_iconid;
        public UInt32 m_quality;
        public string m_name;
        public string m_type;
        public int m_level;
        public UInt32 m_cost;
        public string m_desc;
    }

    public class CSkillItem
    {
        public UISprite m_icon;
    }
}
