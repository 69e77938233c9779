/*
 * Fills a partner detail view from a RoleInfo snapshot. The caller builds one EquipData per
 * equipment slot and wraps them, with name, job, level, badge and quality, in a RoleInfo. SetInfo
 * then writes the text, the four equipment slots, the red dot and the notice banner. SetTexture
 * sets the model image separately. Neither method keeps the snapshot, so each call overwrites what
 * the widgets show.
 */
using System;
using UnityEngine;

public class UIRoleInfo : MonoBehaviour
{
	/// <summary>
	/// Per-slot view data. An icon id of 0 means the slot is empty, and the quality number picks
	/// both the frame sprite and the name color.
	/// </summary>
	public class EquipData
	{
		public  bool  m_bCanEquip;
		public  UInt32  m_uIconId;
		public  UInt32 m_uQuality;
		public  string m_strEquipName;
		
		public EquipData(){}
	}
	
	public class RoleInfo
	{
		public Texture2D m_model;
		public string m_partnerName;
		public string m_partnerJob;
		public  UInt32  m_partnerLv;
		/// <summary>
		/// Quality value passed to UILogicHelper.GetQualityColor to tint the partner name.
		/// </summary>
		public UInt32 m_Color;
		public string m_badgeName;
		public bool b_RedPoint;
		/// <summary>
		/// Notice code read by SetInfo. 0 hides the notice banner, 1 to 6 each pick a text key and
		/// show the banner, and any other value leaves the banner as it was.
		/// </summary>
		public int m_shownotice = 0;
		/// <summary>
		/// Must hold at least four entries, since SetInfo reads indexes 0 to 3 without a length
		/// check.
		/// </summary>
		public EquipData[] m_equips;
		/// <summary>
		/// b_RedPoint and m_shownotice are not parameters; set them on the object after
		/// construction or they stay false and 0.
		/// </summary>
		public RoleInfo(Texture2D _model,string _partnerName, string _partnerJob, UInt32 _partnerLv ,string _badgeName,UInt32 _Color , EquipData[] equips)
		{
			m_Color = _Color;
			m_model = _model;
			m_partnerName = _partnerName;
			m_partnerJob = _partnerJob;
			m_partnerLv = _partnerLv;
			m_badgeName = _badgeName;
			m_equips = equips;
		}
	}
	
	public UITexture m_model;
	public UILabel m_partnerName;
	public UILabel m_partnerJob;
	public UILabel m_partnerLv;
	public UILabel m_badgeName;
	public UISprite m_Noticebg;
	public UILabel m_Noticelab;
	/// <summary>
	/// SetInfo pairs these four widgets by index with RoleInfo.m_equips.
	/// </summary>
	public UIEquipItem[] m_equipItems = new UIEquipItem[4];
	/// <summary>
	/// Only element 0 is read, as the red-dot marker, and it may be left null.
	/// </summary>
	public GameObject[] points = new GameObject[3];

	private void Awake()
	{
	}
	
	public void SetTexture(RoleInfo info)
	{
		m_model.mainTexture = info.m_model;
	}
	
	public void SetInfo(RoleInfo info)
	{
		m_partnerName.text = info.m_partnerName;
		m_partnerName.color = UILogicHelper.GetQualityColor(info.m_Color);
		m_partnerJob.text = info.m_partnerJob;
		m_partnerLv.text = info.m_partnerLv.ToString();
		m_badgeName.text = info.m_badgeName;
		// Fixed count of four. A shorter m_equips or m_equipItems array throws
		// IndexOutOfRangeException.
		for(int i=0;i<4;i++)
		{
			EquipData equip = info.m_equips[i];	
			UIEquipItem item = m_equipItems[i];	
			NGUITools.SetActive(item.m_canEquip.gameObject,equip.m_bCanEquip);
			
				// An empty slot (icon id 0) hides the icon, tints the frame (0,1,1) and clears the
				// name. Otherwise the icon sprite is named by the id, and the frame sprite by the
				// quality padded to two digits; for example, quality 3 gives
				// "uibox_itemquality03".
				if(equip.m_uIconId != 0)
				{
					NGUITools.SetActive(item.m_itemIcon.gameObject,true);
					item.m_itemIcon.spriteName = (equip.m_uIconId).ToString();
					item.m_quality.color = new Color(1f,1f,1f);
					item.m_quality.spriteName = "uibox_itemquality" + (equip.m_uQuality).ToString("00");
					item.m_QhLevel.color = UILogicHelper.GetQualityColor(equip.m_uQuality);
					item.m_QhLevel.text = equip.m_strEquipName;
				}
				else
				{
					NGUITools.SetActive(item.m_itemIcon.gameObject,false);
					item.m_quality.color = new Color(0f,1f,1f);
					item.m_QhLevel.text = string.Empty;
				}
		}
		
		if(points[0] != null)
		{
			NGUITools.SetActive(points[0],info.b_RedPoint);
		}
		Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx"+info.m_shownotice);
		// Each case looks up a different key through UILogicHelper.m_delegateGetUIStringById and
		// shows the banner. Codes above 6 match no case and change nothing.
		if(info.m_shownotice != 0)   //设置NoticeWindow
		{
			switch(info.m_shownotice)
			{	
				case 1: 
                    m_Noticebg.gameObject.SetActive(true);
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_LEVEL"); 
			        break;
				case 2:
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_QEN");
                    m_Noticebg.gameObject.SetActive(true);
				    break;
				case 3: 
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_BLESS"); 
					m_Noticebg.gameObject.SetActive(true);
				    break;
				case 4: 
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_SKILL");	
					m_Noticebg.gameObject.SetActive(true);
				    break;
				case 5: 
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_TUPO");	
					m_Noticebg.gameObject.SetActive(true);
				    break;
				case 6: 
                    m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_TOTEM");	
					m_Noticebg.gameObject.SetActive(true);
				    break;
			
			}
		}
		else
		{
			m_Noticebg.gameObject.SetActive(false);
		}
	}
	
	private void Start()
	{
	}
}
