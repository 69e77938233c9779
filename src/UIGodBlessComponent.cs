/*
 * Drives a partner bless panel on UIMaster. OnShow takes three click handlers in argument order
 * (single bless, ten blesses, mask) and attaches them, adding a UIEventListener where one is
 * missing. SetPartnerData shows the current and next forms with a progress bar. SetLevelMaxUIData
 * shows only the current form with a full bar and a caption; both go through SetBlessProgress.
 * Cost, the attribute list and the bless and critical effects are each set by separate calls.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using static CustomData_ZX;

public class UIGodBlessComponent : UIMaster
{
    //Attributes data
    public UIUpRankAtrrGrid m_AttrChange;

    //BasicInfo
    public UISprite m_CurIcon;
    public UISprite m_CurQuality;
    public UILabel   m_CurName;
    public UIStarLv[] m_Star = new UIStarLv[2];
    public UISprite m_NextIcon;
    public UISprite m_NextQuality;
    public UILabel   m_NextName;
    public GameObject m_BlessSlider;
    public UILabel     m_BlessValue;
    public UILabel     m_Tip;

    //Cost
    public UISprite m_CostIcon;
    public UISprite m_CostQuality;
    public UILabel[] m_CostValue;

    //Skill
    public UILabel m_SkillName;
    public UILabel m_SkillDesc;

    //btn
    public GameObject m_btnBless;
    public GameObject m_btnBless_ten;
    public UIGrid       m_grid;
    //mask
    public GameObject mask;
    public GameObject m_blessEffect;
    public GameObject m_CriEffect;
    public GameObject m_arr;
    /// <summary>
    /// Design-time position of the current icon, captured in OnAwake so SetPartnerData can undo
    /// SetLevelMaxUIData's move to the origin.
    /// </summary>
    private Vector3 m_CurIconPos;
    public UILabel m_btnMFTen;
    public UILabel m_btnMf;

    //basic data
    public class BlessPartnerData
    {
        public System.Guid m_guid = System.Guid.Empty;
        public uint          m_defineID = 0;
        public uint         m_iconID = 0;
        public string   m_name = string.Empty;
        public uint          m_color = 0;
        public uint      m_level = 0;
        public uint      m_starLv = 0;
        public uint      m_blessLv = 0;
        public int     m_blessPercent = 0;
        public bool     m_isSelect = false;

        public BlessPartnerData()
        {

        }
    }

    //ui data
    public class BlessData
    {
        public uint   m_curIconID = 0;
        public uint   m_curColor = 0;
        public string m_curName = string.Empty;
        public uint   m_nextIconID = 0;
        public uint   m_nextColor = 0;
        public string m_nextName = string.Empty;
        public uint   m_curBlessValue = 0;
        /// <summary>
        /// -1 is the value SetBlessProgress treats as maxed: a full bar and caption text instead of
        /// a count.
        /// </summary>
        public int    m_needBlessValue = -1;
        public uint   m_star = 0;

        public string m_tip = string.Empty;
        public string m_skillName = string.Empty;
        public string m_skillDesc = string.Empty;
        
        public BlessData()
        {

        }
    }
      
    protected override void OnAwake()
    {
        m_CurIconPos = m_CurIcon.transform.localPosition;

    }

    protected override void OnShow(params object[] _args)
    {
        if (m_btnBless.GetComponent<UIEventListener>() == null)
        {
            m_btnBless.AddComponent<UIEventListener>();
        }
        if (m_btnBless_ten.GetComponent<UIEventListener>() == null)
        {
            m_btnBless_ten.AddComponent<UIEventListener>();
        }
        // The casts throw InvalidCastException if the arguments are not VoidDelegates. Assigning
        // replaces any handler set by an earlier OnShow.
        m_btnBless.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        m_btnBless_ten.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];

        if (mask.GetComponent<UIEventListener>() == null)
        {
            mask.AddComponent<UIEventListener>();
        }
        mask.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];
    }

    public void SetPartnerData(BlessData _blessData)
    {
        m_CurIcon.spriteName = "icon_" + _blessData.m_curIconID;
        // Quality frame names append the colour to a fixed prefix; for example, colour 3 gives
        // "uibox_quality03".
        m_CurQuality.spriteName = ("uibox_quality0" + _blessData.m_curColor);
        m_CurName.text = (_blessData.m_curName);
        m_CurName.color = UILogicHelper.GetQualityColor(_blessData.m_curColor);
        // Both star rows show the same level.
        m_Star[0].SetStarLvVisible(_blessData.m_star);
        m_Star[1].SetStarLvVisible(_blessData.m_star);

        // The saved position comes from OnAwake, so OnAwake must have run before this call.
        m_CurIcon.transform.localPosition = m_CurIconPos;
        NGUITools.SetActive(this.m_arr, true);
        NGUITools.SetActive(m_NextIcon.gameObject, true);
        m_NextIcon.spriteName = "icon_" + _blessData.m_nextIconID;
        m_NextQuality.spriteName = ("uibox_quality0" + _blessData.m_nextColor);
        m_NextName.text = (_blessData.m_nextName);
        m_NextName.color = UILogicHelper.GetQualityColor(_blessData.m_nextColor);

        SetBlessProgress(_blessData.m_curBlessValue, _blessData.m_needBlessValue);

        m_Tip.text = (_blessData.m_tip);
        m_SkillName.text = (_blessData.m_skillName);
        m_SkillDesc.text = (_blessData.m_skillDesc);
    }

    /// <summary>
    /// Max-rank layout: centres the current icon and hides the arrow and next icon; SetPartnerData
    /// puts them back.
    /// </summary>
    public void SetLevelMaxUIData(BlessData _blessData, string _maxString = "")
    {
        m_CurIcon.spriteName = "icon_" + _blessData.m_curIconID;
        m_CurQuality.spriteName = ("uibox_quality0" + _blessData.m_curColor);
        m_CurName.text = (_blessData.m_curName);
        m_CurName.color = UILogicHelper.GetQualityColor(_blessData.m_curColor);
        m_Star[0].SetStarLvVisible(_blessData.m_star);
        m_Star[1].SetStarLvVisible(_blessData.m_star);

        m_CurIcon.transform.localPosition = new Vector3(0, 0, 0);

        NGUITools.SetActive(this.m_arr, false);
        NGUITools.SetActive(m_NextIcon.gameObject, false);
        
        // Passing max -1 selects the full-bar branch, which shows _maxString in place of a count.
        SetBlessProgress(0, -1, _maxString);

        m_Tip.text = (_blessData.m_tip);
        m_SkillName.text = (_blessData.m_skillName);
        m_SkillDesc.text = (_blessData.m_skillDesc);
    }

    /// <summary>
    /// Any max other than -1 shows cur/max; for example, cur 30 and max 120 give value 0.25 and
    /// text "30/120". With max -1 the bar is full, the foreground is shown and _tip is used as the
    /// text.
    /// </summary>
    private void SetBlessProgress(uint cur, int max, string _tip = "")
    {
        if (max != -1)
        {
            m_BlessSlider.GetComponent<UISlider>().value = (float)cur / (float)max;

            m_BlessValue.text = (cur.ToString() + '/' + max.ToString());

            // The foreground is hidden at zero progress, such as cur 0, and shown otherwise.
            if (m_BlessSlider.GetComponent<UISlider>().value <= 0)
            {
                (m_BlessSlider.transform.FindChild("ForeGround")).gameObject.SetActive(false);
            }
            else
            {
                (m_BlessSlider.transform.FindChild("ForeGround")).gameObject.SetActive(true);
            }
        }
        else//to max
        {
            m_BlessSlider.GetComponent<UISlider>().value = 1;

            m_BlessValue.text = (_tip);
            (m_BlessSlider.transform.FindChild("ForeGround")).gameObject.SetActive(true);
        }
    }

    public void SetCostData(uint iconId, uint color, string[] coststrs,bool m_bmaxLvl)
    {
        // Unlike the partner icons, the cost sprite name is the bare id, and the quality frame
        // uses the item prefix.
        m_CostIcon.spriteName = (string.Empty + iconId);
        m_CostQuality.spriteName = ("uibox_itemquality0" + color);

        // Only as many labels as coststrs has entries are written. m_CostValue must be at least
        // that long, and any extra labels keep their old text.
        for (int i = 0; i < coststrs.Length; i++)
        {
            m_CostValue[i].text = (coststrs[i]);
        }
    }

    public void ShowBlessEffect()
    {
        // Turning the effect off and on again restarts it even when it is already active.
        NGUITools.SetActive(this.m_blessEffect.gameObject, false);
        NGUITools.SetActive(this.m_blessEffect.gameObject, true);
    }

    public void ShowCriEffect(uint _criNum)
    {
        if (this.m_CriEffect != null && _criNum > 0)
        {
            // An active effect means a critical animation is still playing, so the new request is
            // dropped rather than restarted.
            if (this.m_CriEffect.activeSelf)
            {
                return;
            }
            this.m_CriEffect.GetComponent<TweenAlpha>().ResetToBeginning();
            this.m_CriEffect.GetComponent<TweenPosition>().ResetToBeginning();
            this.m_CriEffect.GetComponent<TweenScale>().ResetToBeginning();

            // Clearing first stops finish handlers from piling up, one per play.
            this.m_CriEffect.GetComponent<TweenScale>().onFinished.Clear();
            NGUITools.SetActive(this.m_CriEffect, true);
            this.m_CriEffect.GetComponent<TweenAlpha>().Play(true);
            this.m_CriEffect.GetComponent<TweenPosition>().Play(true);
            this.m_CriEffect.GetComponent<TweenScale>().Play(true);

            // Deactivating when the scale tween finishes is what lets the next call past the
            // activeSelf check.
            this.m_CriEffect.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(delegate
            {
                NGUITools.SetActive(m_CriEffect, false);
            }));
        }
    }

    public void SetBlessAttrList(List<string[]> _attrList)
    {
        // UIUpRankAtrrGrid builds the rows; this method only forwards the list.
        m_AttrChange.AddGridItem(_attrList);
    }

    /// <summary>
    /// Expects a CloseCallback as the first argument and calls it with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    protected override void OnReShow()
    {

    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnUpdate()
    {

    }

    /// <summary>
    /// Nothing to set up at start; it yields once and ends.
    /// </summary>
    protected override IEnumerator OnStart()
    {
        yield return true;
    }

}
