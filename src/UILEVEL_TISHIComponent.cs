/*
 * Level prompt panel: OnShow binds its three buttons to caller callbacks, and OnClose calls back
 * with false.
 */
using UnityEngine;
using System.Collections;

public class UILEVEL_TISHIComponent : UIMaster {
    public UIButton m_saodang;
    public UILabel m_messge;
    public UIButton m_mission;
    public UIButton m_mask;
    protected override void OnAwake() {           
	}
    protected override IEnumerator OnStart() {
        yield return true;
    }
	protected override void OnShow(params object[] _args){
        // Argument order differs from field order: 0 is m_mask, 1 is m_mission and 2 is m_saodang.
        EventDelegate.Add(m_mask.onClick, (EventDelegate.Callback)_args[0]);
        EventDelegate.Add(m_saodang.onClick, (EventDelegate.Callback)_args[2]);
        EventDelegate.Add(m_mission.onClick, (EventDelegate.Callback)_args[1]);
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
