/*
 * Renders one bag slot from an ItemData. SetItemData picks the icon atlas and sprite prefix from
 * the item's flag, then sets the quality frame and the star display. It also stores the define and
 * equip ids, which GetDefineID and GetEquipID return later. SetNum writes the count label and
 * looks it up under Container/num when it wasn't assigned. SetItemIcon resets the icon to a plain
 * id in the items atlas.
 */
using UnityEngine;

//item元素，除mask和HightLight,mask和hightlight opacity应为0
public class UIBagItem : MonoBehaviour {

	public UISprite m_quality ;
	public UISprite m_item ;

	public UILabel m_numText ;

	public UISprite m_itemTypeFlag;

	public UISprite m_itemTypeBg;
	
	public UIStarLv m_Star;

	#region item data

	/// <summary>
	/// Plain carrier filled by whoever builds the bag list. m_nums is text, so a count that isn't a
	/// number is still shown as given.
	/// </summary>
	public class ItemData
	{
		public string m_equipId ;

		public uint m_defineid ;

		public uint m_iconid ;

		public uint m_quality ;

		public string m_nums ;

        public uint m_star;

        public bool m_bCanCompose;

		public EItemFalgType m_flag;
		public EItemBgType m_bg;

		public ItemData( string _equipId, uint _defineid,uint _iconid, 
			uint _quality, string _nums , uint _star, EItemFalgType _flag = EItemFalgType.Normal, EItemBgType _bg = EItemBgType.Normal, bool canCompose = false )
		{
			m_equipId  = _equipId ;
			m_defineid =  _defineid ;
			m_iconid =  _iconid ;
			m_quality =  _quality ;
			m_nums =  _nums;
			m_flag = _flag;
			m_bg = _bg;
            m_star = _star;
            m_bCanCompose = canCompose;
		}
	}
	public enum EItemFalgType
	{
		Normal		= 0,	//普通物品
		Fragment	= 1,	//碎片物品
		Stone		= 2		//卡
	}
	public enum EItemBgType
	{
		Normal = 0,
		Crystal = 1,
		GodUtensil = 2
	}
	public enum EItemIDEnum
	{
		EJinBiID = 109006,
		EZiSeZhuanShiID = 109007,
		GodutensillZhuangBeiID = 109013,
		ShenQiGodutensillZhuangBeiID = 109014,
		GodutensillSuiPianID = 109016,
		EJingShiID = 109017
	}
	public enum EItemTypeEnum
	{
		EItemType_HuoBi = 5
	}
	#endregion

	#region data

	private uint m_defineid;
	private uint m_nums;

	private string m_equipid;

	private UIAtlas m_atlasItem;
	private UIAtlas m_atlasMonster;

	#endregion

	void Awake()
	{

	}

	public void SetItemData( ItemData _data )
	{
		if ( null == _data )
		{
			return ;
		}
		
		// The items atlas is the default. Only the Stone flag swaps to the monsters atlas and adds
		// the icon_ prefix. The else branch does the same when there is no flag sprite, so the
		// icon does not depend on m_itemTypeFlag being wired.
		m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		string strIconName = string.Empty;
		
		if( m_itemTypeFlag != null )
		{
			switch ( _data.m_flag )
			{
			case global::UIBagItem.EItemFalgType.Normal:
				m_itemTypeFlag.spriteName = "0";
				break;
			case global::UIBagItem.EItemFalgType.Fragment:
				m_itemTypeFlag.spriteName = "piece";
				break;
			case global::UIBagItem.EItemFalgType.Stone:
				m_itemTypeFlag.spriteName = "piece3";
				m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
				strIconName = "icon_";
				break;
			}
		}
		else if ( _data.m_flag == global::UIBagItem.EItemFalgType.Stone )
		{
			m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
			strIconName = "icon_";
		}
		
		if(m_Star!=null)
		{
			m_Star.SetStarLvVisible(_data.m_star);
		}
		// For example, quality 3 gives uibox_itemquality03, and a Stone item with icon 1201 gives
		// icon_1201 in the monsters atlas.
		m_quality.spriteName = "uibox_itemquality0"+_data.m_quality.ToString();
		m_item.spriteName = strIconName + _data.m_iconid.ToString();
		m_defineid = _data.m_defineid;
		m_equipid = _data.m_equipId;
		
		uint iNums = 0;
		// A count of exactly 1 hides the label, and anything else is shown as written. For
		// example, "5" shows 5 and "0" shows 0. Text that fails to parse also leaves iNums at 0,
		// so it is shown as given.
		uint.TryParse( _data.m_nums, out iNums );
		m_nums = iNums;
		if ( iNums > 1 || iNums == 0 )
		{
			SetNum(_data.m_nums);
		}
		else
		{
			SetNum(string.Empty);
		}
	}

	public void SetItemIcon( uint iconID)
	{
		m_item.spriteName = iconID.ToString();
		m_item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
	}

	public void SetNum( string possess )
	{
		if(m_numText == null)
		{
			m_numText = transform.Find("Container/num").GetComponent<UILabel>();
		}
		m_numText.text = possess ;
	}

	public uint GetDefineID()
	{
		return m_defineid ;
	}

	public string GetEquipID()
	{
		return m_equipid ;
	}
}
