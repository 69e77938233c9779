/*
 * Drives the bag screen. Init clones one filter button per entry of the filters table, then opens
 * the first of the four named filters that has items. Item lists come only from
 * m_delegateGetItemsByType, keyed by the type stored on each UITypeFilter. They go to the
 * ItemContainer child through ResetGridItem. ClickFilter reloads that container for a new
 * m_FilterType and RefreshData reloads it for the current one. SetGold, SetDiamond and
 * UpdateCompose write to fixed child paths.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 背包逻辑
/// </summary>
using System;
using System.Collections.Generic;

public class UIBagPanel : MonoBehaviour 
{
	public delegate List<UIBagItem.ItemData> delegateGetItemsByType(uint type);
	public delegate uint delegateGetGold();
	public delegate uint delegateGetDiamond();
	public delegate void delegatePlaySound();
	
	public delegateGetItemsByType   m_delegateGetItemsByType;
	public delegateGetGold		    m_delegateGetGold;
	public delegateGetDiamond		m_delegateGetDiamond;
	public delegatePlaySound		m_delegatePlaySound;
	
	public UIItemContainer  itemContaine;   // 物品容器
								
	/// <summary>
	/// Type of the filter now shown. Init and ClickFilter update it, and RefreshData and GetCurType
	/// read it.
	/// </summary>
	public uint m_FilterType;   // 初始筛选器类型   

	/// <summary>
	/// The cloned filter button for key 3, set in Init. It stays null until then, so UpdateCompose
	/// does nothing before Init.
	/// </summary>
	GameObject btnComposeType = null;
	
	private void ClickFilter( GameObject obj )
	{
		if(m_delegateGetItemsByType == null)
		{
			Debug.Log("m_delegateGetItemsByType is NULL!");
			return ;
		}

		uint iOldType = m_FilterType;
		m_FilterType = obj.GetComponent<UITypeFilter>().GetType();
		
		// Clicking the filter already shown does nothing, so the sound plays and the grid is
		// rebuilt only on a real change.
		if (iOldType != m_FilterType)
		{
			if ( m_delegatePlaySound != null )
			{
				m_delegatePlaySound();
			}
			
			UIItemContainer ItemController = transform.Find("ItemContainer").gameObject.GetComponent<UIItemContainer>();
			ItemController.ResetGridItem(m_delegateGetItemsByType(obj.GetComponent<UITypeFilter>().GetType()));  
		}
	}
	
	public void RefreshData()
	{
		UIItemContainer ItemController = transform.Find("ItemContainer").gameObject.GetComponent<UIItemContainer>();
		
		List<UIBagItem.ItemData> dataList = m_delegateGetItemsByType(m_FilterType);
		ItemController.ResetGridItem( dataList );  
	}
	
	public void SetGold(uint gold)
	{
		transform.Find("gold/Label").GetComponent<UILabel>().text = gold.ToString();
	}
	
	public void SetDiamond(uint diamond)
	{
		transform.Find("diamond/Label").GetComponent<UILabel>().text = diamond.ToString();
	}

	public void UpdateCompose(bool bCompose)
	{
		if (btnComposeType != null)
		{
			NGUITools.SetActive(btnComposeType.transform.Find ("redpoint").gameObject, bCompose);
		}
	}
	
	public void Init( Hashtable filters)
	{
		GameObject ResGB =transform.Find("FilterGrid/filtertype").gameObject;
		GameObject IntObj ;
		NGUITools.SetActive(ResGB,false);
		UIGrid gridcomponent = transform.Find("FilterGrid").gameObject.GetComponent<UIGrid>();
		foreach( DictionaryEntry de in	filters)
		{
			IntObj = GameObject.Instantiate(ResGB) as GameObject;
			IntObj.transform.parent = gridcomponent.transform;
			IntObj.transform.localPosition = Vector3.zero;
			IntObj.transform.localScale = new Vector3(1,1,1);
			
			IntObj.GetComponent<UITypeFilter>().SetName(de.Value.ToString());

			int outInt = 0;

			int.TryParse(de.Key.ToString(), out outInt);
			Debug.Log("int.TryParse de.Key = " + de.Key);

			// The clone names set the order used below: key 4 becomes 0, key 1 becomes 1, key 3
			// becomes 2 and key 5 becomes 3. Keys 0, 2 and any others keep the instantiated name,
			// so they are never picked as the starting filter.
			switch(outInt)
			{
			case 0:
				break;
			case 1:
				IntObj.name = "1";
				break;
			case 2:
				break;
			case 3:
				btnComposeType = IntObj;
				IntObj.name = "2";
				break;
			case 4:
				IntObj.name = "0";
				break;
			case 5:
				IntObj.name = "3";
				break;
			default:
				break;
			}

			IntObj.GetComponent<UITypeFilter>().SetType((uint)outInt);
			IntObj.GetComponent<UIEventListener>().onClick = ClickFilter;
			NGUITools.SetActive(IntObj.transform.Find("redpoint").gameObject, false);
			NGUITools.SetActive(IntObj,true);
		}
		
		gridcomponent.keepWithinPanel = true;
		gridcomponent.Reposition();
		gridcomponent.repositionNow = true;
		
		if ( m_delegateGetItemsByType == null )
		{
			return ;
		}
		
		// Looks up children 0 to 3, so the table must contain keys 4, 1, 3 and 5. The first child
		// whose list is non-empty becomes m_FilterType and is toggled on. If none has items,
		// m_FilterType keeps its inspector value.
		for (int i = 0; i < 4; ++i)
		{
		  UITypeFilter child = gridcomponent.transform.Find (i.ToString ()).GetComponent<UITypeFilter>();
			uint iType = child.GetType();
			Debug.Log("index = " + i + ";type = " + iType );
			Debug.Log("m_delegateGetItemsByType(type).Count = " + m_delegateGetItemsByType(iType).Count);
			if( m_delegateGetItemsByType(iType).Count > 0 )
			{
				m_FilterType = iType;
				child.GetComponent<UIToggle> ().startsActive = true;
				transform.Find("ItemContainer").gameObject.GetComponent<UIItemContainer>().ResetGridItem( m_delegateGetItemsByType(iType) );
				break;
			}

		}
	}
	
	void Start () {
		
	}
	
	public uint GetCurType()
	{
		return m_FilterType;
	}
}
