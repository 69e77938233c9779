/*
 * Holds the labels and objects of a stats and rewards panel for other code to fill; it only binds
 * its close button on show and reports closing through a callback with false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILeadpCompoent : UIMaster {
	public UIButton m_close;
    public UILabel[] m_levels;//等级
    public UILabel[] m_Hplabs;//生命
    public UILabel[] m_aktlabs;//攻击
    public UILabel[] m_Addefens;//普通防御
    public UILabel[] m_APdefens;//法术防御
    public UILabel[] m_rwareds;//奖励记录
    public GameObject[] m_RoundTheCorner;//角标显示
    public GG_ItemAutoCenterCompoent m_auto;//跳转
    public UILabel m_atktxt;//攻击，斩杀文字控制
    public GameObject m_messge;//领取提示
    protected override void OnAwake() {           
	}
    protected override IEnumerator OnStart()
    {
        yield return true;
    }
	protected override void OnShow(params object[] _args){
        // _args[0] is the close button's EventDelegate.Callback; no other argument is read.
        EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
    }
    protected override void OnReShow() {

    }
	protected override void OnUpdate() {

    }
	/// <summary>
	/// _args[0] must be a CloseCallback.
	/// </summary>
	protected override void OnClose(params object[] _args){
		((CloseCallback)_args[0])(false);
    }
    protected override void OnBeginDestroy() {
        
    }
}
