/*
 * Shows one growth-plan award row: the level required, the reward amount, and which of the claim,
 * not-yet and claimed buttons is visible for the row's stage. It also defines the per-row data
 * model, a whole-plan model that groups those rows, and the claim callback type. The owning grid
 * sets m_delegateGetAward and then calls UpdateAwardComponent. Start wires the claim button, so a
 * click passes the stored model back through that callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivityAwardGroup : MonoBehaviour {

	//领奖条件
	public UILabel m_needLvLabel;
	public UILabel m_moneyNumLabel;

	//领奖状态
	public GameObject m_canGetAwardButton;
	public GameObject m_noGetAwardButton;
	public GameObject m_hasGetAwardButton;

	//领奖阶段
	public enum PlayerGrowStage
	{
		CanNotGet = 0,
		CanGet = 1,
		HasGet = 3,
	}

	//点击可领取按钮 回调
	public delegate void delegateGetAward(PlayerGrowUpModel model);
	public delegateGetAward m_delegateGetAward;

	//玩家成长内部礼包数据结构
	public class PlayerGrowUpModel
	{
		public byte m_id;
		public byte m_limitLv;
		public uint m_canGetMoneyNum;
		public byte m_stage;

		public PlayerGrowUpModel(byte id,byte limitLv,uint money,byte stage)
		{
			m_id = id;
			m_limitLv = limitLv;
			m_canGetMoneyNum = money;
			m_stage = stage;
		}
	}

	//玩家成长 结构体  整个界面
	public class PlayerGrowInfoModel
	{
		public byte id;
		public string name;
		public string desc;
		public byte vipLimit;
		public uint cost;
		public byte buy;
		/// <summary>
		/// The constructor replaces this initial empty list with the list it is given.
		/// </summary>
		public List<PlayerGrowUpModel> growpInfoList = new List<PlayerGrowUpModel>();

		public PlayerGrowInfoModel(byte m_gid,string m_name,string m_desc,byte m_vipLimit,uint m_cost,byte m_buy,List<PlayerGrowUpModel> m_list)
		{
			id = m_gid;
			name = m_name;
			desc = m_desc;
			vipLimit = m_vipLimit;
			cost = m_cost;
			buy = m_buy;
			growpInfoList = m_list;
		}
	}

	// Use this for initialization
	void Start () {
		// Only the claim button is wired; the not-yet and claimed buttons have no click handler
		// here.
		UIEventListener.Get (m_canGetAwardButton.gameObject).onClick += GetAwardButtonHandler;

	}

	/// <summary>
	/// Null until UpdateAwardComponent runs; it holds the row's model for the click handler.
	/// </summary>
	private PlayerGrowUpModel nowModel;
	public void UpdateAwardComponent(PlayerGrowUpModel model)
	{
		nowModel = model;
		// For example, limit 30 and money 500 produce "Lv.30" and "x500".
		m_needLvLabel.text = "Lv."+model.m_limitLv.ToString();
		m_moneyNumLabel.text = "x"+model.m_canGetMoneyNum.ToString();

		// Stages as PlayerGrowStage: 1 (CanGet) shows the claim button, 3 (HasGet) shows claimed
		// and 0 (CanNotGet) shows not yet. Any other value leaves the buttons as they were.
		switch(model.m_stage)
		{
		case (byte)PlayerGrowStage.CanGet:
			m_canGetAwardButton.gameObject.SetActive(true);
			m_noGetAwardButton.gameObject.SetActive(false);
			m_hasGetAwardButton.gameObject.SetActive(false);
			break;
		case (byte)PlayerGrowStage.HasGet:
			m_canGetAwardButton.gameObject.SetActive(false);
			m_noGetAwardButton.gameObject.SetActive(false);
			m_hasGetAwardButton.gameObject.SetActive(true);
			break;
		case (byte)PlayerGrowStage.CanNotGet:
			m_canGetAwardButton.gameObject.SetActive(false);
			m_noGetAwardButton.gameObject.SetActive(true);
			m_hasGetAwardButton.gameObject.SetActive(false);
			break;
		}
	}

	public void GetAwardButtonHandler(GameObject go)
	{
		// Passes the model last given to UpdateAwardComponent, so the grid's callback knows which
		// row was clicked.
		m_delegateGetAward(nowModel);
	}

}
