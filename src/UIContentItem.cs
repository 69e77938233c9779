/*
 * Fills one entry of a detail section from one of three data shapes: plain items, duplicate paths
 * or god utensils, each through its own setter. Every setter writes only the widgets that are
 * wired, then stores the ids and names. GetDefineID and IsDup return these values to UIContent's
 * click handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIContentItem : MonoBehaviour 
{
	public UISprite icon;
	public UISprite dupIcon;
	public UISprite quality;
	public UILabel itemname;
	public UILabel[] itemString = new UILabel[2];

	public class ItemData
	{
		public uint m_defineid ;
		public uint m_iconid ;
		public uint m_color;
		public string m_itemname;
		public UIBagItem.EItemBgType m_bgtype;
		
		public ItemData( uint _defineid, uint _iconid, 
			uint _color, string _itemname, UIBagItem.EItemBgType _bgtype)
		{
			m_defineid =  _defineid ;
			m_iconid =  _iconid ;
			m_color =  _color ;
			m_itemname =  _itemname ;
			m_bgtype = _bgtype;
		}
	}
	
	public class DupData
	{
		public uint m_defineid ;
		public string m_dupname;
		public bool m_bIsDup;
		
		public DupData( uint _defineid, string _dupname, bool _bIsDup)
		{
			m_defineid =  _defineid ;
			m_dupname =  _dupname ;
			m_bIsDup = _bIsDup;
		}
	}
	
	public class GodUtensilData
	{
		public uint m_defineid ;
		public uint m_iconid ;
		public uint m_color;
		public string m_rolename;
		public List<ItemData> m_itemData;
		
		public GodUtensilData( uint _defineid, uint _iconid, uint _color, string _rolename, List<ItemData> _itemData )
		{
			m_defineid =  _defineid ;
			m_iconid =  _iconid ;
			m_color =  _color ;
			m_rolename =  _rolename ;
			m_itemData = _itemData;
		}
	}
	
	private uint m_defineid ;
	private uint m_iconid ;
	private uint m_color;
	private bool m_bIsDup ;
	private string m_itemname;		//装备名
	private string m_dupname;		//关卡名
	private List<ItemData> m_itemGodUtensilDatas;	//如果设置为神器数据，则为神器组装部件名
	
	public void SetItemData( ItemData _data )
	{
		if (quality != null)
		{
			// Icons whose id text starts with 1 use the sq frame, with the text after the first
			// '+' in the name appended. For example, color 4 and name A+2 give
			// uibox_sqquality04_2. Any other icon with color 4 gives uibox_itemquality04.
			if (_data.m_iconid.ToString().StartsWith("1"))
			{
				string[] nameParts = _data.m_itemname.Split('+');
				if (nameParts.Length > 1)
				{
					quality.spriteName = "uibox_sqquality0"+_data.m_color.ToString()+"_"+nameParts[1];
				}
				else 
				{
					quality.spriteName = "uibox_sqquality0"+_data.m_color.ToString();
				}
			}
			else 
			{
				quality.spriteName = "uibox_itemquality0"+_data.m_color.ToString();
			}
		}
		
		if (icon != null)
		{
			icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			icon.spriteName = _data.m_iconid.ToString();
		}
		
		if (itemname != null)
		{
			itemname.text = _data.m_itemname;
			itemname.color = UILogicHelper.GetQualityColor(_data.m_color);
		}
        
		m_defineid =  _data.m_defineid ;
		m_iconid =  _data.m_iconid ;
		m_color =  _data.m_color ;
		m_itemname =  _data.m_itemname ;
	}
	
	public void SetDupData( DupData _data )
	{
		if (itemname != null)
		{
			itemname.text = _data.m_dupname;
			// Path names always use quality color 1, since DupData carries no color.
			itemname.color = UILogicHelper.GetQualityColor(1);
		}
		
		m_defineid =  _data.m_defineid ;
		m_itemname = _data.m_dupname;
		m_bIsDup  = _data.m_bIsDup;
	}
	
	public void SetGodUtensilData( GodUtensilData _data )
	{
		if (dupIcon != null)
		{
			// Both sprites use the icon_ prefix and no atlas is set here, so they draw from
			// whatever atlas the prefab already uses.
			dupIcon.spriteName = "icon_" +_data.m_iconid.ToString();
			NGUITools.SetActive(dupIcon.gameObject, true);
		}
		if (icon != null)
		{
			icon.spriteName = "icon_" +_data.m_iconid.ToString();
			NGUITools.SetActive(icon.gameObject, true);
		}
		if (itemname != null)
		{
			itemname.text = _data.m_rolename;
			itemname.color = UILogicHelper.GetQualityColor(_data.m_color);
		}
		if (quality != null)
		{
			quality.spriteName = "uibox_quality0" + _data.m_color;
		}
		if (itemString[0] != null && itemString[1] != null && _data.m_itemData != null)
		{
			// Parts alternate between the two columns by index parity and are appended to any
			// existing text. A newline follows part i only when i < Count-2, which is exactly when
			// that column gets another part. For example, five parts put parts 0, 2 and 4 in
			// column 0 and parts 1 and 3 in column 1, with no trailing newline.
			for (int i = 0; i < _data.m_itemData.Count; i ++)
			{
				itemString[i%2].text += UILogicHelper.GetQualityColor(_data.m_itemData[i].m_itemname, _data.m_itemData[i].m_color, true);
				if (i < _data.m_itemData.Count-2)
				{
					itemString[i%2].text += "\n";
				}
			}
		}
		
		m_defineid =  _data.m_defineid ;
		m_iconid =  _data.m_iconid ;
		m_itemname =  _data.m_rolename ;
		m_itemGodUtensilDatas = _data.m_itemData;
	}
	
	public uint GetDefineID()
	{
		return m_defineid ;
	}
	
	public bool IsDup()
	{
		return m_bIsDup ;
	}
	
	// Use this for initialization
	void Start () {
		
	}
}
