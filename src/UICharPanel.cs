/*
 * Drives a character detail panel that pages through a list of role GUIDs and shows level,
 * experience, rank and battle values supplied by its owner. OnShow takes nearly all of the panel's
 * behavior as delegates in a fixed-position argument array, and the panel mostly calls back into
 * them. Arrow clicks wrap m_CurrentIndex through the list, refresh the badge-only widgets through
 * AdjustUI and ask m_delegateResetData to reload the selected role. OnStart then runs short timed
 * coroutines that show the handbook, activate the tabs, reload the current role and fire the
 * guide. A separate experience sub-panel fills item slots and either sets its progress bar
 * directly or animates it through a queue of level-up steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICharPanel : UIMaster
{
    public UILabel[] m_GodUtensil;
    public UILabel m_CharName;
    public UILabel m_Lv;
    public UILabel m_Exp;
    public UILabel m_BattleForce;
    public UILabel m_Honer;
    public UILabel m_badgeSkill;
    //阶级
    public UILabel m_rank;
    public UILabel m_labBtnGongMing;
    public GameObject m_progress;
    public UIButton m_btnBadge;
    public UIButton m_btnUpRank;
    public UIButton m_btnAdd;
    public GameObject m_btnPopSkillTip;
    public UIButton m_btnAddExp;
    public UIEventListener m_LeftArrow;
    public UIEventListener m_RightArrow;
    /// <summary>
    /// Four tab toggles whose click handlers come from OnShow arguments 0 to 3; Init1 and
    /// SetComponentState switch all of them together.
    /// </summary>
    public UIToggle[] m_toggle = new UIToggle[4];
    public UIEventListener m_btnGongMIng;

    public UIButton m_btnClose;
    public UIStarLv m_Star;

    public delegate void delegateResetData(System.Guid _RoleGuid);
    public delegate string delegateGetBadgeSkillName();
    public delegate void delegateShowCharHandbook();
    public delegate void delegatePlayChange();
    public delegate void delegateGuide();

    public delegateResetData m_delegateResetData = null;
    public delegateGetBadgeSkillName m_delegateGetBadgeSkillName = null;
    public delegateShowCharHandbook m_delegateShowCharHandbook = null;
    public delegatePlayChange m_delegatePlayChange = null;
    public delegateGuide m_delegateGuide = null;
    /// <summary>
    /// Role GUIDs paged by the arrows; set by InitRolePartnerList and indexed by m_CurrentIndex in
    /// ResetData, OnLeft, OnRight and CloseExpPanel.
    /// </summary>
    private List<System.Guid> m_RolePartnerList = null;
    private uint m_CurrentIndex;
    private uint m_ListSize;       //列表大小
    /// <summary>
    /// Kept from OnShow only so OnStart can tell whether the panel was shown with arguments before
    /// starting showChar.
    /// </summary>
    private object[] m_args = null;

    public UIPartnerEquip m_equipPanel;
    public UICharacterComponent m_characterPanel;
    public UISkillComponent m_characterSkill;
    public UITotemComponent m_totemComponent;
    public RoleAttributeComponent m_roleAttribute;
    public GameObject m_EquipBg;
    public UISprite m_togglePanelBg;
    public UITexture m_textureBg;

    /// <summary>
    /// 经验界面升级时候的提示
    /// </summary>
    public class LevelUpExpChangeData
    {
        /// <summary>
        /// Starting value of the animated counter; AddExpData raises it in place, so the caller's
        /// entry ends equal to m_AddExp.
        /// </summary>
        public int m_CurExp;
        /// <summary>
        /// Passed as the progress requirement; a value of -1 makes AddExpData stop at this entry
        /// and end the whole list.
        /// </summary>
        public int m_NextExp;
        /// <summary>
        /// The value the counter climbs to, not an amount added on top of m_CurExp.
        /// </summary>
        public int m_AddExp;
        public int m_CurLv;
        public string m_Str;
        public LevelUpExpChangeData(int _curExp, int _nextExp, int _AddExp, int _curLv, string _Str = "MAX")
        {
            m_CurExp = _curExp;
            m_NextExp = _nextExp;
            m_CurLv = _curLv;
            m_Str = _Str;
            m_AddExp = _AddExp;
        }

    }
    /// <summary>
    /// Steps handed to ShowExpAddEffect and consumed in order by AddExpData.
    /// </summary>
    private List<LevelUpExpChangeData> m_LevelUpList = null; 

    //--------------------------------------
    public GameObject m_ExpPanel;
    public UIButton m_btnOneKey;
    public UIButton m_btnAutoKey;
    public UILabel m_ExpLv;
    public GameObject m_ExpProgress;
    public UIBagItem[] m_ExpItems;
    public UILabel m_roleName;
    public GameObject m_expMask;
    private bool b_show = true;

    protected override void OnAwake()
    {
        m_togglePanelBg.height = 700;
    }

    protected override void OnClose(params object[] _args)
    {
        // The first close argument must be a CloseCallback; it is invoked with false.
        UIMaster.CloseCallback fun = (UIMaster.CloseCallback)_args[0];
        fun(false);
    }

    protected override void OnShow(params object[] _args)
    {
        // The argument array must hold at least 15 entries, each of the delegate type its cast
        // expects, or the casts below throw.
        m_args = _args;
        m_toggle[0].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        m_toggle[1].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];

        m_toggle[2].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];

        m_toggle[3].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[3];

        // Arguments 4 to 7 are the close, rank-up, badge and add button handlers, appended to each
        // button's NGUI onClick list.
        EventDelegate.Add(m_btnClose.onClick, (EventDelegate.Callback)_args[4]);
        EventDelegate.Add(m_btnUpRank.onClick, (EventDelegate.Callback)_args[5]);
        EventDelegate.Add(m_btnBadge.onClick, (EventDelegate.Callback)_args[6]);
        EventDelegate.Add(m_btnAdd.onClick, (EventDelegate.Callback)_args[7]);
        // Arguments 8 to 11 are stored as callbacks rather than attached to buttons; the badge
        // skill name callback must be set before AdjustUI runs with index 0.
        m_btnPopSkillTip.GetComponent<UIPopToolTip>().m_delegateGetSkillDesc = (UIPopToolTip.delegateGetSkillDesc)_args[8];
        m_delegateResetData = (UICharPanel.delegateResetData)_args[9];
        m_delegateGetBadgeSkillName = (UICharPanel.delegateGetBadgeSkillName)_args[10];
        m_delegateShowCharHandbook = (UICharPanel.delegateShowCharHandbook)_args[11];
        //-----------------------
        EventDelegate.Add(m_btnAddExp.onClick, (EventDelegate.Callback)_args[12]);
        EventDelegate.Add(m_btnOneKey.onClick, (EventDelegate.Callback)_args[13]);
        EventDelegate.Add(m_btnAutoKey.onClick, (EventDelegate.Callback)_args[14]);

        m_LeftArrow.onClick = OnLeft;
        m_RightArrow.onClick = OnRight;

        m_expMask.GetComponent<UIEventListener>().onClick = CloseExpPanel;
    }

    IEnumerator Init1()
    {
        foreach (UIToggle toggle in m_toggle)
        {
            NGUITools.SetActive(toggle.gameObject, true);
        }
        Debug.Log("reset Toggle!");
        yield return true;
    }

    IEnumerator ResetData()
    {
        // Waits 0.15 seconds, so InitRolePartnerList must have supplied a non-empty list by then
        // or the index lookup throws.
        yield return new WaitForSeconds(0.15f);
        m_delegateResetData(m_RolePartnerList[(int)m_CurrentIndex]);
        b_show = false;
    }

    protected override void OnReShow()
    { }

    protected override void OnBeginDestroy()
    { }

    protected override void OnUpdate()
    {
        if (b_show == true)
        {
        }
    }

    protected override IEnumerator OnStart()
    {
        // The handbook callback runs only if OnShow stored arguments; the coroutine runs up to its
        // yield at once, so the callback fires right here.
        if (m_args != null)
        { StartCoroutine(showChar()); }
        StartCoroutine(Init1());
        StartCoroutine(ResetData());
        // The guide callback fires 0.3 seconds in, after the 0.15-second reload; OnShow does not
        // set m_delegateGuide, so the owner must assign it beforehand.
        yield return new WaitForSeconds(0.3f);
        m_delegateGuide();
    }

    IEnumerator showChar()
    {
        m_delegateShowCharHandbook();
        yield return true;
    }

    /// <summary>
    /// 调整UI界面
    /// </summary>
    private void AdjustUI()
    {
        //野兽此处无需变显示
        if (m_CurrentIndex == 0)
        {
            // Index 0 alone shows the honor label, badge skill text and skill tooltip button; the
            // badge name is fetched again on every call.
            NGUITools.SetActive(m_Honer.gameObject, true);
            NGUITools.SetActive(m_badgeSkill.gameObject, true);
            m_badgeSkill.text = m_delegateGetBadgeSkillName();
            NGUITools.SetActive(m_btnPopSkillTip, true);
        }
        else
        {
            NGUITools.SetActive(m_Honer.gameObject, false);
            NGUITools.SetActive(m_badgeSkill.gameObject, false);
            NGUITools.SetActive(m_btnPopSkillTip, false);
        }
    }

    /// <summary>
    /// 设置血脉列表
    /// </summary>
    /// <param name="_list"></param>
    public void InitRolePartnerList(List<System.Guid> _list)
    {
        // The list is held by reference and m_CurrentIndex keeps its old value, so the index must
        // already be valid for the new list.
        m_RolePartnerList = _list;
        // With zero or one role both arrows are hidden, so paging is only reachable with two or
        // more roles.
        m_ListSize = (uint)m_RolePartnerList.Count;
        if (m_ListSize > 1)
        {
            NGUITools.SetActive(m_RightArrow.gameObject, true);
            NGUITools.SetActive(m_LeftArrow.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_RightArrow.gameObject, false);
            NGUITools.SetActive(m_LeftArrow.gameObject, false);
        }

        AdjustUI();
    }

    private void OnLeft(GameObject obj)
    {
        // A single role makes the arrow a no-op; the play-change callback is not assigned in
        // OnShow and is called without a null check, so the owner must set it first.
        if (m_ListSize == 1)
        {
            return;
        }
        m_delegatePlayChange();
        // Wraps backward: with three roles, index 0 becomes 2.
        if (m_CurrentIndex == 0)
        {
            m_CurrentIndex = (m_ListSize - 1);
        }
        else
        {
            m_CurrentIndex--;
        }
        AdjustUI();
        // The index and widgets still change when no reset callback is set; only the data reload
        // is skipped.
        if (m_delegateResetData == null)
        {
            return;
        }
        m_delegateResetData(m_RolePartnerList[(int)m_CurrentIndex]);
    }

    private void OnRight(GameObject obj)
    {
        if (m_ListSize == 1)
        {
            return;
        }
        m_delegatePlayChange();
        // Wraps forward: with three roles, index 2 becomes 0, and the >= also pulls an
        // out-of-range index back to 0.
        if (m_CurrentIndex >= (m_ListSize - 1))
        {
            m_CurrentIndex = 0;
        }
        else
        {
            m_CurrentIndex++;
        }
        AdjustUI();
        if (m_delegateResetData == null)
        {
            return;
        }
        m_delegateResetData(m_RolePartnerList[(int)m_CurrentIndex]);
    }

    /// <summary>
    /// Moves the selection without a bounds check and without calling m_delegateResetData; idx must
    /// stay below the list size.
    /// </summary>
    public void AdjustSelectIndex(uint idx)
    {
        m_CurrentIndex = idx;
        AdjustUI();
    }

    public void SetCharName(string str, uint color)
    {
        if (m_CharName != null)
        {
            m_CharName.text = str;
            m_CharName.color = UILogicHelper.GetQualityColor(color);
        }
    }

    public void SetStarVisable(bool _b)
    {
        NGUITools.SetActive(m_Star.gameObject, _b);
    }

    public void SetGodUtensil1Name(string str, uint color)
    {
        if (m_GodUtensil[0] != null)
        {
            m_GodUtensil[0].text = str;
            m_GodUtensil[0].color = UILogicHelper.GetQualityColor(color);
        }
    }

    public void SetGodUtensil2Name(string str, uint color)
    {
        if (m_GodUtensil[1] != null)
        {
            m_GodUtensil[1].text = str;
            m_GodUtensil[1].color = UILogicHelper.GetQualityColor(color);
        }
    }

    public void SetLv(string lv)
    {
        if (m_Lv != null)
        {
            NGUITools.SetActive(m_Lv.gameObject, true);
            m_Lv.text = lv;
        }
    }
    public void SetExp(string nowExp, string nextExp)
    {
        if (m_Exp != null)
        {
            NGUITools.SetActive(m_Exp.gameObject, true);
            m_Exp.text = nowExp + "/" + nextExp;
        }
    }
    public void SetBattleForce(string force)
    {
        if (m_BattleForce != null)
        {
            NGUITools.SetActive(m_BattleForce.gameObject, true);
            m_BattleForce.text = force;
        }
    }
    public void SetRankProgress(uint possnum, int require, string _str = "")
    {
        if (m_progress != null)
        {
            if (require == -1)
            {
            }
            // The values pass unchanged to the UIRankProgress on m_progress, which must carry that
            // component.
            m_progress.GetComponent<UIRankProgress>().SetProgress(possnum, require, _str);
        }
    }

    public uint GetCurIndex()
    {
        return m_CurrentIndex;
    }
    public void SetStar(uint ranklv)
    {
        if (m_Star != null)
        {
            NGUITools.SetActive(m_Star.gameObject, true);
            m_Star.SetStarLv(ranklv);
        }
    }
    public void ShowExpPanel(List<UIBagItem.ItemData> expDatas, int roleLv, string roleName, uint possnum, int require, string _str = "")
    {
        // Stops any close tween still running from CloseExpPanel, so it cannot keep moving or
        // shrinking the panel after it reopens.
        if (m_ExpPanel.GetComponent<TweenPosition>() != null)
        {
            m_ExpPanel.GetComponent<TweenPosition>().enabled = false;
        }

        if (m_ExpPanel.GetComponent<TweenScale>() != null)
        {
            m_ExpPanel.GetComponent<TweenScale>().enabled = false;
        }

        RefreshExpPanelData(expDatas, roleLv, roleName, possnum, require, _str);
        NGUITools.SetActive(m_ExpPanel, true);
    }

    public void RefreshExpPanelData(List<UIBagItem.ItemData> expDatas, int roleLv, string roleName, uint possnum, int require, string _str = "", List<LevelUpExpChangeData> _LevelUpList = null)
    {
        m_roleName.text = roleName;
        // Fills at most m_ExpItems.Length slots: with 5 entries and 4 slots the fifth is dropped,
        // and with fewer entries the remaining slots keep their earlier data.
        for (int a = 0; a < expDatas.Count; a++)
        {
            if (m_ExpItems.Length < a + 1)
            {
                break;
            }
            m_ExpItems[a].SetItemData(expDatas[a]);
        }
        // Without a level-up list the level and bar are set at once; with one, AddExpData animates
        // them, and roleLv, possnum, require and _str go unused.
        if (_LevelUpList == null)
        {
            SetLv(roleLv);
            SetExpProgress(possnum, require, _str);
        }
        else
        {
            ShowExpAddEffect(_LevelUpList);
        }
    }

    private void SetExpProgress(uint possnum, int require, string _str = "")
    {
        if (m_ExpProgress != null)
        {
            m_ExpProgress.GetComponent<UIRankProgress>().SetProgress(possnum, require, _str);
        }
    }

    private void CloseExpPanel(GameObject obj)
    {
        // Slides toward a fixed offset and shrinks to zero scale over 0.2 seconds.
        TweenPosition.Begin(m_ExpPanel, 0.2f,new Vector3(-294f,-350f,0f));
        // TweenScale.Begin adds the component when it is absent, so CloseExp is attached to
        // onFinished only on that first close; later closes reuse the component that already
        // carries it.
        if (m_ExpPanel.GetComponent<TweenScale>() != null)
        {
            TweenScale.Begin(m_ExpPanel, 0.2f, new Vector3(0,0,0));
        }
        else
        {
            TweenScale.Begin(m_ExpPanel, 0.2f, new Vector3(0, 0, 0));
            EventDelegate.Add(m_ExpPanel.GetComponent<TweenScale>().onFinished, CloseExp);
        }
        m_delegateResetData(m_RolePartnerList[(int)m_CurrentIndex]);        //刷新武将面板数据
    }

    private void CloseExp()
    {
        m_ExpPanel.transform.localPosition = new Vector3(0,0,0);
        m_ExpPanel.transform.localScale = new Vector3(1, 1, 1);
        NGUITools.SetActive(m_ExpPanel, false);
    }


    private void ShowExpAddEffect(List<LevelUpExpChangeData> _LevelUpList)
    {
        // AddExpData is started by name without a value, so it reads the list from this field.
        m_LevelUpList = _LevelUpList;
        // Started by name, so the string form of StopCoroutine stops an earlier run.
        StopCoroutine("AddExpData");
        StartCoroutine("AddExpData");
    }

    void SetLv(int lv)
    {
        m_ExpLv.text = LogicHelper.GetUIStringById("CAHRPANEL_LVL") + lv.ToString();
    }

    /// <summary>
    /// Lists of 100 or more entries are skipped entirely. Each entry counts m_CurExp up to m_AddExp
    /// in steps that match the gap: a gap of 250 gives 111, 111, 11, 11, then 6.
    /// </summary>
    IEnumerator AddExpData()
    {
        Debug.Log("m_LevelUpList.Count = " + m_LevelUpList.Count);
        if (m_LevelUpList.Count < 100)
        {
            foreach (var data in m_LevelUpList)
            {
                SetLv(data.m_CurLv);
                // An entry with no next level or a zero target sets the bar once and ends the
                // loop, so later entries are never shown.
                if (data.m_NextExp == -1 || data.m_AddExp == 0)
                {
                    SetExpProgress((uint)data.m_CurExp, data.m_NextExp, data.m_Str);
                    break;
                }

                while (data.m_CurExp < data.m_AddExp)
                {
                    int gap = data.m_AddExp - data.m_CurExp;
                    if (gap <= 100)
                    {
                        data.m_CurExp += 11;
                    }
                    else if (gap <= 1000)
                    {
                        data.m_CurExp += 111;
                    }
                    else if (gap <= 10000)
                    {
                        data.m_CurExp += 1111;
                    }
                    else
                    {
                        data.m_CurExp += 11111;
                    }

                    if (data.m_CurExp > data.m_AddExp)
                    {
                        data.m_CurExp = data.m_AddExp;
                    }
                    SetExpProgress((uint)data.m_CurExp, data.m_NextExp, data.m_Str);
                    // A wait this short resumes on the next frame, so the bar advances about one
                    // step per rendered frame.
                    yield return new WaitForSeconds(0.004f);
                }
            }
        }
    }

    public void AdjustLimitHeroTimeInfoUI(bool state)
    {
        // Each call enlarges and moves the backgrounds again; the -= makes the shift cumulative,
        // so two calls move it 90 units down.
        m_togglePanelBg.height = 790;
        m_togglePanelBg.transform.localPosition -= new Vector3(0, 45, 0);
        // di1 is looked up by name under the same parent and must exist.
        m_togglePanelBg.transform.parent.Find("di1").gameObject.GetComponent<UISprite>().height = 750;
        m_togglePanelBg.transform.parent.Find("di1").GetComponent<UISprite>().transform.localPosition = new Vector3(290, -20, 0);
        //设置战斗属性
        UIPanel m_panel = this.m_roleAttribute.transform.transform.Find("Frame/Scroll View").GetComponent<UIPanel>();
        m_panel.baseClipRegion = new Vector4(m_panel.baseClipRegion.x, m_panel.baseClipRegion.y, m_panel.baseClipRegion.z, 720f);
        m_panel.transform.localPosition = new Vector3(0, -40, 0);

        // Arrow and toggle visibility is applied one frame later; whichever of this, Init1 or
        // InitRolePartnerList runs last decides what shows.
        StartCoroutine(SetComponentState(state));
    }

    private IEnumerator SetComponentState(bool state)
    {
        yield return null;
        NGUITools.SetActive(m_LeftArrow.gameObject, state);
        NGUITools.SetActive(m_RightArrow.gameObject, state);
        foreach(UIToggle toggle in m_toggle)
        {
            NGUITools.SetActive(toggle.gameObject, state);
        }
    }
}
