/*
 * Main menu panel. Init wires its many buttons to callbacks that the caller supplies in a
 * hashtable keyed by name. A few buttons instead forward clicks to public delegate fields set by
 * the caller. OnAwake creates a 128×128 render texture so that a model parented under m_modelRoot
 * appears in a UITexture, and OnBeginDestroy destroys that texture. m_objEffect has its renderers
 * rebuilt every frame and whenever a model is added. A countdown label on the weekly-online button
 * switches its caption through OnWeekOnlineEnable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMainMenuComponent : UIMaster {
	#region 事件代理
	/// <summary>
	/// 触发检查数据，比如决定红点是否要亮
	/// </summary>
	public delegate void delegateFunc();
	/// <summary>
	/// Does nothing when no delegate is assigned.
	/// </summary>
	private void CheckDataChange()
	{
		if(m_delegate != null)
			m_delegate();
	}
	/// <summary>
	/// 等待，300ms后Check一遍data
	/// </summary>
	public delegate void delegateWaitFunc();
	/// <summary>
	/// Only forwards to m_waitDelegate if one is assigned; any delay belongs to that delegate.
	/// </summary>
	public void Wait()
	{
		if(m_waitDelegate != null)
			m_waitDelegate();
	}
	public delegateFunc m_delegate;
	public delegateWaitFunc m_waitDelegate;
	#endregion
	#region Mouse
	#region UI Reward Function
	public delegate void delegateRewardClick();
	public delegate void delegateRechargeClick();
	public delegate void delegateMultChargeClick();
	
	public delegateRewardClick m_rewardDelegate;
	
	public delegateRechargeClick m_rechargeDelegate;

	public delegateMultChargeClick m_multchargeDelegate;
	
	/// <summary>
	/// Called without a null check, so m_rewardDelegate must be assigned before the first click.
	/// The same holds for the two handlers below.
	/// </summary>
	private void RewardClick(GameObject obj) {
		m_rewardDelegate();
	}
	
	private void RechargeClick(GameObject obj) {
		m_rechargeDelegate();
	}

	private void MultChargeClick(GameObject obj) {
		m_multchargeDelegate();
	}

	/// <summary>
	/// Set as the countdown-done callback in OnAwake. True shows m_strCanGot under uiTxt[5] and
	/// false clears it; an empty uiTxt[5] slot makes this a no-op.
	/// </summary>
	private void OnWeekOnlineEnable(bool value) {
		if(uiTxt[5]==null)
			return;
		
		UILabel label = uiTxt[5].GetComponentInChildren<UILabel>();
		if(label != null)
		{
			label.text = value ? m_strCanGot : string.Empty;
		}
	}
	#endregion
	#endregion
	
	#region Star

	
	#region Top System Function
	
	public GameObject[] m_RedPoint;

	// Top System Button
	//		btn_bottom_1	Show Btn
	//		btn_bottom_2	Heroes Btn
	//		btn_bottom_3	Friends Btn
	//		btn_bottom_4	Mails Btn
    //      btn_bottom_5    Bag Btn
	//		btn_bottom_6	XunZhang
	//      btn_bottom_7    HerosQuanXiao              
	//      btn_bottom_8    Faction
	public UIButton[] bottomBtns;


	#endregion
	#region Right Function
	
	// Right Function ButtonList
	//		btn_right_1		MiLing Btn
	//		btn_right_2		Treasure Btn
	//		btn_right_3		Task Btn
	//		btn_right_4		PaiHangBang Btn
	public UIButton[] rightBtns;

	// Hide MiLing
	//		btn_hide_left_1		MiLing Btn
	//		btn_hide_left_2		Treasure Btn
	//		btn_hide_right_1	Heroes Btn
	public UIButton[] hideBtns;

	// btn_2_1 top_right_1		Diamond Num Btn
	// btn_2_2 top_right_2		Money Num Btn
	// btn_2_3 top_right_3		Power Num Btn
	// btn_2_4 top_left_4		Energy Num Btn

	// btn_2_8 top_left_1		User Photo Btn
	// btn_2_5 top_right_4 		VIP Btn
	// btn_2_15 middle_left_1	Gift Btn
	// btn_2_7 middle_right_1	Activity Btn
	// btn_2_10 middle_right_2	Tiro Btn
	// btn_2_13 middle_right_5	UnderGround Btn
	// btn_2_14 middle_right_6	Fight Btn
	// btn_2_16 middle_left_2	JingJi Btn
	// btn_2_17 middle_left_3	MeiRiBang Btn
	// btn_2_9 top_left_2		Auto Btn
	// btn_2_11 bottom_right	Chat Btn
	// btn_2_12 bottom_left		Config Btn
	public UIButton[] funcBtns;

	/// <summary>
	/// Entries 2 and 3 get the power press handler in Init.
	/// </summary>
	public UILabel[] moneyLab;

	/// <summary>
	/// Entry 4 takes strList[3] in Init; entry 5 holds the weekly-online caption.
	/// </summary>
	public UILabel[] uiTxt;

	public UISprite sptHead;

	// btn_2_8 top_left_1		User Photo sprite
	public UISprite sptAuto;

	// btn_2_5 top_right_4 		Show Flash sprite
	public UISprite sptShow;

	public UISprite sptTips;

	// btn_2_7 middle_right_1 	New Function sprite
	public GameObject sptNewFunc;

    public GameObject sptNewFuncMask;

	public UITextList_LJ messageList;

	public GameObject ReceiveTX;
	/// 多倍活动按钮上的文字
	public UILabel text_multcharge;

	/// <summary>
	/// 显示的右方菜单
	/// </summary>
	public GameObject m_rightShowing;

	/// <summary>
	/// 隐藏的右方菜单
	/// </summary>
	public UIGrid m_rightHide;
	/// <summary>
	/// 显示的下方菜单
	/// </summary>
	public GameObject m_bottomShowing;
	/// <summary>
	/// 隐藏的下方菜单
	/// </summary>
	public UIGrid m_bottomHide;

	/// <summary>
	/// 顶端功能按钮
	/// </summary>
	public GameObject[] m_topFunction;
	/// 中间功能按钮
	/// </summary>
	public GameObject[] m_center;
	/// 左边功能按钮
	/// </summary>
	public GameObject[] m_leftFunction;

	/// <summary>
	/// Its renderers are rebuilt every frame in OnUpdate and again after AddModel.
	/// </summary>
	public UIRenderQueue_v2 m_objEffect;
	
	public UIButton m_showTitaninvate;
	public float m_veriPostion;

	/// <summary>
	/// OnAwake replaces any inspector value with the label found under funcBtns[24].
	/// </summary>
	public AutoCountDownUILabel m_countDownLabel;
	
	#region  新机制，增加自动刷新类型
	
	public string m_strCanGot;
	
	#endregion
	
	#endregion
	
	#endregion
	#region Model Function
	
	public Camera m_modelCamera;

	public UITexture m_renderTexture;

	public GameObject m_modelRoot;


	/// <summary>
	/// Parents the object under m_modelRoot and resets its local scale to 1 and its local position
	/// to the origin; local rotation is kept. It then rebuilds the effect renderers so the new
	/// model is included.
	/// </summary>
	public void AddModel(GameObject _go)
	{
		Transform _t = _go.transform;
		_t.parent = m_modelRoot.transform;
		_t.localScale = Vector3.one;
		_t.localPosition = Vector3.zero;
		m_objEffect.ReSetRenders();
	}


	/// <summary>
	/// The camera draws into the new texture, and the UITexture displays that same texture.
	/// OnBeginDestroy destroys it through m_renderTexture.mainTexture.
	/// </summary>
	private void InitModelCamera()
	{
		RenderTexture mRT = new RenderTexture(128, 128, 1);
		m_modelCamera.targetTexture = mRT; 
		m_renderTexture.mainTexture = mRT;
	}
	#endregion
	#region base
	/// <summary>
	/// Every key read here must map to an EventDelegate.Callback, or its cast throws. funcBtns
	/// needs at least 28 entries, bottomBtns 8, rightBtns 4 and hideBtns 3. The hidden buttons
	/// reuse the MiLing, treasure and Hero callbacks of their visible counterparts.
	/// </summary>
	public void Init(Hashtable callbackDic, UIEventListener.BoolDelegate _powerPress, List<string> strList)
	{
		EventDelegate.Add(bottomBtns[0].onClick, (EventDelegate.Callback)callbackDic["Show"]);
		EventDelegate.Add(bottomBtns[1].onClick, (EventDelegate.Callback)callbackDic["Hero"]);
		EventDelegate.Add(bottomBtns[2].onClick, (EventDelegate.Callback)callbackDic["Friend"]);
		EventDelegate.Add(bottomBtns[3].onClick, (EventDelegate.Callback)callbackDic["Mail"]);
		EventDelegate.Add(bottomBtns[4].onClick, (EventDelegate.Callback)callbackDic["Bag"]);
		EventDelegate.Add(bottomBtns[5].onClick, (EventDelegate.Callback)callbackDic["Xunzhang"]);
		EventDelegate.Add(bottomBtns[6].onClick, (EventDelegate.Callback)callbackDic["HeroRecord"]);
		EventDelegate.Add(bottomBtns[7].onClick, (EventDelegate.Callback)callbackDic["Faction"]);
		
		EventDelegate.Add(rightBtns[0].onClick, (EventDelegate.Callback)callbackDic["MiLing"]);
		EventDelegate.Add(rightBtns[1].onClick, (EventDelegate.Callback)callbackDic["treasure"]);
		EventDelegate.Add(rightBtns[2].onClick, (EventDelegate.Callback)callbackDic["Task"]);
		EventDelegate.Add(rightBtns[3].onClick, (EventDelegate.Callback)callbackDic["Paihangbang"]);
		
		EventDelegate.Add(hideBtns[0].onClick, (EventDelegate.Callback)callbackDic["MiLing"]);
		EventDelegate.Add(hideBtns[1].onClick, (EventDelegate.Callback)callbackDic["treasure"]);
		EventDelegate.Add(hideBtns[2].onClick, (EventDelegate.Callback)callbackDic["Hero"]);
		
		EventDelegate.Add(funcBtns[0].onClick, (EventDelegate.Callback)callbackDic["Diamond"]);
		EventDelegate.Add(funcBtns[1].onClick, (EventDelegate.Callback)callbackDic["Money"]);
		EventDelegate.Add(funcBtns[2].onClick, (EventDelegate.Callback)callbackDic["Power"]);
		// Both labels get the same press handler, and assigning onPress replaces any handler
		// already there.
		UIEventListener listen = moneyLab[2].GetComponent<UIEventListener>();
		listen.onPress = _powerPress;
		EventDelegate.Add(funcBtns[3].onClick, (EventDelegate.Callback)callbackDic["Energy"]);
		UIEventListener etAnotherListen = moneyLab[3].GetComponent<UIEventListener>();
		etAnotherListen.onPress = _powerPress;
		
		EventDelegate.Add(funcBtns[7].onClick, (EventDelegate.Callback)callbackDic["Head"]);
		
		EventDelegate.Add(funcBtns[4].onClick, (EventDelegate.Callback)callbackDic["Vip"]);
		
		// Buttons 14, 17 and 19 are routed through UIEventListener to the delegate fields, not
		// through the hashtable; assignment replaces any earlier onClick.
		UIEventListener listener = funcBtns[14].GetComponent<UIEventListener>();
		listener.onClick = RewardClick;
		
		UIEventListener rechargeListener = funcBtns[17].GetComponent<UIEventListener>();
		rechargeListener.onClick = RechargeClick;

		UIEventListener multchargeListener = funcBtns[19].GetComponent<UIEventListener>();
		multchargeListener.onClick = MultChargeClick;
		text_multcharge.text = LogicHelper.GetUIStringById("MULTCHARGE");

		EventDelegate.Add(funcBtns[5].onClick, (EventDelegate.Callback)callbackDic["Gift"]);
		EventDelegate.Add(funcBtns[6].onClick, (EventDelegate.Callback)callbackDic["Activity"]);
		
		EventDelegate.Add(funcBtns[9].onClick, (EventDelegate.Callback)callbackDic["Tiro"]);
		
		EventDelegate.Add(funcBtns[12].onClick, (EventDelegate.Callback)callbackDic["UnderGround"]);
		EventDelegate.Add(funcBtns[13].onClick, (EventDelegate.Callback)callbackDic["Fight"]);

		EventDelegate.Add(funcBtns[15].onClick, (EventDelegate.Callback)callbackDic["JingPai"]);
		EventDelegate.Add(funcBtns[16].onClick, (EventDelegate.Callback)callbackDic["MeiRiBang"]);

		EventDelegate.Add(funcBtns[18].onClick, (EventDelegate.Callback)callbackDic["BCGift"]);

		EventDelegate.Add(funcBtns[20].onClick, (EventDelegate.Callback)callbackDic["LimitHero"]);

		EventDelegate.Add(funcBtns[21].onClick, (EventDelegate.Callback)callbackDic["WorldBoss"]);
		
		EventDelegate.Add(funcBtns[8].onClick, (EventDelegate.Callback)callbackDic["Auto"]);
		
		EventDelegate.Add(funcBtns[10].onClick, (EventDelegate.Callback)callbackDic["Chat"]);
		
		EventDelegate.Add(funcBtns[11].onClick, (EventDelegate.Callback)callbackDic["Daliy"]);

		uiTxt[4].text = strList[3];

		EventDelegate.Add(funcBtns[23].onClick, (EventDelegate.Callback)callbackDic["VipShop"]);

		EventDelegate.Add(funcBtns[24].onClick, (EventDelegate.Callback)callbackDic["Online"]);

		EventDelegate.Add(funcBtns[25].onClick, (EventDelegate.Callback)callbackDic["TianHuiSecret"]);
		EventDelegate.Add(funcBtns[26].onClick, (EventDelegate.Callback)callbackDic["ThRoundTurner"]);
		EventDelegate.Add(funcBtns[27].onClick, (EventDelegate.Callback)callbackDic["SecondRecharge"]);
		
	}
	
	public void SetVisible(GameObject go, bool _b)
	{
		NGUITools.SetActive(go, _b);
	}

	/// <summary>
	/// Returns without change when button 14 is missing or has no LevelGifItem.
	/// </summary>
	public void SetGifBtn(LevelGifItem.LevelGifStruct _data)
	{
		if(funcBtns[14] == null || funcBtns[14].GetComponent<LevelGifItem>() == null)
			return;
		
		funcBtns[14].GetComponent<LevelGifItem>().SetUIData(_data);
	}

	/// <summary>
	/// funcBtns[24] must have an AutoCountDownUILabel in its children, or the callback assignment
	/// throws.
	/// </summary>
	protected override void OnAwake () {
		InitModelCamera();
		m_countDownLabel = funcBtns[24].GetComponentInChildren<AutoCountDownUILabel>();
		m_countDownLabel.m_OnCounterDone = OnWeekOnlineEnable;
	}
	protected override void OnBeginDestroy () {
		// The model camera's texture from InitModelCamera goes with the menu.
		Destroy(m_renderTexture.mainTexture);
	}

	/// <summary>
	/// The first argument must be a CloseCallback; it is called with false.
	/// </summary>
	protected override void OnClose (params object[] _args) {
		((UIMaster.CloseCallback)_args[0])(false);
	}
	
	protected override void OnReShow () {
	}
	
	protected override void OnShow (params object[] _args) {
	}
	
	protected override IEnumerator OnStart () {
		yield return true;
	}
	
	protected override void OnUpdate () {
		m_objEffect.ReSetRenders();
	}
	
	/// <summary>
	/// Takes the repeat rate before the optional delay, which is the reverse of Unity's
	/// InvokeRepeating. For example, ("X", 2) starts X after 0 seconds and repeats it every 2
	/// seconds.
	/// </summary>
	public void CInvokeRepeating (string methodName, float repeatRate, float delay = 0F)	
	{
		InvokeRepeating (methodName, delay, repeatRate);
	}

	public void CCanelInvoke (string methodName)
	{
		CancelInvoke (methodName);
	}
	#endregion
}
