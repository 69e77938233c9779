/*
 * Shows the info panel for one stage. Init must run first: it fills the fixed labels, stores the
 * sweep text template and the state strings, and hooks up the reward item press handlers. OnShow
 * then takes a DuplicateData and a box type and fills in the counts, reward items, monster text
 * and the buttons and stars for that type. SetCountNum and UpdateTitan later refresh parts of an
 * open panel and reuse strings that Init stored. Closing passes false to the caller's
 * CloseCallback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CustomData_ZX;

public class UIDuplicateInfoBox : UIMaster
{
	public enum EInfoBoxType
	{
		/// <summary>
		/// Values jump from 1 to 8, so the later members are 8 through 12, and any other number
		/// cast to this type matches no case in OnShow.
		/// </summary>
		DUP = 1,
		LOSTPPIRATE = 8,
		LOSTTEMPLE,
		WINGOFSKY,
		LOSTTITAN,
        LOSTTITANFRIEND,
        FACTIONDUPLICATE
	}

	/// <summary>
	/// Holds the values OnShow reads; the constructor keeps the given list references rather than
	/// copying them.
	/// </summary>
	public class DuplicateData
	{
		public string m_title;
		public string m_description;
		public uint m_starNum;
		public uint m_drumstick;   
		public uint m_maxCount;
        public uint m_count; 
		public bool m_showCount;
		public List<UITreasureBoxItem.TreasureBoxItemData> m_items;
        public List<IconData> m_monster;
	    public string m_monsterName; 

        public DuplicateData(string _title,
                         string _description,                         
                         uint _starNum,
                         uint _drumstick,
                         uint _maxCount,
                         uint _Count,
						 bool _showCount,
                         List<UITreasureBoxItem.TreasureBoxItemData> _items,
                         List<IconData> _monster,
                        string _monsterStr)
		{
			this.m_title = _title;
			this.m_description = _description;
			this.m_starNum = _starNum;
			this.m_drumstick = _drumstick;
			this.m_maxCount = _maxCount;
            this.m_count = _Count;
			this.m_showCount = _showCount;
			this.m_items = _items;
            this.m_monster = _monster;
            this.m_monsterName = _monsterStr;
		}
	}
	   

    // 可能显示的奖励物品的数量
	private const int _MAXITEMNUM = 6;

    // 最大怪物组数量
    private const int _MAXMONSTERNUM = 5;

    private const string _star_b = "ui_star_blank";
    private const string _star_y = "ui_star_yellow";

	public GameObject m_bossinfo;
    public UISprite m_bossIcon;
	public GameObject m_normalDupBtn;
	public GameObject m_factionDupBtn;

	public UILabel m_labPlayerInfo;
	public UILabel m_labFactionTip;
	public UILabel m_labBtnQuanli;
	public UILabel m_labBtnNormal;
	public UIButton m_btnQuanLi;
	public UIButton m_btnNormal;

    public UILabel m_description;
	public UILabel m_title;
    public UISlider m_Boss_hp;
    public UILabel m_Boss_hp_text;
    public UILabel m_tishi;
    public UILabel m_power;
    public UILabel m_count;
	public UILabel m_countLabel;

	public UIButton m_ClearOnce;
    public UIButton m_Clear;
    public UILabel m_ClearBtn_Text;

	public UIButton m_btnStart;
	public UIButton m_btnBack;
    public UILabel m_monsterStr;
	private string _clear;
	private string _clearCountStr;
	public UILabel m_titanName;
	public UILabel m_titanState;

    /// <summary>
    /// Three star slots; the DUP branch of OnShow lights the first m_starNum of them.
    /// </summary>
    public UISprite[] m_stars = new UISprite[3];
    public UITreasureBoxItem[] m_items = new UITreasureBoxItem[_MAXITEMNUM];
    public UIBagItem[] m_monster = new UIBagItem[_MAXMONSTERNUM];
	private string _strPrepare;
	private string _strChallenge;
	public UIIconComponent m_titanIcon;
	public UIIconComponent m_titanBossIcon;
	public UITreasureBoxItem m_titanbossicon;
	public UILabel m_RcommendZdl_labl;
	public UIButton[] m_after_btns;

    protected override void OnAwake()
    {
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
	{
		// Expected arguments are [0] a DuplicateData and [1] an EInfoBoxType; the DUP branch also
		// reads [2] and [3] as tip strings and [4] as a bool.
		DuplicateData _dupData = (DuplicateData)_args[0];
		EInfoBoxType _type = (EInfoBoxType)_args[1];

        m_title.text =_dupData.m_title;
        m_description.text =_dupData.m_description;
        m_power.text = _dupData.m_drumstick.ToString ();

        // A zero m_maxCount means no limit, and the count label then shows the text Init stored
        // instead of a fraction.
        if(_dupData.m_maxCount != 0)
        {
 			// The ? placeholder is filled with the remaining tries as a Chinese numeral, so a max
 			// of 5 with 2 used gives three.
 			m_ClearBtn_Text.text = _clear.Replace ("?", UILogicHelper.GetZhongWenShuZi((int)(_dupData.m_maxCount - _dupData.m_count)));
			
			// The friend titan type shows used tries (2/5), while the other types show remaining
			// tries (3/5).
			if (_type == EInfoBoxType.LOSTTITANFRIEND)
			{
				m_count.text = _dupData.m_count.ToString () + "/" + _dupData.m_maxCount.ToString ();
			}else
			{
				m_count.text = (_dupData.m_maxCount - _dupData.m_count).ToString() + "/" + _dupData.m_maxCount.ToString();
			}
        }
		else
		{
			m_count.text = this._clearCountStr;
		}

		// Slots past the end of the item list are hidden; with 4 items, slots 4 and 5 are
		// deactivated.
		for (int _loop = 0; _loop < _MAXITEMNUM; ++_loop)
		{
			if (_loop < _dupData.m_items.Count)
			{
				m_items[_loop].SetItemData(_dupData.m_items[_loop]);
			}

			NGUITools.SetActive(m_items[_loop].gameObject, _loop<_dupData.m_items.Count);
		}

		if(!_dupData.m_monsterName.Equals(string.Empty))
		{
            m_monsterStr.text = _dupData.m_monsterName;
            NGUITools.SetActive(m_monsterStr.gameObject, true);
		}
		else
		{
            NGUITools.SetActive(m_monsterStr.gameObject, false);
        }
 		// Every call resets to the normal button set, because an earlier faction display leaves
 		// the sets swapped.
 		NGUITools.SetActive(m_factionDupBtn,false);
		NGUITools.SetActive(m_normalDupBtn,true);
		switch (_type){
		
		case EInfoBoxType.DUP:
		
			// Both sweep buttons need three or more stars, a true [4] flag, and either tries left
			// or no limit.
			NGUITools.SetActive(m_ClearOnce.gameObject, _dupData.m_starNum >= 3 && (bool)_args[4] && (_dupData.m_maxCount- _dupData.m_count > 0 || _dupData.m_maxCount == 0));
            NGUITools.SetActive(m_Clear.gameObject, _dupData.m_starNum >= 3 && (bool)_args[4] && (_dupData.m_maxCount  - _dupData.m_count > 0 || _dupData.m_maxCount == 0));
			
			if(_dupData.m_maxCount != 0)
			{
				// When there is a limit and no tries are left, the start button offers to buy more
				// tries instead of starting.
				m_btnStart.transform.Find("Label").GetComponent<UILabel>().text = (_dupData.m_maxCount  - _dupData.m_count > 0) ? 
					UILogicHelper.m_delegateGetUIStringById.Invoke("UIDUPLICATE_STARTDUP") : UILogicHelper.m_delegateGetUIStringById.Invoke("UIDUPLICATE_BUYCOUNT");
			}
			else
			{
				m_btnStart.transform.Find("Label").GetComponent<UILabel>().text = UILogicHelper.m_delegateGetUIStringById.Invoke("UIDUPLICATE_STARTDUP");
			}
			
 			// When _args[4] is false, the _args[3] tip is shown. Otherwise a stage without three
 			// stars shows the _args[2] tip, and a three-star stage hides it.
 			if (!(bool)_args[4])
			{
				NGUITools.SetActive(m_tishi.gameObject, true);
				m_tishi.GetComponent<UILabel>().text = (string)_args[3];
			}
			else if(_dupData.m_starNum!=3)
			{
				NGUITools.SetActive(m_tishi.gameObject, true);
				m_tishi.GetComponent<UILabel>().text = (string)_args[2];
			}
			else
			{
				NGUITools.SetActive(m_tishi.gameObject, false);
			}
			
            for (int _loop = 0; _loop < 3; ++_loop )
            {
                NGUITools.SetActive(m_stars[_loop].gameObject, true);

                // For example, an m_starNum of 2 gives yellow, yellow, blank.
                if(_loop < _dupData.m_starNum)
                {
                    m_stars[_loop].spriteName = _star_y;
                }
                else
                {
                    m_stars[_loop].spriteName = _star_b;
                }
            }

			break;
		case EInfoBoxType.LOSTPPIRATE:
		case EInfoBoxType.LOSTTEMPLE:
		case EInfoBoxType.WINGOFSKY:
		case EInfoBoxType.LOSTTITAN:
		case EInfoBoxType.LOSTTITANFRIEND:
			// These types hide the sweep buttons and stars but leave the tip label as an earlier
			// DUP display set it.
			NGUITools.SetActive(m_ClearOnce.gameObject, false);
            NGUITools.SetActive(m_Clear.gameObject, false);

            for (int _loop = 0; _loop < 3;++_loop )
            {
                NGUITools.SetActive(m_stars[_loop].gameObject, false);
            }
			break;
		// Only the button sets are swapped; the stars, sweep buttons and tip keep their earlier
		// state.
		case EInfoBoxType.FACTIONDUPLICATE:
			NGUITools.SetActive(m_factionDupBtn,true);
			NGUITools.SetActive(m_normalDupBtn,false);
			break;
		}
	}

    protected override void OnReShow()
    {

    }

	protected override void OnUpdate()
	{
	}

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// Reports false to the CloseCallback passed as the first argument.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0]).Invoke(false);
    }

    /// <summary>
    /// 初始化按钮事件
    /// </summary>
    /// <param name="_onPressIcon">Icon按钮事件</param>
    public void Init(UIEventListener.BoolDelegate _onPressIcon, List<string> _str)
    {
        // _str needs at least ten entries: 0 to 5 are fixed label texts, 6 is the sweep template
        // with a ? placeholder, 7 and 8 are the titan state texts, and 9 is the no-limit count
        // text; OnShow relies on 6 and 9 being stored here.
        this.transform.Find("BG/normaldup/btn_Start/Label").GetComponent<UILabel>().text = _str[0];
        this.transform.Find("BG/Info/power").GetComponent<UILabel>().text = _str[1];
        this.transform.Find("BG/Info/monster/Label").GetComponent<UILabel>().text = _str[3];
        this.transform.Find("BG/Info/item/Label").GetComponent<UILabel>().text = _str[4];
        this.transform.Find("BG/normaldup/Clear/btn_Clear_1/Label").GetComponent<UILabel>().text = _str[5];
        m_countLabel.text = _str[2];
        _clear = _str[6];
        // Until OnShow runs, the sweep text shows ten.
        m_ClearBtn_Text.text = _clear.Replace ("?", UILogicHelper.GetZhongWenShuZi(10));
        _clearCountStr = _str[9];

        _strChallenge = _str[7]; 
        _strPrepare = _str[8]; 

        for (int _loop = 0; _loop < _MAXITEMNUM; _loop++)
        {
            // Each reward slot passes its presses to the given handler.
            m_items[_loop].GetComponent<UIEventListener>().onPress = _onPressIcon;
        }
    }

    /// <summary>
    /// Shows cur/max as given, and the sweep label uses cur with zero replaced by three, so (0, 5)
    /// shows 0/5 and three.
    /// </summary>
    public void SetCountNum(uint _cur,uint _max)
    {
        m_count.text = _cur.ToString() + "/" + _max.ToString();
        _cur = _cur == 0 ? 3 : _cur;
        m_ClearBtn_Text.text = _clear.Replace("?", UILogicHelper.GetZhongWenShuZi((int)_cur));
    }

	public void UpdateTitan(float _hp, string _name, IconData _icon,byte _str)
	{
		// A null icon leaves the boss icon and HP bar in whatever state they already had.
		if (_icon != null)
		{
			m_titanBossIcon.gameObject.SetActive (true);
			NGUITools.SetActive(m_Boss_hp.gameObject, true);
			m_Boss_hp.value = _hp;
			// _hp is the slider fraction, and the label truncates its percentage, so 0.456 shows
			// 45%.
			m_Boss_hp_text.text = ((int)(_hp * 100.0f)).ToString() + "%";
			m_titanBossIcon.SetIconData(new IconData(_icon.m_defineid, _icon.m_iconid, _icon.m_quality,EIconType.MONSTERSTONE, 0, 0, -1, -1), "Lv.");
		}

		// A _str of 0 enables start and hides the state label; 1 shows the challenge text and any
		// other value shows the prepare text, and both of those also show the name and disable
		// start.
		if (_str == 0)
		{
			NGUITools.SetActive(m_titanState.gameObject, false);
			this.m_btnStart.isEnabled = true;
		}else
		{
			NGUITools.SetActive(m_titanState.gameObject, true);
			m_titanState.text = _str == 1 ? _strChallenge : _strPrepare;
			m_titanName.text =_name;
			m_btnStart.isEnabled =  false;
		}
	}
}
