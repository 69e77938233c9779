/*
 * Fills one list row from a CElementStruct: the title, requirement and progress labels, item
 * rewards from m_RewardList in fixed slots, and up to three currency rewards pulled out of the
 * m_rewards Hashtable. SetUIData clears every reward slot and then fills them. It then wires the
 * row's click handler from m_received and stores the data for GetData and Receive. A click runs
 * Receive, which marks the stored data received, passes its guid to m_delegate and hides the row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Item : MonoBehaviour {
	public UILabel Text_Title;
	public UILabel Text_Achievedemand;
	public UILabel Text_Schedule;
	/// <summary>
	/// Parallel lists for currency slots: slot i shows its amount in t_reward[i] and its icon in
	/// itemicon[i] (EXP) or goldicon[i] (GOLD, GEM). Each list needs at least three entries,
	/// because SetUIData fills slots 0 to 2.
	/// </summary>
	public List<UILabel> t_reward = new List<UILabel> (3);
	public List<UISprite> goldicon = new List<UISprite>(3);
	public List<UISprite> itemicon = new List<UISprite>(3);
	/// <summary>
	/// Parallel lists for item reward slots: entry m of m_RewardList uses index m in each of these
	/// four lists.
	/// </summary>
	public List<GameObject> m_itemquality = new List<GameObject>(2);
	public List<UISprite> m_itemicon = new List<UISprite>(2);
	public List<UISprite> m_itemflag = new List<UISprite>(2);
	public List<UILabel> m_itemnum = new List<UILabel>(2);
	public UISprite btn_receive;
	public int m_guid;
	private CElementStruct m_data;
	/// <summary>
	/// Receives the row's guid when a listener is set and the row is clicked while wired to
	/// Receive.
	/// </summary>
	public delegate void dele(uint id);
	public dele m_delegate;

	/// <summary>
	/// Values start at 1, so a default value of 0 matches no case in SetUIData's switch and leaves
	/// the click handler unchanged.
	/// </summary>
	public enum EReceive
	{
		EReceived = 1, 
		EUnReceived,
		ENoReceive,
	}

	public class CMissRewardStruct
	{
		public uint m_itemtype;
		public uint m_itemid;
		public uint m_itemnum;
		public uint m_itemquality;
		public string m_icon;
		public UIBagItem.EItemFalgType m_flag;
		public CMissRewardStruct(uint _itemtype, uint _itemid, uint _itemnum, uint _itemquality, string _icon, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
		{
			m_itemtype = _itemtype;
			m_itemid = _itemid;
			m_itemnum = _itemnum;
			m_itemquality = _itemquality;
			m_icon = _icon;
			m_flag = _flag;
		}
	}

	public class CElementStruct
	{
		public string m_Title = string.Empty;
		public string m_Achievedemand = string.Empty;
		public string m_Schedule = string.Empty;
		public int m_guid;
		public EReceive m_received;
		public bool m_bSucceed;
		/// <summary>
		/// Currency amounts keyed by "EXP", "GOLD" or "GEM". SetUIData removes every key it shows,
		/// so a second call with the same table finds none of them.
		/// </summary>
		public Hashtable m_rewards;
		public List<CMissRewardStruct> m_RewardList;

		public CElementStruct(int gid, string _Title, string _Achievedemand, string _Schedule, Hashtable _rewards, EReceive _received, bool _bSucceed, List<CMissRewardStruct> _RewardList)
		{
			m_Title = _Title;
			m_Achievedemand = _Achievedemand;
			m_Schedule = _Schedule;
			m_guid = gid;
			m_received = _received;
			m_bSucceed = _bSucceed;
			m_rewards = _rewards;
			m_RewardList = _RewardList;
		}

	}

	public void SetUIData(CElementStruct data)
	{
		Text_Title.text = data.m_Title;
		Text_Achievedemand.text = data.m_Achievedemand;
		Text_Schedule.text = data.m_Schedule;
		for (int i = 0; i < t_reward.Count; i++) {
			t_reward[i].text = string.Empty;
			NGUITools.SetActive(itemicon[i].gameObject, false);
			NGUITools.SetActive(goldicon[i].gameObject, false);
		}
		// Only the quality frames and count labels are reset here. The icon and flag sprites keep
		// their last values until an entry at the same index overwrites them.
		for (int m = 0; m < m_itemnum.Count; m++) {
			NGUITools.SetActive(m_itemquality[m].gameObject, false);
			m_itemnum[m].text = string.Empty;
		}
		if(data.m_RewardList != null)
		{
			// Entry m maps straight to slot m, so the list must be no longer than the slot lists.
			// An m_flag outside the three cases leaves its slot as the reset above left it.
			for(int m = 0; m < data.m_RewardList.Count; m++)
			{
				switch (data.m_RewardList[m].m_flag)
				{
					case UIBagItem.EItemFalgType.Normal:
						m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
						m_itemicon[m].spriteName = data.m_RewardList[m].m_icon;					
						m_itemnum[m].text = "x" + data.m_RewardList[m].m_itemnum;
						m_itemquality[m].gameObject.SetActive(true);
						// Quality is appended after a literal 0: m_itemquality 3 gives
						// "uibox_itemquality03". An m_itemnum of 5 makes the count label read
						// "x5".
						m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_RewardList[m].m_itemquality;
						m_itemflag[m].gameObject.SetActive(false);
						break;
					// Stone rewards take the icon from the monster atlas with an "icon_" prefix
					// and show the "piece3" flag.
					case UIBagItem.EItemFalgType.Stone:
						m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
						m_itemicon[m].spriteName = "icon_" + data.m_RewardList[m].m_icon;					
						m_itemnum[m].text = "x" + data.m_RewardList[m].m_itemnum;
						m_itemquality[m].gameObject.SetActive(true);
						m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_RewardList[m].m_itemquality;
						m_itemflag[m].gameObject.SetActive(true);
						m_itemflag[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
						m_itemflag[m].spriteName = "piece3";
						break;
					case UIBagItem.EItemFalgType.Fragment:
						m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
						m_itemicon[m].spriteName = data.m_RewardList[m].m_icon;
						m_itemnum[m].text = "x" + data.m_RewardList[m].m_itemnum;
						m_itemquality[m].gameObject.SetActive(true);
						m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_RewardList[m].m_itemquality;
						m_itemflag[m].gameObject.SetActive(true);
						m_itemflag[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
						m_itemflag[m].spriteName = "piece";
						break;

				}
			}
		}

		if(data.m_rewards != null)
		{
			// Each of the three slots takes the first key still present, in the order EXP, GOLD,
			// GEM, and removes it so the next slot moves on. For example, {GOLD:100, GEM:5} puts
			// 100 in slot 0 with the gold icon and 5 in slot 1 with the gem sprite, and slot 2
			// stays empty.
			for(int i = 0; i < 3; i++)
			{
				if(data.m_rewards.ContainsKey("EXP"))
				{
					t_reward[i].text = data.m_rewards["EXP"].ToString();
					data.m_rewards.Remove("EXP");
					NGUITools.SetActive(itemicon[i].gameObject, true);
					itemicon[i].spriteName = "exp";
				}
				else if(data.m_rewards.ContainsKey("GOLD"))
				{
					t_reward[i].text = data.m_rewards["GOLD"].ToString();
					data.m_rewards.Remove("GOLD");
					NGUITools.SetActive(goldicon[i].gameObject, true);
					goldicon[i].spriteName = "ui_golds";
				}
				else if(data.m_rewards.ContainsKey("GEM"))
				{
					t_reward[i].text = data.m_rewards["GEM"].ToString();
					data.m_rewards.Remove("GEM");
					NGUITools.SetActive(goldicon[i].gameObject, true);
					// Only GEM switches goldicon[i] to the UIButton atlas. GOLD keeps whatever
					// atlas the sprite currently has.
					goldicon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
					goldicon[i].spriteName = "ui_gem";
				}
			}
		}

		// EReceived wires Receive as the click handler and ENoReceive removes it. EUnReceived
		// leaves whatever handler the row already had.
		switch (data.m_received)
		{
		case EReceive.EReceived:
			 transform.GetComponent<UIEventListener>().onClick =  Receive;
			break;
		case EReceive.ENoReceive:
			transform.GetComponent<UIEventListener>().onClick =  null;
			break;
		}

		m_data = data;
	}

	public CElementStruct GetData()
	{
		return m_data;
	}


	/// <summary>
	/// Uses the data stored by the last SetUIData. The data is marked received before the listener
	/// check, so the mark stays even with no listener. Only when a listener is set is the guid
	/// passed on and the row hidden.
	/// </summary>
	private void Receive(GameObject obj)
	{
		m_data.m_received = EReceive.EReceived;
		if (m_delegate == null)
		{
			return;
		}
		m_delegate((uint)m_data.m_guid);
		NGUITools.SetActive(this.gameObject, false);
	}
}
