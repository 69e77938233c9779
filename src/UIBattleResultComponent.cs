/*-------------------------------------------------------------------------------------
 * 功能：UIBattleResultComponentd的实现，声明UIBattleResultComponentd的
 *       UI数据.
 * 时间：2014.05.29
-------------------------------------------------------------------------------------*/

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the battle result screen. OnShow unpacks a positional argument array: it wires the button
/// callbacks and fills up to six reward item slots in a normal and a skill group. It also fills the
/// currency labels, the unit experience rows, the stars, the win banner and the button visibility,
/// then plays the main tween. The mask collider starts disabled, and OnUpdate enables it three
/// seconds after showing. Pressing a filled item slot sends that item's define id and press state
/// to m_delegateShowTips. PlayAllTween, PlayItemTween, the two sound hooks and SetBossData are
/// separate entry points for callers.
/// </summary>
public class UIBattleResultComponent : UIMaster
{
    #region implement UIMaster
    const string _WIN1 = "ui_victory";
    const string _WIN2 = "ui_over";
	public GameObject m_Boss;
	public GameObject m_DPS;
	public UILabel m_dps;
	public GameObject m_Reward;
	public UILabel m_number;
    public GameObject m_objWorldBossTip;
    public UILabel m_labKillBossPlayer;
    public GameObject m_sprLastKill;
    public UILabel m_labZhanGongNumber;
    
    /// <summary>
    /// Holds the time the screen was shown. Once OnUpdate enables the mask it sets this to
    /// float.MaxValue, so that step runs only once per show.
    /// </summary>
    private float m_fBeginTime = 0f;

    //星星侦
    public GameObject[] m_coloredStars;
    public GameObject m_stars;
    public UISprite m_winText;
    public UISprite m_Flag;

	public UIGrid m_itemgrid;
    const int _MAXITEMNUM = 6;
    public GameObject m_normalitem;
    public GameObject m_skillitem;
	public UITreasureBoxItem[] m_normalitems;
	public UITreasureBoxItem[] m_skillitems;
    /// <summary>
    /// Holds the star count from _args[4]. ShowStars lights the first this-many entries of
    /// m_coloredStars, so that array needs at least this many elements.
    /// </summary>
    uint m_starsNum;
    public UIEventTrigger m_mask;
	public UIBattleResultItemComponent[] m_icons;
	public UILabel m_gold;
	public UISprite m_otherIcon;
	public UILabel m_other;
	public UIButton m_btn_next;
	public UIButton m_btn_again;
	public UIButton m_btn_share;
	public UIButton m_btn_quit;
	public UITweener m_tween;

	public delegate void DelegateShowTips(uint defineid, bool bShow);
	public DelegateShowTips m_delegateShowTips;

    void ShowStars()
    {
        NGUITools.SetActive(m_stars.gameObject, true);
        for (int i = 0; i < m_starsNum; i++)
        {
            m_coloredStars[i].SetActive(true);
        }
    }

    //结算界面动画速度加快3倍
    public void PlayAllTween()
    {
        // Only active children are collected. Each call divides again, so two calls turn a 0.9 s
        // tween into 0.1 s.
        UITweener[] tweens = GetComponentsInChildren<UITweener>();
        for(int i = 0; i < tweens.Length; i++)
        {
            tweens[i].duration /= 3;
            tweens[i].delay /= 3;
        }
    }

    List<UITreasureBoxItem.TreasureBoxItemData> _normalList;
    List<UITreasureBoxItem.TreasureBoxItemData> _skillList;
	[HideInInspector]public bool m_flag = false;

    public void SetTweenFlag()
    {
        UnityEngine.Debug.Log("SetTweenFlag");
        m_flag = true;
    }


    /// <summary>
    /// Holds one unit's after-battle level and experience. UIBattleResultItemComponent counts
    /// levels up to m_lv and then fills the bar to m_curExp/m_nextExp.
    /// </summary>
    public class CTarData
    {
        public uint m_lv;
        public uint m_curExp;
        public uint m_nextExp;
        public CTarData(uint _lv, uint _cur, uint _next)
        {
            m_lv = _lv;
            m_curExp = _cur;
            m_nextExp = _next;
        }
    }
    EventDelegate.Callback _playStar;
    EventDelegate.Callback _playWinfly;
    protected override void OnAwake()
    {
    }
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    public List<UISprite> icon = new List<UISprite>(3);
    public List<UILabel> number = new List<UILabel>(3);
    protected override void OnShow(params object[] _args)
    {
        m_fBeginTime = UnityEngine.Time.time;
        // The mask's click runs the same callback as the quit button, so it stays disabled until
        // OnUpdate turns it back on after three seconds.
        this.m_mask.GetComponent<UnityEngine.BoxCollider>().enabled = false;

        _playStar = (EventDelegate.Callback)_args[11];
        _playWinfly = (EventDelegate.Callback)_args[12];
        // call[0] is used by both the mask and quit, call[1] by next, call[2] by again and call[3]
        // by share, so the list needs at least four entries.
        List<EventDelegate.Callback> call = (List<EventDelegate.Callback>)_args[0];
        EventDelegate.Add(m_mask.onClick, call[0]);
        EventDelegate.Add(m_btn_quit.onClick, call[0]);
        EventDelegate.Add(m_btn_share.onClick, call[3]);
        EventDelegate.Add(m_btn_next.onClick, call[1]);
        EventDelegate.Add(m_btn_again.onClick, call[2]);

        _normalList = (List<UITreasureBoxItem.TreasureBoxItemData>)_args[1];
        _skillList = (List<UITreasureBoxItem.TreasureBoxItemData>)_args[10];
        // Press handlers are set only on slots that have data, and slots past a list's length are
        // hidden. OnPressNormal and OnPressSkill depend on this to index their lists safely.
        for (int i = 0; i < _MAXITEMNUM; i++)
        {
            if (i < _normalList.Count)
            {
                m_normalitems[i].SetItemData(_normalList[i]);
                m_normalitems[i].m_EventListener.onPress = OnPressNormal;
            }
            if (i < _skillList.Count)
            {
                m_skillitems[i].SetItemData(_skillList[i]);
                m_skillitems[i].gameObject.GetComponent<UIEventListener>().onPress = OnPressSkill;
            }
            NGUITools.SetActive(m_normalitems[i].gameObject, i < _normalList.Count ? true : false);
            NGUITools.SetActive(m_skillitems[i].gameObject, i < _skillList.Count ? true : false);
        }

        // An empty list hides its whole group container, not just the slots.
        if (_normalList.Count == 0)
            m_normalitem.SetActive(false);
        if (_skillList.Count == 0)
            m_skillitem.SetActive(false);

        int g = (int)_args[2];
        uint h = (uint)_args[13];
        uint d = (uint)_args[14];
        uint cc = (uint)_args[15];
        uint conmon = (uint)_args[16];
        uint bad = (uint)_args[17];
        uint f = (uint)_args[18];
        uint e = (uint)_args[19];
        uint s = (uint)_args[20];
        // Each label takes the first nonzero reward left in the order gold, honor, gem, conquer,
        // insignia, alliance, zhangong, shaqi, and that reward is zeroed so the next label takes
        // the next one. For example, g=50, h=0, d=10 with three labels gives label 0 "+50" gold,
        // label 1 "+10" gem, and label 2 left untouched. Rewards beyond the label count are not
        // shown, and icon must match number index for index.
        for (int i = 0; i < number.Count; i++)
        {
            if (number[i] == null)
                continue;
			if (g > 0)
			{
				number[i].text = "+" + g.ToString();
				icon[i].spriteName = "ui_golds";
                NGUITools.SetActive(number[i].gameObject, true);
				g = 0;
			}
			else if (h > 0)
			{
				number[i].text = "+" + h.ToString();
				icon[i].spriteName = "ui_honor";
                NGUITools.SetActive(number[i].gameObject, true);
				h = 0;
			}
			else if (d > 0)
			{
				number[i].text = "+" + d.ToString();
				icon[i].spriteName = "ui_gem";
                NGUITools.SetActive(number[i].gameObject, true);
				d = 0;
			}
			else if (cc > 0)
			{
				number[i].text = "+" + cc.ToString();
				icon[i].spriteName = "ui_conquer";
                NGUITools.SetActive(number[i].gameObject, true);
				cc = 0;
			}
			else if (conmon > 0)
			{
				number[i].text = "+" + conmon.ToString();
				icon[i].spriteName = "ui_insignia";
                NGUITools.SetActive(number[i].gameObject, true);
				conmon = 0;
			}
			else if (f > 0)
			{
				number[i].text = "+" + f.ToString();
				icon[i].spriteName = "ui_alliance";
                NGUITools.SetActive(number[i].gameObject, true);
				f = 0;
			}
			else if (e > 0)
			{
				number[i].text = "+" + e.ToString();
				icon[i].spriteName = "ui_zhangong";
                NGUITools.SetActive(number[i].gameObject, true);
				e = 0;
                // m_labZhanGongNumber is repointed to whichever label shows this reward.
                m_labZhanGongNumber = number[i];
			}
            else if (s > 0)
            {
                number[i].text = "+" + s.ToString();
                icon[i].spriteName = "ui_shaqi";
                NGUITools.SetActive(number[i].gameObject, true);
                s = 0;
            }
		}

        uint count = (uint)_args[3];
        List<CustomData_ZX.FormationItemData> data = (List<CustomData_ZX.FormationItemData>)_args[5];
        List<CTarData> ctaradata = (List<CTarData>)_args[6];
		// Rows at or beyond data.Count are left as they were. ctaradata is indexed alongside data,
		// so it needs at least as many entries.
		for (int i = 0; i < m_icons.Length; i++)
		{
			if(i < data.Count)
			{
                m_icons[i].SetItemData(count, data[i], ctaradata[i]);
			}
		}
        m_starsNum = (uint)_args[4];
        if(m_starsNum != 0)
        {
            ShowStars();
        }
        else
        {
            m_winText.gameObject.SetActive(true);
        }

        byte win = (byte)_args[7];
        // Only win == 1 leaves the banner visible, showing _WIN1; the zero-stars activation above
        // is always overridden here.
        m_winText.spriteName = win == 1 ? _WIN1 : _WIN2;
        if (win != 1) NGUITools.SetActive(m_winText.gameObject, false);
        else NGUITools.SetActive(m_winText.gameObject, true);      

        byte mutil = (byte)_args[8];
        // Only the value 1 changes anything: it hides the again and next buttons.
        switch (mutil)
        {
            case 0:
                break;
            case 1:
                NGUITools.SetActive(m_btn_again.gameObject, false);
                NGUITools.SetActive(m_btn_next.gameObject, false);
                break;
            default:
                break;
        }

        // SetOnFinished is called before the Add below, so SetTweenFlag is added next to the
        // _args[9] callback and both run when the quit button's tween ends.
        m_btn_quit.gameObject.GetComponent<UITweener>().SetOnFinished((EventDelegate.Callback)_args[9]);

        m_tween.PlayForward();
        EventDelegate.Add(m_btn_quit.GetComponent<UITweener>().onFinished, SetTweenFlag);
    }
    public void PlayItemTween()
    {
        m_itemgrid.Reposition();

        // Repositioning first makes the tweens start from the grid-laid positions. Setting to.y
        // equal to from.y keeps the height, so only x and z move.
        TweenPosition normal = m_normalitem.GetComponent<TweenPosition>();
        TweenPosition skill = m_skillitem.GetComponent<TweenPosition>();

        normal.SetStartToCurrentValue();
        normal.to.y = normal.from.y;

        skill.SetStartToCurrentValue();
        skill.to.y = skill.from.y;

        normal.enabled = true;
        skill.enabled = true;
    }

    void Start()
    {
    }
    protected override void OnReShow()
    {
    }
    protected override void OnBeginDestroy()
    {
    }
    protected override void OnClose(params object[] _args)
    {
    }
    const float _INVOKEDURATION = 3f;
    protected override void OnUpdate()
    {
        // For example, if the screen was shown at t=10, the mask is enabled on the first frame
        // after t=13.
        if(m_fBeginTime != float.MaxValue && UnityEngine.Time.time - m_fBeginTime > _INVOKEDURATION)
        {
            this.m_mask.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            m_fBeginTime = float.MaxValue;
        }
    }
    #endregion implement UIMaster

    public void PlayStarSound()
    {
        // These callbacks come from _args[11] and _args[12] of OnShow. If they are null, nothing
        // is played.
        if(_playStar != null)
            _playStar();
    }
    public void PlayWinflySound()
    {
        if (_playWinfly != null)
            _playWinfly();
    }

    public void SetBossData(UInt32 iconid, float hp)
    {
        m_Boss.transform.Find("icon").GetComponent<UISprite>().spriteName = "icon_" + iconid.ToString();
        m_Boss.transform.Find("Slider").GetComponent<UISlider>().value = hp;
        // A value of zero hides the slider's progress fill entirely.
        if (hp == 0)
        {
            m_Boss.transform.Find("Slider/progress").gameObject.SetActive(false);
        }
    }

    void OnPressNormal(GameObject obj, bool b)
    {
        // m_delegateShowTips is called without a null check, so it must be assigned before any
        // slot can be pressed.
        int len = m_normalitems.Length;
        for (int i = 0; i < len; i++)
        {
            if (obj == m_normalitems[i].gameObject)
            {
                // The pressed slot's index also indexes _normalList; only shown slots have listeners, so
                // i stays within the list.
                m_delegateShowTips(_normalList[i].m_defineid, b);
            }
        }
    }
    void OnPressSkill(GameObject obj, bool b)
    {
        int len = m_skillitems.Length;
        for (int i = 0; i < len; i++)
        {
            if (obj == m_skillitems[i].gameObject)
            {
                m_delegateShowTips(_skillList[i].m_defineid, b);
            }
        }
    }
}
