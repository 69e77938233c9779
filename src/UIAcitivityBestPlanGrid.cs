/*
 * Fills a grid with one award row per growth-plan entry, each cloned from the template found under
 * Grid/AwardGroup. Awake fills in the template's three button labels and hides the template, so
 * Awake must run before AddGridItem. Each AddGridItem call first destroys the rows from the
 * previous call, then builds fresh ones that share the claim callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAcitivityBestPlanGrid : MonoBehaviour {

	List<GameObject> m_clones;//元素栈
	private GameObject m_gridItem;  //元素物体
	private UIGrid m_Grid; //列表元素

	//领取物品操作回调
	public UIActivityAwardGroup.delegateGetAward m_delegateGetAward;

	// Use this for initialization
	void Awake () {
	
		m_clones = new List<GameObject>(); //元素栈
		m_gridItem = transform.Find("Grid/AwardGroup").gameObject;
		m_gridItem.transform.Find("HasGetButton/Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVED");
		m_gridItem.transform.Find("NoGetButton/Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVE");
		m_gridItem.transform.Find("GetButton/Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("UIACTIVITY_RECEIVE");
		// The template stays inactive and only its clones are shown; the clones carry the button
		// labels set just above.
		NGUITools.SetActive(m_gridItem,false);
		m_Grid = transform.Find("Grid").GetComponent<UIGrid> ();
	}

	public void AddGridItem(List<UIActivityAwardGroup.PlayerGrowUpModel> datas)
	{
		RemoveAll();

		//合成
		foreach (UIActivityAwardGroup.PlayerGrowUpModel msg in datas) {

			var clone = Instantiate(m_gridItem) as GameObject;
			m_clones.Add( clone);                    //新建元素 
			clone.transform.parent = m_Grid.transform;  //新建隶属 
			clone.transform.localPosition = Vector3.zero;
			clone.transform.localScale = Vector3.one;
			UIActivityAwardGroup item = clone.GetComponent<UIActivityAwardGroup>();
			// Assigned before UpdateAwardComponent; changing m_delegateGetAward later does not
			// reach rows that were already built.
			item.m_delegateGetAward = m_delegateGetAward; //委托
			item.UpdateAwardComponent(msg);
			NGUITools.SetActive(clone, true);
		}
		m_Grid.keepWithinPanel = true;
		m_Grid.repositionNow = true;
	}

	/// <summary>
	/// 移除所有元素
	/// </summary>
	public void RemoveAll(){
		if(m_clones!=null)
		{
			foreach(var clone in m_clones)
			{
				Destroy(clone);
			}
			// Emptying the list means it tracks only the rows built by the next AddGridItem.
			m_clones.Clear();
			m_Grid.keepWithinPanel = true;
			m_Grid.repositionNow = true;
		}
	}
}
