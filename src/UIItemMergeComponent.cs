/*
 * Fills a merge dialog showing a source item, how many of it the player has against how many are
 * needed, and the target item with its cost. OnShow binds the close and merge buttons to the
 * handlers passed as its first two arguments. ShowData then writes both items' icons, quality
 * frames, flags and texts.
 */
using UnityEngine;
using System.Collections;

public class UIItemMergeComponent : UIMaster
{
	public delegate void delegateSendSellReq(uint defineid);

	public delegateSendSellReq m_delegateSendSellReq;
	public UISprite m_ItemFrom;
	public UISprite m_QualityFrom;
	public UILabel m_ProcessFrom;
	public UISprite m_FlagFrom;

	public UISprite m_ItemTarget;
	public UISprite m_QualityTarget;
	public UILabel m_NameTarget;
	public UISprite m_FlagTarget;

	public UILabel m_Cost;

	public GameObject m_btnMerge;
	public GameObject m_btnClose;

	public UILabel m_Title;
	public UILabel m_Tip;

	public class ItemData
	{
		public uint m_defineid;
		public string m_itemname;
		public uint m_iconid;
		public uint m_quality;
		public uint m_cost;

		/// <summary>
		/// Compared against m_cost in ShowData to colour the cost label.
		/// </summary>
		public uint m_myUnbind;
		/// <summary>
		/// Expected as "have/need"; ShowData splits it on '/' to choose the count colour and
		/// whether the tip shows.
		/// </summary>
		public string m_possessNum;
		public string m_flag;
		public ItemData(uint _defineid, string _itemname, 
		                uint _iconid, uint _quality, uint _cost,
		                uint _myUnbind, string _possessNum, string _flag)
		{
			m_defineid = _defineid;
			m_itemname = _itemname;
			m_iconid = _iconid;
			m_quality = _quality;
			m_cost = _cost;
			m_myUnbind = _myUnbind; 
			m_possessNum = _possessNum;
			m_flag = _flag;
		}

	}
	
	protected override void	OnAwake()
	{
		
	}
	
	protected override void	OnClose( params object[] _args )
	{
		((CloseCallback)_args[0])(false);	
	}
	
	protected override void OnShow(params object[] _args)
	{
		
		// A listener is added when missing, so the handler assignment below has a component to
		// write to.
		if (m_btnClose.GetComponent <UIEventListener> () == null) {
			m_btnClose.AddComponent <UIEventListener > ();
		}
		m_btnClose.GetComponent <UIEventListener > ().onClick = (UIEventListener.VoidDelegate)_args[0];
		if (m_btnMerge.GetComponent <UIEventListener> () == null) {
			m_btnMerge.AddComponent <UIEventListener > ();
		}
		m_btnMerge.GetComponent <UIEventListener > ().onClick = (UIEventListener.VoidDelegate)_args[1];
	}
	
	protected override void OnReShow()
	{
		
	}
	
	protected override void OnBeginDestroy()
	{
		
		
	}
	
	protected override void	OnUpdate()
	{
		
	}
	
	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	public void ShowData(ItemData _dataFrom, ItemData _dataTarget)
	{
		m_ItemFrom.spriteName = _dataFrom.m_iconid.ToString();
		m_ItemFrom.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		// Quality frames are named by appending the quality number, so quality 3 gives
		// "uibox_itemquality03".
		m_QualityFrom.spriteName = "uibox_itemquality0" + _dataFrom.m_quality.ToString();
		m_ProcessFrom.text = _dataFrom.m_possessNum;

		string[] str = _dataFrom.m_possessNum.Split('/');
		// Without a '/', the colour and tip keep whatever the previous call set; with one, both
		// halves must parse as integers or int.Parse throws. For "3/5" the count turns red and the
		// failure tip shows, while for "5/5" it turns white and the tip hides.
		if(str.Length > 1)
		{
			Debug.Log("str[0] = " + str[0] + ";;;str[1] = " +str[1]);
			if(int.Parse(str[0]) < int.Parse(str[1]))
			{
				m_ProcessFrom.color = Color.red;
				m_Tip.text = LogicHelper.GetUIStringById("HECHENG_UNSUCCESS");
				NGUITools.SetActive(m_Tip.gameObject, true);
			}
			else
			{
				m_ProcessFrom.color = Color.white;
				NGUITools.SetActive(m_Tip.gameObject, false);
			}
		}

		m_ItemTarget.spriteName = _dataTarget.m_iconid.ToString();
		m_ItemTarget.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		m_QualityTarget.spriteName = "uibox_itemquality0" + _dataTarget.m_quality.ToString();
		m_NameTarget.text = _dataTarget.m_itemname;
		m_Title.text = LogicHelper.GetUIStringById("TITLE_HECHENG") + _dataTarget.m_itemname;

		if(_dataTarget.m_myUnbind >= _dataTarget.m_cost)
		{
			// The [rrggbb]...[-] tags colour the cost in NGUI markup: green when m_myUnbind covers
			// it, red otherwise, so 100 against a cost of 120 shows red.
			m_Cost.text = "[38dd41]" + _dataTarget.m_cost.ToString() + "[-]";
		}
		else
		{
			m_Cost.text = "[ff0000]" + _dataTarget.m_cost.ToString() + "[-]";
		}
		m_FlagFrom.spriteName = _dataFrom.m_flag;
		m_FlagTarget.spriteName = _dataTarget.m_flag;
	}

}
