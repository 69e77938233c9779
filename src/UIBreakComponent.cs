/*
 * Break window managed through UIMaster. It holds inspector references for partner heads, star
 * levels, the item and its costs, and buttons. The only behaviour is OnShow, which takes click
 * handlers from its arguments. The other UIMaster hooks are empty, and OnStart yields once.
 */
using UnityEngine;
using System.Collections;

public class UIBreakComponent : UIMaster {
	public UISprite[] m_sprHead;
	public UISprite[] m_sprHeadQuality;
	public UILabel[] m_labPartnerName;
	public UIStarLv[] m_starLvs;
	public UISprite m_sprItemIcon;
	public UISprite m_sprItemQuality;
	public UISprite m_sprItemType;
	public UILabel m_costStone;
	public UILabel m_costStoneValue;
	public UILabel m_costBind;
	public UILabel m_costBindValue;

	public UILabel m_needLevel;
	public UILabel m_btnLevel;

	public UIEventListener m_btnBreak;
	public UIEventListener m_btnClose;
	public UIEventListener m_btnItem;

	public UISprite m_btnUnBreak;
	public UIGrid m_Grid;

	protected override void OnAwake ()
	{
	}
	protected override void OnShow (params object[] _args)
	{
		// Arguments are read by position: 0 handles the item click, 1 the close click and 2 the
		// break click. Each must be a VoidDelegate. The assignments replace any earlier handlers
		// instead of adding to them.
		m_btnItem.onClick = (UIEventListener.VoidDelegate)_args[0];
		m_btnClose.onClick = (UIEventListener.VoidDelegate)_args[1];
		m_btnBreak.onClick = (UIEventListener.VoidDelegate)_args[2];
	}
	protected override void OnUpdate ()
	{
	}
	protected override void OnBeginDestroy ()
	{
	}

	protected override void OnClose (params object[] _args)
	{
	}

	protected override void OnReShow ()
	{
	}

	protected override IEnumerator OnStart ()
	{
		yield return true;
	}
}
