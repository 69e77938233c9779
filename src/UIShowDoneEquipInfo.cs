/*
 * Shows an equipment info popup whose fields are filled from outside. OnShow adds args[0] as the
 * close button's handler, and OnClose calls the CloseCallback passed first with false.
 */
using System.Collections;
using UnityEngine;

public class UIShowDoneEquipInfo : UIMaster
{
	public UIButton m_close;

	public UIIconComponent m_icon;

	public UILabel m_level;

	public UILabel m_des;

	public UILabel m_Shuxing;

	public UIIconComponent[] m_OtherEquipInfo;

	public UILabel[] m_QueueInfo;

	public UITable m_table;

	protected override void OnAwake()
	{
	}

	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	protected override void OnShow(params object[] _args)
	{
		EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
	}

	protected override void OnReShow()
	{
	}

	protected override void OnUpdate()
	{
	}

	protected override void OnClose(params object[] _args)
	{
		((CloseCallback)_args[0])(false);
	}

	protected override void OnBeginDestroy()
	{
	}
}
