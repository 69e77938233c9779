/*
 * Drives one row of the mission list. SetUIData takes a CElementStruct and fills in the demand
 * text, the reward slots, the action button and the colored mission name, then keeps the struct.
 * Update runs the countdown from that struct's time every frame. The button click goes to
 * BtnAccept, BtnReceive or BtnFinish according to the mission state, and each passes the mission
 * guid as a uint to a delegate that FortressGrid assigns.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortressItem : MonoBehaviour {
	/// <summary>
	/// None is 0 and matches no button case, and the rest count up from EAccept = 1.
	/// </summary>
	public enum EState
	{
		None = 0,
		EAccept = 1,
		ECanReceive,
		EFinish,
	};
	/// <summary>
	/// Starts at 1, and each value picks a color tag and a localized name suffix in SetUIData.
	/// </summary>
	public enum EQuality
	{
		EWhite = 1,
		EGreen,
		EBlue,
		EViolet,
		EOrange
	};

	public class CElementStruct
	{
		/// <summary>
		/// The reward list is stored by reference, so changes made to it later show up on the next
		/// SetUIData.
		/// </summary>
		public CElementStruct(int gid, string _mission, string _demand, float _time, List<CRewardStruct> _rewardlist, EState _state,  EQuality _quality)
		{
			guid = gid;
			m_mission = _mission;
			m_demand = _demand;
			m_time = _time;
			m_rewardlist = _rewardlist;
			m_state = _state;
			m_quality = _quality;
		}
		//任务id
		public int guid = 0;
		//任务名称
		public string m_mission = string.Empty;
		//任务描述
		public string m_demand = string.Empty;
		//倒计时
		public float m_time = 0f;
		//任务奖励
		public List<CRewardStruct> m_rewardlist = null;
		//任务状态
		public EState m_state = EState.None;
		//任务品质
		public EQuality m_quality = EQuality.EWhite;
	};
	//材料数据
	public class CRewardStruct
	{
		/// <summary>
		/// The count is a string and is shown as given after an "x", and the flag defaults to
		/// Normal.
		/// </summary>
		public CRewardStruct(uint _itemtype, uint _itemid, string _itemnum, uint _itemquality,string _icon, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
		{
			m_itemtype = _itemtype;
			m_itemid = _itemid;
			m_itemnum = _itemnum;
			m_itemquality = _itemquality;
			m_icon = _icon;
			m_flag = _flag;
		}
		//材料类型
		public uint m_itemtype = 1;
		//材料类型id
		public uint m_itemid = 1;
		//材料数量
		public string m_itemnum = string.Empty;
		//材料品质
		public uint m_itemquality = 1;
		//材料图标
		public string m_icon = string.Empty;

		/// <summary>
		/// This is read only for rewards of type 2.
		/// </summary>
		public UIBagItem.EItemFalgType m_flag;
	};
	//数据接口
	public void SetUIData(CElementStruct data)
	{
		//任务要求
		m_Demand.text = data.m_demand;
		//自动计时
		if (data.m_time <= 0) {
			// A zero or negative time turns the countdown off, and Update then blanks the time
			// label.
			b_time = false;
		} else {
			b_time = true;
			nowtime = data.m_time;
		}

		// Clears every item slot before filling. This needs m_itemquality to have at least as many
		// entries as m_itemnum.
		for (int i =0; i < m_itemnum.Count;i++) {
			NGUITools.SetActive(m_itemquality[i].gameObject, false);
			m_itemnum[i].text = string.Empty;
		}
		// Hides every reward icon and resets each label to blank white text. This needs
		// m_rewardName to be at least as long as m_rewardIcon.
		for (int i = 0; i < m_rewardIcon.Count; i++) {
			NGUITools.SetActive(m_rewardIcon[i].gameObject, false);
			m_rewardName[i].text = string.Empty;
			m_rewardName[i].color = Color.white;
		}

		//奖励
		if (data.m_rewardlist != null) {
			// Reward i always uses slot i, so the list must not be longer than m_rewardIcon, or,
			// for type 2 rewards, longer than the m_item lists.
			for (int i = 0; i < data.m_rewardlist.Count; i++) {

				UISprite sp = m_rewardIcon[i];
				UISprite sp1 = sp.GetComponent<UISprite>();
				// The size is reset on each pass because type 6 shrinks the height to 30, and a
				// reused slot would otherwise keep 50x30.
				sp1.width = 50;
				sp1.height = 50;
				// Types not listed here, such as 10 or 11, leave the slot hidden and blank.
				switch (data.m_rewardlist[i].m_itemtype) {
				//游戏币
				case 1:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_golds";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//装备
				case 2:
					// Type 2 draws into the m_item slot at index i instead of sp, which stays
					// hidden. A flag not handled here leaves that slot cleared.
					switch (data.m_rewardlist [i].m_flag) {
					case UIBagItem.EItemFalgType.Normal:
						m_itemicon [i].atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
						m_itemicon [i].spriteName = data.m_rewardlist [i].m_icon;
						m_itemnum [i].text = "x" + data.m_rewardlist [i].m_itemnum;
						m_itemquality [i].gameObject.SetActive (true);
						// The sprite name is built by appending the quality number, so quality 3
						// gives "uibox_itemquality03".
						m_itemquality [i].GetComponent<UISprite> ().spriteName = "uibox_itemquality0" + data.m_rewardlist [i].m_itemquality;
						m_itemflag [i].gameObject.SetActive (false);
						break;
					case UIBagItem.EItemFalgType.Stone:
						m_itemicon [i].atlas = UILogicHelper.GetAtlasByName ("Atlas_Monsters");
						// Stone icons come from the monster atlas with an "icon_" prefix, and the
						// flag sprite marks them apart from fragments.
						m_itemicon [i].spriteName = "icon_" + data.m_rewardlist [i].m_icon;
						m_itemnum [i].text = "x" + data.m_rewardlist [i].m_itemnum;
						m_itemquality [i].gameObject.SetActive (true);
						m_itemquality [i].GetComponent<UISprite> ().spriteName = "uibox_itemquality0" + data.m_rewardlist [i].m_itemquality;
						m_itemflag [i].gameObject.SetActive (true);
						m_itemflag [i].atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
						m_itemflag [i].spriteName = "piece3";
						break;
					case UIBagItem.EItemFalgType.Fragment:
						m_itemicon [i].atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
						m_itemicon [i].spriteName = data.m_rewardlist [i].m_icon;
						m_itemnum [i].text = "x" + data.m_rewardlist [i].m_itemnum;
						m_itemquality [i].gameObject.SetActive (true);
						m_itemquality [i].GetComponent<UISprite> ().spriteName = "uibox_itemquality0" + data.m_rewardlist [i].m_itemquality;
						m_itemflag [i].gameObject.SetActive (true);
						m_itemflag [i].atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
						m_itemflag [i].spriteName = "piece";
						break;
					}

					break;

				//传奇品阶
				case 3:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_button_leg";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//称号
				case 4:
					// A title shows only text: the count string with no "x", colored by quality,
					// and the icon stays hidden.
					m_rewardName [i].text = data.m_rewardlist [i].m_itemnum;

					m_rewardName [i].color = UILogicHelper.GetQualityColor (data.m_rewardlist [i].m_itemquality);

					break;

				//钻石
				case 5:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_gem";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//经验值
				case 6:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");				
					sp.spriteName = "exp";
					// The exp icon is drawn at 50x30.
					sp1.width = 50;
					sp1.height = 30;
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//荣耀
				case 7:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_honor";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//晶石
				case 8:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_arena1";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//拳皇精魄
				case 9:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					// Type 9 reuses the exp sprite but keeps the 50x50 size.
					sp.spriteName = "exp";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				case 12:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_energy";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;

				//联盟经验
				case 13:
					sp.atlas = UILogicHelper.GetAtlasByName("UIButton");
					sp.spriteName = "ui_alliance";
					NGUITools.SetActive (sp.gameObject, true);
					m_rewardName [i].text = "x" + data.m_rewardlist [i].m_itemnum;
					break;
			
				}
			}
		}
				

		//按钮
		switch (data.m_state) {
		//可以承接
		case EState.EAccept:
			// State None matches no case, so the button keeps the text, sprite and handler it had
			// before.
			btn_text.text = LogicHelper.GetUIStringById("MISSION_ACCEPT");
			btn_Goto.spriteName = "uibtn3_normal";
			// Assigning onClick replaces the earlier handler, so a row that FortressGrid reuses
			// never keeps a stale one.
			btn_Goto.transform.GetComponent<UIEventListener>().onClick = BtnAccept;

			btn_text.gradientTop	= new Color( 255f, 255f, 255f );
			btn_text.gradientBottom	= new Color( 255f, 255f, 255f );
			btn_text.effectColor	= new Color( 0, 0, 0 );
			break;
		//可以领取
		case EState.ECanReceive:
			// Update rewrites this label every frame while the countdown runs.
			m_Time.text = string.Empty;
			btn_text.text = LogicHelper.GetUIStringById("MISSION_RECEIVE");
			btn_Goto.spriteName = "uibtn2_normal";
			btn_Goto.transform.GetComponent<UIEventListener>().onClick = BtnReceive;
			break;
		//任务结束
		case EState.EFinish:
			btn_text.text = LogicHelper.GetUIStringById("MISSION_FINISH");
			btn_Goto.spriteName = "uibtn2_normal";
			btn_Goto.transform.GetComponent<UIEventListener>().onClick = BtnFinish;
			break;
		}

		//任务名称
		switch (data.m_quality) {
			// The name is prefixed with an NGUI color tag and followed by a localized quality
			// suffix. A value outside the enum leaves the old name in place.
			case EQuality.EWhite:
				m_MissionName.text = "[ffffff]" + data.m_mission+LogicHelper.GetUIStringById("FORTRESS_MISSION_WHITE");
				break;
			case EQuality.EGreen:
				m_MissionName.text = "[00ff00]" + data.m_mission+LogicHelper.GetUIStringById("FORTRESS_MISSION_GREEN");
				break;
			case EQuality.EBlue:
				m_MissionName.text = "[0000ff]" + data.m_mission+LogicHelper.GetUIStringById("FORTRESS_MISSION_BLUE");
				break;
			case EQuality.EViolet:
				m_MissionName.text = "[e600e6]" + data.m_mission+LogicHelper.GetUIStringById("FORTRESS_MISSION_VIOLET");
				break;
			case EQuality.EOrange:
				m_MissionName.text = "[ff8000]" + data.m_mission+LogicHelper.GetUIStringById("FORTRESS_MISSION_ORANGE");
				break;
		}
		// The data is stored last, and the button handlers read its guid.
		m_data = data;
	}
	string GetFormatTime(float secondTime)
	{
		// Splits whole seconds into two-digit fields, for example 3725.4 becomes 3725, then 1
		// hour, 125 % 60 is 5 seconds and 125 / 60 is 2 minutes, giving "01:02:05".
		return ((int)secondTime / 3600).ToString("00") + ":" + ((int)secondTime % 3600 / 60).ToString("00") + ":" + ((int)secondTime % 3600 % 60).ToString("00");
	}
	//更新计时
	void Update()
	{
		// The check comes before the subtraction, so the last frame can go slightly negative. That
		// value still shows as "00:00:00" because the cast truncates toward zero.
		if (b_time) {
			if (nowtime <= 0) {
				b_time = false;
				
				// Returns without clearing the label, and the else branch blanks it on the
				// following frame.
				return;
			}
			nowtime -= Time.deltaTime;

			m_Time.text = GetFormatTime(nowtime) + LogicHelper.GetUIStringById("MISSION_TIPS");
		
		} else {
			m_Time.text = string.Empty;
		}
	}

	public CElementStruct GetData()
	{
		return m_data;
	}

    /// <summary>
    /// Each handler takes the mission guid cast to uint.
    /// </summary>
    public delegate void delegateAccept(uint id);
    public delegate void delegateFinish(uint id);
    public delegate void delegateReceive(uint id);

    public delegateAccept m_delegateAccept;
    public delegateReceive m_delegateReceive;
    public delegateFinish m_delegateFinish;

    public UILabel m_MissionName;
    public UILabel m_Demand;
    /// <summary>
    /// These lists run in parallel by index, with one name label per reward icon.
    /// </summary>
    public List<UILabel> m_rewardName = new List<UILabel>(3);
    public List<UISprite> m_rewardIcon = new List<UISprite>(3);
    public UILabel m_Time;
    public UILabel btn_text;
    public UISprite btn_Goto;

    //材料
    public List<GameObject> m_itemquality = new List<GameObject>(4);
    public List<UISprite> m_itemicon = new List<UISprite>(4);
    public List<UISprite> m_itemflag = new List<UISprite>(4);
    public List<UILabel> m_itemnum = new List<UILabel>(4);

    private CElementStruct m_data = null;
    private bool b_time = false;
    private float nowtime = 0.0f;

    void BtnAccept(GameObject obj)
    {
		// Needs SetUIData to have run and m_delegateAccept to be set, or this throws a
		// NullReferenceException.
		m_delegateAccept((uint)(m_data.guid));
    }
    void BtnReceive(GameObject obj)
    {
		m_delegateReceive((uint)(m_data.guid));
    }
    void BtnFinish(GameObject obj)
    {
		m_delegateFinish((uint)(m_data.guid));
    }
}
