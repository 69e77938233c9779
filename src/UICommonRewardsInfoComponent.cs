/*
 * A panel whose only behaviour is closing: every hook is empty except OnClose, which reports back
 * to the caller through a callback.
 */
using UnityEngine;
using System.Collections;

public class UICommonRewardsInfoComponent : UIMaster
{
	
	public GameObject m_item;
	public GameObject m_title;
	public GameObject m_btnOK;
	public GameObject m_mask;
	public GameObject m_description;

	protected override void OnAwake() {}

	protected override void OnClose(params object[] _args)
	{
		// Close must be given a UIMaster.CloseCallback as its first argument; anything else makes
		// the cast yield null and the call throw.
		UIMaster.CloseCallback CloseCallbackCb = _args[0] as UIMaster.CloseCallback;
		CloseCallbackCb(false);
	}

	protected override void OnShow(params object[] _args) {}

	protected override void OnReShow() {}

	protected override void OnBeginDestroy() {}

	protected override void OnUpdate() {}
	
	protected override IEnumerator OnStart()
	{
		yield return true;
	}
}
