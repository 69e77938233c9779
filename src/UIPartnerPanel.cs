/*
 * Hosts the partner list and a role detail view. On start, a coroutine waits 0.25 seconds and then
 * calls m_delegateInitPartnerList. ResetPartnerList fills the summoned container at index 0 and
 * the unsummoned one at index 1, then repositions the table. Missing references are looked up by
 * child path on first use. OnShow takes the close and show-role click handlers as its first two
 * arguments.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPartnerPanel : UIMaster
{
	public delegate PartnerListData delegateGetPartnerListByType(uint filtertype);
	public delegate void delegateInitPartnerList();
	
	public class RoleData
	{
		public UIRoleInfo.RoleInfo m_info;
		public RoleData(UIRoleInfo.RoleInfo _info)
		{
			m_info = _info;
		}
	}
	
	/// <summary>
	/// Both lists must be non-null, because ResetPartnerList reads the unsummoned count and hands
	/// both lists to the containers.
	/// </summary>
	public class PartnerListData
	{
		public List<UISummonedHeroItem.PartnerData> m_summonList = null;
		public List<UINoSummonedHeroItem.PartnerData> m_nosummonList = null;
		
		public PartnerListData(List<UISummonedHeroItem.PartnerData> _summonList,List<UINoSummonedHeroItem.PartnerData> _nosummonList)
		{
			m_summonList = _summonList;
			m_nosummonList = _nosummonList;
		}
	}
	
	public UIRoleInfo m_partnerinfo = null;
	/// <summary>
	/// Index 0 holds summoned partners and index 1 unsummoned ones, as GetSummonContainer and
	/// GetNoSummonContainer return them.
	/// </summary>
	public UIPartnerContainer[] m_container = new UIPartnerContainer[2];
	public GameObject m_ShowRole = null;
	/// <summary>
	/// Last filter chosen through ClickFilter; it starts at 0.
	/// </summary>
	private UInt32 m_filterType = 0;
	public UITable m_table;
	public GameObject m_btnClose = null;
	public GameObject m_Center = null;
		
	public delegateGetPartnerListByType m_delegateGetPartnerListByType = null;
	public delegateInitPartnerList m_delegateInitPartnerList = null;
	
	/// <summary>
	/// OnUpdate clears this on its first run and does nothing else with it.
	/// </summary>
	bool initList = true;
	protected override void OnAwake()
	{
		
	}
	
	/// <summary>
	/// The first argument must be a CloseCallback; it is invoked with false.
	/// </summary>
	protected override void OnClose(params object[] _args)
	{
		((CloseCallback)_args[0])(false);
	}
	
	protected override void OnShow(params object[] _args)
	{
		// Starts the center sprite at alpha 0.01. ResetPartnerList later raises it to 1 when
		// unsummoned entries exist.
		m_Center.GetComponent<UISprite>().alpha = 0.01f;
		if(m_btnClose != null)
		{
			// _args[0] and _args[1] must be UIEventListener.VoidDelegate values, and both objects
			// must already carry a UIEventListener.
			m_btnClose.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
		}
		
		if(m_ShowRole != null)
		{
			m_ShowRole.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1] ;
		}
	}
	
	protected override void OnReShow()
	{
		
	}
	
	protected override void OnBeginDestroy()
	{
		
	}
	
	protected override void OnUpdate()
	{
		if(initList)
		{
	
			initList = false;
		}
	}
	
	protected override IEnumerator OnStart()
	{
		// The coroutine runs on its own, so OnStart yields once and does not wait for the list to
		// load.
		StartCoroutine(InitPartnerList());
		yield return true;
	}
	
	
	public UIPartnerContainer GetNoSummonContainer()
	{
		return m_container[1];
	}
	
	
	public UIPartnerContainer GetSummonContainer()
	{
		return m_container[0];
	}
	
	public void SetRoleInfo(RoleData data)
	{
		if(m_partnerinfo == null)
		{
			// The child path must exist, or GetComponent is called on a null transform.
			m_partnerinfo = transform.FindChild("Container/RoleInfo").GetComponent<UIRoleInfo>();
		}
		
		m_partnerinfo.SetInfo(data.m_info);
	}
	
	public void SetRoleTexture(RoleData data)
	{
		if(m_partnerinfo == null)
		{
			m_partnerinfo = transform.FindChild("Container/RoleInfo").GetComponent<UIRoleInfo>();
		}
		m_partnerinfo.SetTexture(data.m_info);
	}
	
	public void ResetPartnerList(PartnerListData data)
	{
		// The center sprite goes to full alpha only when at least one unsummoned entry arrived; a
		// count of 0 keeps it at 0.01.
		if(data.m_nosummonList.Count >0)
		{
			m_Center.GetComponent<UISprite>().alpha = 1f;
		}
		else
		{
			m_Center.GetComponent<UISprite>().alpha = 0.01f; 
		}
		
		if(m_container[0] == null)
		{
			m_container[0] = transform.FindChild("Container/partner/Scroll View/Table/CalledPartner").GetComponent<UIPartnerContainer>();
		}
		
		if(m_container[1] == null )
		{
			m_container[1] = transform.FindChild("Container/partner/Scroll View/Table/NonCalledPartner").GetComponent<UIPartnerContainer>();
		}
		
		if(m_table == null)
		{
			m_table = transform.FindChild("Container/partner/Scroll View/Table").GetComponent<UITable>();
			
		}
		
		// Both containers are filled before the table repositions, so the table lays out their new
		// contents.
		m_container[0].ResetData(data.m_summonList);
		m_container[1].ResetData(data.m_nosummonList);
		m_table.keepWithinPanel = true;
		m_table.Reposition();
		m_table.repositionNow = true;
	}

	 private IEnumerator InitPartnerList()
	 {
		// The delegate is called without a null check, so it must be assigned before this delay
		// ends.
		yield return new WaitForSeconds(0.25f);

		m_delegateInitPartnerList();
	 }
	 
	 public UInt32 GetFilterType()
	 {
		return m_filterType;
	 }
	 
	/// <summary>
	/// Stores the chosen type first, then reloads the list through m_delegateGetPartnerListByType.
	/// Without that delegate, the type is still stored but the list stays unchanged.
	/// </summary>
	private void ClickFilter(GameObject obj)
	{
		Debug.Log("Click Tpye is " + (obj.GetComponent<UITypeFilter>().GetType()).ToString());
		m_filterType = obj.GetComponent<UITypeFilter>().GetType();
		if(m_delegateGetPartnerListByType == null)
		{
			Debug.Log("m_delegateGetPartnerListByType is NULL");
			return;
		}
		
		ResetPartnerList(m_delegateGetPartnerListByType(obj.GetComponent<UITypeFilter>().GetType()));
	}
}
