/*
 * Card for one summoned partner. SetPartnerData fills the head image, job tag, title, red dot,
 * four equipment slots and notice banner from a PartnerData. It also stores the Guid, which
 * GetGuid returns to the container's click handler. The job, title and red-dot widgets may be left
 * unassigned, but the equipment and notice widgets are used unconditionally.
 */
using System;
using UnityEngine;

public class UISummonedHeroItem : MonoBehaviour
{
	public class PartnerData
	{		
		/// <summary>
		/// Also supplies m_color, which tints the title by quality.
		/// </summary>
		public UIHeadImg.PartnerData m_headimg;
		/// <summary>
		/// Job code: 1 selects the "jinzhan_flag" sprite and the JINZHAN text with a red tint. Any
		/// other value selects the "yuancheng_flag" sprite and the YUANCHENG text with a pale blue
		/// tint.
		/// </summary>
		public uint m_jobicon;
		public string m_title;
		public uint m_battleForce;
		public Guid m_guid;
		public uint m_defineID = 0u;
		public bool b_RedPoint;
		/// <summary>
		/// Set after construction; it uses the same codes as UIRoleInfo.RoleInfo.m_shownotice.
		/// </summary>
		public int m_shownotice = 0;
		/// <summary>
		/// Needs at least four entries, since SetPartnerData reads indexes 0 to 3.
		/// </summary>
		public UIRoleInfo.EquipData[] m_equips;
		public PartnerData(UIHeadImg.PartnerData _headimg,uint _jobicon,string _title,uint _battleForce,Guid _guid,uint _defineID,UIRoleInfo.EquipData[] equips)
		{	
			m_defineID = _defineID;
			m_headimg = _headimg;
			m_jobicon = _jobicon;
			m_title = _title;
			m_battleForce = _battleForce;
			m_guid = _guid;
			m_equips = equips;
		}
	}
	
	public UIHeadImg m_HeadImg;    //替换成UIHeadImg控件
	public UISprite m_Noticebg;
	public UILabel m_Noticelab;
	public UISprite m_job;
	public UILabel m_TextJob;
	public UILabel m_title;
	public UIEquipItem[] m_equipItem = new UIEquipItem[4];
	public GameObject[] points = new GameObject[3];

	private Guid m_guid;
	
	void Awake () 
	{
	}
	
	public void SetPartnerData(PartnerData data)
	{
		m_HeadImg.SetData(data.m_headimg);
		// m_TextJob is touched only inside this check, so it must be assigned whenever m_job is.
		if(m_job != null)
		{
			if(data.m_jobicon == 1)
			{
				m_job.spriteName = "jinzhan_flag";
				m_TextJob.text = LogicHelper.GetUIStringById("JINZHAN");
				m_TextJob.color = new Color32(215, 93, 71, 255); 
			}
			else
			{
				m_job.spriteName = "yuancheng_flag";
				m_TextJob.text =LogicHelper.GetUIStringById("YUANCHENG");
				m_TextJob.color = new Color32(177, 202, 210, 255);
			}
		}
		if(m_title != null)
		{
			m_title.text = data.m_title;
			m_title.color = UILogicHelper.GetQualityColor(data.m_headimg.m_color);
		}
		
		// Kept for GetGuid, which the container reads when the card is clicked.
		m_guid = data.m_guid;
		if(points[0] != null)
		{
			NGUITools.SetActive(points[0],data.b_RedPoint);
		}
		// Same slot logic as UIRoleInfo.SetInfo, except that no equipment name label is filled.
		for(int i=0;i<4;i++)
		{
			UIRoleInfo.EquipData equip = data.m_equips[i];	
			UIEquipItem item = m_equipItem[i];	
			NGUITools.SetActive(item.m_canEquip.gameObject,equip.m_bCanEquip);
			
				if(equip.m_uIconId != 0)
				{
					NGUITools.SetActive(item.m_itemIcon.gameObject,true);
					item.m_itemIcon.spriteName = (equip.m_uIconId).ToString();
					item.m_quality.color = new Color(1f,1f,1f);
					item.m_quality.spriteName = "uibox_itemquality" + (equip.m_uQuality).ToString("00");
				}
				else
				{
					NGUITools.SetActive(item.m_itemIcon.gameObject,false);
					item.m_quality.color = new Color(0f,1f,1f);
				}
		}
		
		// Codes 1 to 6 show the banner with their own text key, and 0 hides it. Any other code
		// leaves the banner as it was.
		if(data.m_shownotice != 0)   //设置NoticeWindow
		{
			switch(data.m_shownotice)
			{	
				case 1: 
                    m_Noticebg.gameObject.SetActive(true); 
					m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_LEVEL");
				    break;
				case 2://趣恩界面显示
					m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_QEN");
					m_Noticebg.gameObject.SetActive(true); 
				    break;
				case 3://祝福界面显示
					m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_BLESS");
					m_Noticebg.gameObject.SetActive(true); 
				    break;
				case 4: //绝学界面显示
					m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_SKILL");	
					m_Noticebg.gameObject.SetActive(true); 
				    break;
				case 5://突破界面显示
					m_Noticelab.text = UILogicHelper.m_delegateGetUIStringById("ROLELIST_TUPO");
					m_Noticebg.gameObject.SetActive(true); 
				    break;
				case 6://图腾界面显示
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
	
	public Guid GetGuid()
	{
		return m_guid;
	}
}
