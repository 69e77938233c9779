/*
 * Main activity panel: holds references to its labels, pages and sub-grids and routes data into
 * them. Each list setter passes its list straight to the matching grid, which rebuilds its rows.
 * The sign-in setter returns the items that its grid creates. Init must be called with a table
 * whose "Close" entry is an EventDelegate.Callback, and it also hooks the two plan buy buttons to
 * handlers that invoke the assigned buy callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIActivityComponent : MonoBehaviour
{
	//界面关闭按钮
	public UIButton btn_Close;

	//体力领取button
	public GameObject btn_powerreceive;
	public UILabel text_powertime;

	//活动标题
	public UILabel m_ActivityTitle;

	//活动要求
	public UILabel m_ActivityDemand;

	//V I P 要求
	public UILabel m_VIPDemand;

	//体力 要求
	public UILabel m_PowerDemand;

	//两个页签
	public GameObject PanelOne;
	public GameObject PanelTwo;

	//体力按钮文字
	public UILabel text_powerreceive;

	//自定义Grid
	public UIActivityGrid m_grid;

	//进度型
	public UIActivityProjectGrid m_progrid;

	//至尊成长礼包
	public UIAcitivityBestPlanGrid m_bestPlanGrid;

	//贵族成长礼包
	public UIActivityGoodPlanGrid m_goodPlanGrid;

	//签到奖品
	public UIActivitySineGrid m_activitySineGrid;

	//右侧三大界面
	public GameObject m_rightPageOne;
	public GameObject m_rightPageTwo;
	public GameObject m_rightPageThree;

	//签到右侧文字
	public UILabel m_signLabel;

	//至尊购买计划
	public UILabel m_bestCostMoneyLabel;
	public UILabel m_bestgetMoneyLabel;
	public UILabel m_bestLvLimitLabel;
	public UILabel m_bestPlayCostMoneyLabel;
	public UIButton m_bestPlayBuyButton;
	public GameObject m_bestPlayHasBuySprite;

	//贵族购买计划
	public UILabel m_goodCostMoneyLabel;
	public UILabel m_goodgetMoneyLabel;
	public UILabel m_goodLvLimitLabel;
	public UILabel m_goodPlayCostMoneyLabel;
	public UIButton m_goodPlayBuyButton;
	public GameObject m_goodPlayHasBuySprite;

	//图片部分
	public GameObject m_picTransform;

	//贵族计划的购买回调
	public delegate void BuyGoodPlanDelegate();
	/// <summary>
	/// Invoked from GoodPlanBuyButtonHandler, so it must be set before the good-plan buy button can
	/// be clicked.
	/// </summary>
	public BuyGoodPlanDelegate m_buyGoodPlanDelegate;

	//至尊计划的购买回调
	public delegate void BuyBestPlanDelegate();
	/// <summary>
	/// Invoked from BestPlanBuyButtonHandler, so it must be set before the best-plan buy button can
	/// be clicked.
	/// </summary>
	public BuyBestPlanDelegate m_buyBestPlanDelegate;


	//界面委托集合
	public delegate void ActivityDelegate();
	private ActivityDelegate m_pCallBack;
	
	public void Init(System.Collections.Hashtable callbackDic)
	{
	    //关闭委托
		EventDelegate.Add (btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);
		// These use += on the listener, so each further Init call adds another subscription and
		// one click then runs the handler once per call.
		UIEventListener.Get(m_bestPlayBuyButton.gameObject).onClick += BestPlanBuyButtonHandler;
		UIEventListener.Get(m_goodPlayBuyButton.gameObject).onClick += GoodPlanBuyButtonHandler;
	}

	//设置显隐
	public void SetVisible(GameObject go,bool _b)
	{
		// Goes through NGUITools rather than calling SetActive directly.
		NGUITools.SetActive(go,_b);
	}

	//刷新Grid
	public void setGridList(List<UIActivityItem.CElementStruct> list)
	{
		m_grid.AddGridItem(list);
	}

	//刷新进度型Grid
	public void setProGridList(List<UIActivityProject.CElementStruct> list)
	{
		// Progress-style activities use a separate grid and element type from the plain activity
		// list.
		m_progrid.AddGridItem(list);
	}

	//刷新至尊成长礼包界面
	public void SetBestPlanAwardGridList(List<UIActivityAwardGroup.PlayerGrowUpModel> list)
	{
		m_bestPlanGrid.AddGridItem(list);
	}

	//刷新贵族成长礼包界面
	public void SetGoodPlanAwardGridList(List<UIActivityAwardGroup.PlayerGrowUpModel> list)
	{
		m_goodPlanGrid.AddGridItem(list);
	}

	//刷新签到界面
	public List<UIActivitySineItem> SetSignMessageGridList(int totalNum)
	{
		// Passes back the items the sign-in grid built so the caller can fill each one in.
		return m_activitySineGrid.AddGridItem(totalNum);
	}

	//购买至尊 回调
	public void BestPlanBuyButtonHandler(GameObject go)
	{
		m_buyBestPlanDelegate();
	}

	//购买贵族 回调
	public void GoodPlanBuyButtonHandler(GameObject go)
	{
		m_buyGoodPlanDelegate();
	}
}
