/*
 * Fills one mission row from a CElementStruct: the name and requirement labels, item rewards from
 * m_list in fixed slots, and up to two currency rewards taken from the m_RewardList Hashtable.
 * SetData clears the reward slots, fills them, sets up the go-to button by estate and stores the
 * data that GetData returns and MoveTo reads. Clicking the button reports the row's guid through
 * m_delegateMoveTo. The nested CElementStruct and CRewardStruct here are separate types from those
 * in Item, and they hold reward counts and quality as strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMissItem : MonoBehaviour {
	/// <summary>
	/// Invoked by MoveTo with the row's guid. MoveTo calls it without a null check, so it must be
	/// assigned before the button can be clicked.
	/// </summary>
	public delegate void delegateMoveTo(uint id);
	public delegateMoveTo m_delegateMoveTo;
	public UILabel text_missname;
	public UILabel text_missdemand;
	public UILabel text_moveto;
	public UISprite btn_moveto;
	public UISprite btn_receive;
	private CElementStruct m_data;
	/// <summary>
	/// Parallel lists for currency slots: slot i uses t_reward[i] with itemicon[i] for EXP or
	/// goldicon[i] for the other currencies. SetData fills only slots 0 and 1.
	/// </summary>
	public List<UILabel> t_reward = new List<UILabel> (3);
	public List<UISprite> goldicon = new List<UISprite>(3);
	public List<UISprite> itemicon = new List<UISprite>(3);
	/// <summary>
	/// Parallel lists for item reward slots: entry m of m_list uses index m in each list.
	/// </summary>
	public List<GameObject> m_itemquality = new List<GameObject>(2);
	public List<UISprite> m_itemicon = new List<UISprite>(2);
	public List<UISprite> m_itemflag = new List<UISprite>(2);
	public List<UILabel> m_itemnum = new List<UILabel>(2);

	/// <summary>
	/// Values start at 1. EMoveTo and ESuccessed show the go-to button, while EFinished and 0 leave
	/// it as it was.
	/// </summary>
	public enum EState
	{
		EMoveTo = 1,
		ESuccessed,
		EFinished
	}
	public class CRewardStruct
	{
		public uint m_id;
		public string m_quality;
		public string m_icon;
		public string m_num;
		public UIBagItem.EItemFalgType m_flag;
		/// <summary>
		/// m_quality and m_num are strings that are appended as text to a sprite name and a label.
		/// </summary>
		public CRewardStruct(uint _id, string _quality, string _icon, string _num, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
		{
			m_id = _id;
			m_quality = _quality;
			m_icon = _icon;
			m_num = _num;
			m_flag = _flag;
		}
			
	}
	
	public class CElementStruct
	{
		public string m_missname = string.Empty;
		public string m_missdemand = string.Empty;
		public EState estate;
		public int guid;
		/// <summary>
		/// Currency amounts keyed by "EXP", "GOLD", "RONGYU" or "DIAMOND". SetData removes each key
		/// it displays.
		/// </summary>
		public Hashtable m_RewardList;
		public List<CRewardStruct> m_list;
		public CElementStruct(int gid, string _missname, string _missdemand, EState _estate, Hashtable _RewardList, List<CRewardStruct> _list)
		{
			m_missname = _missname;
			m_missdemand = _missdemand;
			estate = _estate;
			guid = gid;
			m_RewardList = _RewardList;
			m_list = _list;
		}
		
	}
	
	public void SetData(CElementStruct data)
	{
		text_missname.text = data.m_missname;
		text_missdemand.text = data.m_missdemand;
		for (int i = 0; i < t_reward.Count; i++) {
			t_reward[i].text = string.Empty;
			NGUITools.SetActive(itemicon[i].gameObject, false);
			NGUITools.SetActive(goldicon[i].gameObject, false);
		}
		// Flag and icon sprites are not reset; they change only when an entry at their index is
		// drawn.
		for (int m = 0; m < m_itemnum.Count; m++) {
			NGUITools.SetActive(m_itemquality[m].gameObject, false);
			m_itemnum[m].text = string.Empty;
		}
		if(data.m_list != null)
		{
			// Entry m fills slot m, so m_list must be no longer than the slot lists.
			for(int m = 0; m < data.m_list.Count; m++)
			{
				switch (data.m_list[m].m_flag)
				{
				case UIBagItem.EItemFalgType.Normal:
					m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
					m_itemicon[m].spriteName = data.m_list[m].m_icon;					
					m_itemnum[m].text = "x" + data.m_list[m].m_num;
					m_itemquality[m].gameObject.SetActive(true);
					// A quality string of "2" gives the sprite name "uibox_itemquality02".
					m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_list[m].m_quality;
					m_itemflag[m].gameObject.SetActive(false);
					break;
				case UIBagItem.EItemFalgType.Stone:
					m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
					m_itemicon[m].spriteName = "icon_" + data.m_list[m].m_icon;					
					m_itemnum[m].text = "x" + data.m_list[m].m_num;
					m_itemquality[m].gameObject.SetActive(true);
					m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_list[m].m_quality;
					m_itemflag[m].gameObject.SetActive(true);
					m_itemflag[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
					m_itemflag[m].spriteName = "piece3";
					break;
				case UIBagItem.EItemFalgType.Fragment:
					m_itemicon[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
					m_itemicon[m].spriteName = data.m_list[m].m_icon;
					m_itemnum[m].text = "x" + data.m_list[m].m_num;
					m_itemquality[m].gameObject.SetActive(true);
					m_itemquality[m].GetComponent<UISprite>().spriteName ="uibox_itemquality0"+ data.m_list[m].m_quality;
					m_itemflag[m].gameObject.SetActive(true);
					m_itemflag[m].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
					m_itemflag[m].spriteName = "piece";
					break;
					
				}
			}
		}
		if(data.m_RewardList != null)
		{
			// Only two slots are filled. Each takes the first key left, in the order EXP, GOLD,
			// RONGYU, DIAMOND, and removes it. For example, {EXP:50, GOLD:100, DIAMOND:10} shows
			// 50 and 100, and DIAMOND stays in the table unshown.
			for(int i = 0; i < 2; i++)
			{
				if(data.m_RewardList.ContainsKey("EXP"))
				{
					t_reward[i].text = data.m_RewardList["EXP"].ToString();
					data.m_RewardList.Remove("EXP");
					// EXP only activates itemicon[i]; its sprite name stays as it is set on the
					// object.
					NGUITools.SetActive(itemicon[i].gameObject, true);
				}
				else if(data.m_RewardList.ContainsKey("GOLD"))
				{
					t_reward[i].text = data.m_RewardList["GOLD"].ToString();
					data.m_RewardList.Remove("GOLD");
					NGUITools.SetActive(goldicon[i].gameObject, true);
					goldicon[i].spriteName = "ui_golds";
				}
				else if(data.m_RewardList.ContainsKey("RONGYU"))
				{
					t_reward[i].text = data.m_RewardList["RONGYU"].ToString();
					data.m_RewardList.Remove("RONGYU");
					NGUITools.SetActive(goldicon[i].gameObject, true);
					goldicon[i].spriteName = "ui_honor";
				}
				else if(data.m_RewardList.ContainsKey("DIAMOND"))
				{
					t_reward[i].text = data.m_RewardList["DIAMOND"].ToString();
					data.m_RewardList.Remove("DIAMOND");
					NGUITools.SetActive(goldicon[i].gameObject, true);
					goldicon[i].spriteName = "ui_gem";
				}
			}
		}
		
		// EMoveTo wires MoveTo, shows the button and sets its label to the UI string for
		// "LIMIT_GOTO". ESuccessed wires and shows the button but keeps the current label text.
		// EFinished leaves the button untouched.
		switch (data.estate)
		{
		case EState.EMoveTo:
			btn_moveto.transform.GetComponent<UIEventListener>().onClick = MoveTo;
			btn_moveto.gameObject.SetActive(true);
			text_moveto.text = LogicHelper.GetUIStringById("LIMIT_GOTO");
			break;
		case EState.ESuccessed:
			btn_moveto.transform.GetComponent<UIEventListener>().onClick = MoveTo;
			btn_moveto.gameObject.SetActive(true);
			break;
		}
		m_data = data;
	}
	
	public CElementStruct GetData()
	{
		return m_data;
	}
	
	
	/// <summary>
	/// Passes the guid of the data from the latest SetData, converted to uint.
	/// </summary>
	private void MoveTo(GameObject obj)
	{
		m_delegateMoveTo((uint)m_data.guid);
	}
}
