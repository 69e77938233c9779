/*
 * Drives a scrolling exchange-shop panel with two items per row, whose currency icon, countdown
 * and item states depend on the shop type. OnShow must run first. It unpacks a positional argument
 * array into callbacks, captions, the shop type, the three balances and, for CANYOUSHOP, the event
 * window, then hooks OnItemChange into the scroll view. SetItemList stores the items and fills
 * every visible row, and the scroll view refills rows through OnItemChange; both paths go through
 * SetSellItem, which maps a row name and column to a list index. SetMoney only stores balances and
 * updates the label, so cost colors change on the next fill.
 */
using static CustomData_ZX;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIExchangeShopComponent : UIMaster
{
	/// <summary>
	/// Cells per scroll row. A row named "3" holds items 6 and 7, and its two cell children are
	/// named "0" and "1".
	/// </summary>
	private const int __MAXLINE = 2;
	private const string _ARENA_COIN = "ui_arena1";
	private const string _NEWARENA_COIN = "ui_conquer";
	private const string _GUILD_COIN = "ui_alliance";
	private const string _TBC_COIN = "ui_insignia";
	private const string _GEM_COIN = "ui_gem";
	private const string _GOLD_COIN = "ui_gold";
	private const string _ZHB_COIN = "ui_zhb";
	private const string _ZG_COIN = "ui_zhangong";
	private const string _HYB_COIN = "activepoint";
	private const string _PEAKARENA_COIN = "ui_honor";
	/// <summary>
	/// Scratch balance for the cell being filled, chosen by the item's cost type.
	/// </summary>
	private ulong _tempMoney;

	/// <summary>
	/// Set by SetItemList. While it is null, OnItemChange leaves rows untouched.
	/// </summary>
	private List<SellItemData> m_sellList;

	private EExchangeShopType m_type;

	/// <summary>
	/// Balances set by SetMoney: cost type 0 is compared against m_curMoney, 1 against m_curGold
	/// and 2 against m_curDiamond.
	/// </summary>
	private ulong m_curMoney;

	private ulong m_curGold;

	private ulong m_curDiamond;

	/// <summary>
	/// For CANYOUSHOP this is a local clock: it starts from the time passed to OnShow and advances
	/// by frame time in OnUpdate.
	/// </summary>
	private DateTime m_startTime;

	private DateTime m_eventCloseTime;

	private UIEventListener.VoidDelegate m_clickBuy;

	/// <summary>
	/// Assigned from outside the class and attached to every cell's icon in SetSellItem.
	/// </summary>
	public UIEventListener.VoidDelegate m_clickIcon;

	public UIButton m_OpenEquipInfo;

	public UIIconComponent m_TipsIcon;

	public UILabel m_HaveCount;

	private string m_strExChange;

	public UIGrid m_grid;

	public UIExchangeShopBuyTipsComponent m_tips;

	public UIEventListener[] m_FilterButn;

	public GameObject m_CostShowpos;

	public UIButton btnClose;

	public LoopScrollView_ZX m_scroll;

	public UILabel m_titleLabel;

	public UISprite m_moneyPic;

	public UILabel labMyMoney;

	public UILabel m_timer;

	public GameObject m_money;

	public UILabel m_limitHeroTimeTip;

	/// <summary>
	/// Read once when the object is constructed, then split by commas in OnAwake into color, which
	/// SetSellItem indexes by an item's buy condition.
	/// </summary>
	private string zhongwenzi = LogicHelper.GetUIStringById("LIMIT_COLOR");

	private string[] color;

	protected override void OnAwake()
	{
		// Replaces any inspector value with the component on the child named "UIArenaRewardTip".
		m_tips = base.transform.Find("UIArenaRewardTip").GetComponent<UIExchangeShopBuyTipsComponent>();
		color = zhongwenzi.Split(',');
	}

	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	/// <summary>
	/// _args layout: 0 close callback, 1 tips buy callback, 2 captions list, 3 cell buy handler, 4
	/// shop type as int, 5 shop currency, 6 start DateTime, 7 close seconds, 8 gold, 9 diamond.
	/// Slots 6 and 7 are read only for CANYOUSHOP. Slots 5, 8 and 9 must hold boxed ulong values,
	/// or unboxing throws InvalidCastException.
	/// </summary>
	protected override void OnShow(params object[] _args)
	{
		SetActive(true);
		SetMoney((ulong)_args[5], (ulong)_args[8], (ulong)_args[9]);
		// Captions: 0 is the title, 1 is the exchange-button text reused on every cell, and 2–4
		// fill the tips labels. At least five entries are needed.
		List<string> list = (List<string>)_args[2];
		m_titleLabel.text = list[0];
		m_strExChange = list[1];
		m_tips.labBtnBuyTxt.text = list[1];
		m_tips.labBuyTxt.text = list[2];
		m_tips.labSumTxt.text = list[3];
		m_tips.labMax.text = list[4];
		EventDelegate.Add(btnClose.onClick, (EventDelegate.Callback)_args[0]);
		EventDelegate.Add(m_tips.btnBuy.onClick, (EventDelegate.Callback)_args[1]);
		m_clickBuy = (UIEventListener.VoidDelegate)_args[3];
		m_type = (EExchangeShopType)(int)_args[4];
		// For CANYOUSHOP, whose items are paid in gold or diamond, the countdown label replaces
		// the balance block.
		NGUITools.SetActive(m_timer.gameObject, m_type == EExchangeShopType.CANYOUSHOP);
		NGUITools.SetActive(m_money, m_type != EExchangeShopType.CANYOUSHOP);
		if (m_type == EExchangeShopType.CANYOUSHOP)
		{
			// Moving the clock back one second makes the first countdown shown one second longer
			// than the exact difference.
			m_startTime = ((DateTime)_args[6]).AddSeconds(-1.0);
			// The close time is args[7] seconds after the Unix epoch plus 120 minutes. For
			// example, 3600 gives epoch + 1 h + 2 h = epoch + 3 h.
			m_eventCloseTime = new DateTime(1970, 1, 1).AddSeconds((uint)_args[7]).AddMinutes(120.0);
		}
		// Sets the header and tips currency icons. CANYOUSHOP keeps whatever sprite was there,
		// because its balance block is hidden and its cells choose their own icons.
		switch (m_type)
		{
		case EExchangeShopType.ARENA:
			m_moneyPic.spriteName = "ui_arena1";
			m_tips.m_moneyPic.spriteName = "ui_arena1";
			break;
		case EExchangeShopType.NewArena:
			m_moneyPic.spriteName = "ui_conquer";
			m_tips.m_moneyPic.spriteName = "ui_conquer";
			break;
		case EExchangeShopType.GUILD:
			m_moneyPic.spriteName = "ui_alliance";
			m_tips.m_moneyPic.spriteName = "ui_alliance";
			break;
		case EExchangeShopType.TBC:
			m_moneyPic.spriteName = "ui_insignia";
			m_tips.m_moneyPic.spriteName = "ui_insignia";
			break;
		case EExchangeShopType.CANYOUSHOP:
			break;
		case EExchangeShopType.LIMIT_TIME_HERO_SHOP:
			m_moneyPic.spriteName = "ui_zhb";
			m_tips.m_moneyPic.spriteName = "ui_zhb";
			break;
		case EExchangeShopType.WORLD_BOSS_SHOP:
			m_moneyPic.spriteName = "ui_zhangong";
			m_tips.m_moneyPic.spriteName = "ui_zhangong";
			break;
		case EExchangeShopType.ACTIVESHOP:
			m_moneyPic.spriteName = "activepoint";
			m_tips.m_moneyPic.spriteName = "activepoint";
			break;
		case EExchangeShopType.PEAKARENASHOP:
			m_moneyPic.spriteName = "ui_honor";
			m_tips.m_moneyPic.spriteName = "ui_honor";
			break;
		}
		// Registers OnItemChange so that the scroll view refills a row GameObject through the same
		// path SetItemList uses.
		m_scroll.Init(false);
		m_scroll.SetDelegate(OnItemChange, null);
	}

	protected override void OnReShow()
	{
	}

	protected override void OnUpdate()
	{
		if (m_type == EExchangeShopType.CANYOUSHOP)
		{
			// Advances the local clock by frame time, so the countdown needs no further server
			// time.
			m_startTime = m_startTime.AddSeconds(Time.deltaTime);
			TimeSpan timeSpan = m_eventCloseTime - m_startTime;
			// Once the close time has passed, the label keeps its last text. For example, 1 h 5
			// min 9 s remaining shows "01:05:09".
			if (timeSpan >= TimeSpan.Zero)
			{
				m_timer.text = timeSpan.Hours.ToString("00") + ":" + timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00");
			}
		}
	}

	protected override void OnBeginDestroy()
	{
		// Clearing the list turns any later OnItemChange call into a no-op.
		m_sellList = null;
	}

	/// <summary>
	/// Calls the CloseCallback passed as the first argument, with false.
	/// </summary>
	protected override void OnClose(params object[] _args)
	{
		((CloseCallback)_args[0])(false);
	}

	public void OnItemChange(GameObject go)
	{
		if (m_sellList != null)
		{
			// Row GameObjects must be named by their row index, or int.Parse throws
			// FormatException.
			int line = int.Parse(go.name);
			for (int i = 0; i < __MAXLINE; i++)
			{
				SetSellItem(go.transform, line, i);
			}
		}
	}

	public void SetItemList(List<SellItemData> _sellList)
	{
		// Rows the scroll view has already created are filled now; rows it creates or recycles
		// later are filled through OnItemChange.
		m_sellList = _sellList;
		List<UIWidget> itemList = m_scroll.GetItemList();
		for (int i = 0; i < itemList.Count; i++)
		{
			for (int j = 0; j < __MAXLINE; j++)
			{
				SetSellItem(itemList[i].transform, int.Parse(itemList[i].name), j);
			}
		}
	}

	/// <summary>
	/// Fills one cell, or hides it when its index is past the end of the list. For example, with 5
	/// items, row 2 column 1 gives index 5 and is hidden. Every branch that shows an item resets
	/// the buy button, because cells are reused for different items.
	/// </summary>
	private void SetSellItem(Transform _tr, int _line, int _column)
	{
		int index = _line * __MAXLINE + _column;
		UIExchangeShopItemComponent component = _tr.Find(_column.ToString()).GetComponent<UIExchangeShopItemComponent>();
		// The icon's listener is added once per cell and then reused; its handler is reassigned on
		// every fill.
		if (component.m_EventListener == null)
		{
			component.m_EventListener = component.m_icon.gameObject.AddComponent<UIEventListener>();
		}
		component.m_EventListener.onClick = m_clickIcon;
		bool conditionMet = true;
		if (index < m_sellList.Count)
		{
			component.m_index = m_sellList[index].m_index;
			component.m_icon.SetIconData(m_sellList[index].m_icon, true);
			component.m_name.text = m_sellList[index].m_name;
			// Shop types 2, 4, 5, 7, 8 and 9 share one pattern. When the condition holds, limit
			// type 1 clears the limit text, 2 shows the per-day count and any other value shows
			// the one-time count. Otherwise the button is disabled and the requirement text is
			// shown. Other shop types leave the limit text as it was.
			if (m_sellList[index].m_shoptype == 2)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					// The buy condition selects an entry from color. Both 0 and 1 map to color[0],
					// and 3 maps to color[2].
					if (m_sellList[index].m_buycondition == 0)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_TBC_CONDITION"), color[m_sellList[index].m_buycondition]);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_TBC_CONDITION"), color[m_sellList[index].m_buycondition - 1]);
					}
				}
			}
			else if (m_sellList[index].m_shoptype == 4)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_ARENA_CONDITION"), m_sellList[index].m_buycondition);
				}
			}
			else if (m_sellList[index].m_shoptype == 5)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_FACTION_CONDITION"), m_sellList[index].m_buycondition);
				}
			}
			else if (m_sellList[index].m_shoptype == 7)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_WORLDBOSS_CONDITION"), m_sellList[index].m_buycondition);
				}
			}
			else if (m_sellList[index].m_shoptype == 8)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					// "%d" in the VIP text is replaced with the required level before
					// string.Format runs, so the text can use either placeholder.
					component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_VIP_CONDITION").Replace("%d", m_sellList[index].m_buycondition.ToString()), m_sellList[index].m_buycondition);
				}
			}
			else if (m_sellList[index].m_shoptype == 9)
			{
				if (m_sellList[index].m_condition)
				{
					if (m_sellList[index].m_limittype == 1)
					{
						component.m_limitbuy.text = string.Empty;
					}
					else if (m_sellList[index].m_limittype == 2)
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_DAYTIME"), m_sellList[index].m_limitnum);
					}
					else
					{
						component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_BUY_ONETIME"), m_sellList[index].m_limitnum);
					}
				}
				else
				{
					conditionMet = false;
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
					component.m_limitbuy.text = string.Format(LogicHelper.GetUIStringById("LIMIT_ARENA_CONDITION"), m_sellList[index].m_buycondition);
				}
			}
			// Items whose condition failed are already disabled. The rest are disabled only when a
			// daily or one-time limit (types 2 and 3) has no buys left, for example limitnum 0
			// with limittype 3.
			if (conditionMet)
			{
				if (m_sellList[index].m_limitnum == 0 && m_sellList[index].m_limittype == 2)
				{
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
				}
				else if (m_sellList[index].m_limitnum == 0 && m_sellList[index].m_limittype == 3)
				{
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn2_disabled";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = false;
				}
				else
				{
					component.m_btnBuy.GetComponent<UISprite>().spriteName = "uibtn3_normal";
					component.m_btnBuy.GetComponent<BoxCollider>().enabled = true;
				}
			}
			_tempMoney = 0uL;
			// A cost type other than 0–2 leaves the balance at zero, so any positive cost shows
			// red.
			if (m_sellList[index].m_costType == 0)
			{
				_tempMoney = m_curMoney;
			}
			else if (m_sellList[index].m_costType == 1)
			{
				_tempMoney = m_curGold;
			}
			else if (m_sellList[index].m_costType == 2)
			{
				_tempMoney = m_curDiamond;
			}
			// NGUI color tags show the cost green when affordable and red otherwise. For example,
			// a cost of 500 against 300 gold gives "[FF0000]500[-]".
			if (_tempMoney >= m_sellList[index].m_cost)
			{
				component.m_cost.text = "[20E329]" + m_sellList[index].m_cost + "[-]";
			}
			else
			{
				component.m_cost.text = "[FF0000]" + m_sellList[index].m_cost + "[-]";
			}
			// With no buy handler, the button keeps its previous listener and caption. The button
			// must already carry a UIEventListener.
			if (m_clickBuy != null)
			{
				component.m_btnBuy.GetComponent<UIEventListener>().onClick = m_clickBuy;
				component.m_btnText.text = m_strExChange;
			}
			switch (m_type)
			{
			case EExchangeShopType.ARENA:
				component.m_moneyPic.spriteName = "ui_arena1";
				break;
			case EExchangeShopType.PEAKARENASHOP:
				component.m_moneyPic.spriteName = "ui_honor";
				break;
			case EExchangeShopType.NewArena:
				component.m_moneyPic.spriteName = "ui_conquer";
				break;
			case EExchangeShopType.GUILD:
				component.m_moneyPic.spriteName = "ui_alliance";
				break;
			case EExchangeShopType.TBC:
				component.m_moneyPic.spriteName = "ui_insignia";
				break;
			// In this shop the icon follows each item's cost type, and type 0 keeps the previous
			// sprite. Only this shop type toggles the sold-out marker, driven by m_enable.
			case EExchangeShopType.CANYOUSHOP:
				switch (m_sellList[index].m_costType)
				{
				case 1:
					component.m_moneyPic.spriteName = "ui_gold";
					break;
				case 2:
					component.m_moneyPic.spriteName = "ui_gem";
					break;
				}
				NGUITools.SetActive(component.m_soldOut, !m_sellList[index].m_enable);
				break;
			case EExchangeShopType.LIMIT_TIME_HERO_SHOP:
				component.m_moneyPic.spriteName = "ui_zhb";
				break;
			case EExchangeShopType.WORLD_BOSS_SHOP:
				component.m_moneyPic.spriteName = "ui_zhangong";
				break;
			case EExchangeShopType.ACTIVESHOP:
				component.m_moneyPic.spriteName = "activepoint";
				break;
			}
		}
		NGUITools.SetActive(component.gameObject, (index < m_sellList.Count) ? true : false);
	}

	/// <summary>
	/// The purchase quantity comes from the tips panel.
	/// </summary>
	public uint GetBuyNum()
	{
		return m_tips.GetBuyNum();
	}

	/// <summary>
	/// Cells already shown keep their cost colors until SetItemList runs again.
	/// </summary>
	public void SetMoney(ulong _moneyValue, ulong _gold, ulong _diamond)
	{
		m_curMoney = _moneyValue;
		m_curGold = _gold;
		m_curDiamond = _diamond;
		labMyMoney.text = m_curMoney.ToString();
	}

	public bool CanBuy()
	{
		return m_tips.CanBuy;
	}

	public void ShowLimitTimeHeroTip()
	{
		NGUITools.SetActive(m_limitHeroTimeTip.gameObject, true);
		m_limitHeroTimeTip.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_SHOPTIP");
	}
}
