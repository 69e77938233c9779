/*
 * Shows a list of activity rows, reusing a pool of cloned rows instead of rebuilding the pool each
 * time. AddGridItem first sizes the pool to the data count with Create_item, then takes rows in
 * order with Get_item, which reads the shared m_index cursor and resets the row. It then wires the
 * four callbacks into the row, fills it, and shows it only for the listed states. m_select_index
 * is compared with the selection from the previous call to choose between a light reposition and a
 * full reposition.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivityGrid  : MonoBehaviour
{
	public List<GameObject> m_clones = new List<GameObject>();//元素栈
	private GameObject __m_gridItem;
	private UIGrid __m_Grid; //列表元素
	/// <summary>
	/// Set in Awake from the Grid object; it does the repositioning after each fill.
	/// </summary>
	public Uigroid_animation m_gg;
	/// <summary>
	/// Cursor into m_clones used by Get_item; AddGridItem resets it to 0 and moves it forward once
	/// for each data entry.
	/// </summary>
	public int m_index = 0;

	public UIActivityItem.delegateReceive m_delegateRe; //领取物品操作回调
	public UIActivityItem.delegateReceiveDlg m_delegateReDlg; //领取物品操作回调
	public UIActivityItem.delegateClick m_delegateCl; //点击物品操作回调
	public UIActivityItem.delegateGoto m_delegateGo; //跳转回调
	//选中索引
	public int m_select_index = 0;
	/// <summary>
	/// Starts at -1, so the first AddGridItem call always takes the full-reposition branch as long
	/// as m_select_index is not -1.
	/// </summary>
	private int m_new_select = -1;
	// Use this for initialization
	void Awake()
	{
		m_clones = new List<GameObject>(); //元素栈
		// m_Grid and m_gridItem are lazy lookups, so Awake can use them before anything else has
		// set them.
		m_gg = m_Grid.GetComponent<Uigroid_animation>();
		m_gg.m_offset = Uigroid_animation.offset.GIFT;
		// The template stays hidden; clones copy its inactive state until AddGridItem activates
		// them.
		NGUITools.SetActive(m_gridItem, false);
	}

	GameObject m_gridItem
	{
		get
		{
			// The transform lookup runs only once; the found object is cached afterwards.
			if (__m_gridItem == null)
			{
				__m_gridItem = transform.Find("Grid/Group").gameObject;
			}
			return __m_gridItem;
		}
	}

	UIGrid m_Grid
	{
		get
		{
			if (__m_Grid == null)
			{
				__m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
			}
			return __m_Grid;
		}
	}

	public void AddGridItem(List<UIActivityItem.CElementStruct> datas)
	{
		// An unchanged selection means the same tab is being refreshed, so rows are refilled and
		// repositioned within the parent; a new selection is recorded and gets reposition_2.
		if (m_select_index == m_new_select)
		{
			Create_item(datas.Count);
			m_index = 0;
			//合成
			foreach (UIActivityItem.CElementStruct msg in datas)
			{
				GameObject item = Get_item();
				m_index++;
				item.GetComponent<UIActivityItem>().m_delegateReceive = m_delegateRe;
				item.GetComponent<UIActivityItem>().m_delegateReceiveDlg = m_delegateReDlg;
				item.GetComponent<UIActivityItem>().m_delegateClick = m_delegateCl;
				item.GetComponent<UIActivityItem>().m_delegateGoto = m_delegateGo;
				item.GetComponent<UIActivityItem>().SetUIData(msg);
				// The guid is zero-padded to eight digits, so guid 42 becomes "00000042".
				item.name = msg.m_guid.ToString("00000000");
				// Rows with any other state stay hidden but remain in the pool.
				NGUITools.SetActive(item,
					msg.m_state == UIActivityItem.EState.ECanreceive ||
					msg.m_state == UIActivityItem.EState.ENotreceive ||
					msg.m_state == UIActivityItem.EState.EGotoRecharge ||
					msg.m_state == UIActivityItem.EState.EBuy ||
					msg.m_state == UIActivityItem.EState.EHadBuy ||
					msg.m_state == UIActivityItem.EState.EHalfBuy ||
					msg.m_state == UIActivityItem.EState.EHalfNotBuy);
			}
			m_gg.reposition_in_prant();
		}
		else
		{
			m_new_select = m_select_index;
			Create_item(datas.Count);
			m_index = 0;
			//合成
			foreach (UIActivityItem.CElementStruct msg in datas)
			{
				GameObject item = Get_item();
				m_index++;
				item.GetComponent<UIActivityItem>().m_delegateReceive = m_delegateRe;
				item.GetComponent<UIActivityItem>().m_delegateReceiveDlg = m_delegateReDlg;
				item.GetComponent<UIActivityItem>().m_delegateClick = m_delegateCl;
				item.GetComponent<UIActivityItem>().m_delegateGoto = m_delegateGo;
				item.GetComponent<UIActivityItem>().SetUIData(msg);
				item.name = msg.m_guid.ToString("00000000");
				NGUITools.SetActive(item,
					msg.m_state == UIActivityItem.EState.ECanreceive ||
					msg.m_state == UIActivityItem.EState.ENotreceive ||
					msg.m_state == UIActivityItem.EState.EGotoRecharge ||
					msg.m_state == UIActivityItem.EState.EBuy ||
					msg.m_state == UIActivityItem.EState.EHadBuy ||
					msg.m_state == UIActivityItem.EState.EHalfBuy ||
					msg.m_state == UIActivityItem.EState.EHalfNotBuy);
			}
			m_Grid.keepWithinPanel = true;
			m_gg.reposition_2();
		}
	}

	public GameObject Get_item()
	{
		// Reads the row at the current cursor; Create_item must have grown the pool to at least
		// m_index + 1 rows first.
		GameObject item = m_clones[m_index];
		UIActivityItem ui = item.GetComponent<UIActivityItem>();
		// Clearing these before SetUIData keeps a reused row from showing a previous row's
		// callbacks, prices, text or item frames.
		ui.m_delegateReceive = null;
		ui.m_delegateReceiveDlg = null;
		ui.m_delegateClick = null;
		ui.m_delegateGoto = null;
		ui.m_nowprice.gameObject.SetActive(false);
		ui.m_curprice.gameObject.SetActive(false);
		ui.m_YuekaDes.text = string.Empty;
		ui.m_button.transform.localPosition = new Vector3(-70, -25, 0);
		ui.text_nowprice.text = string.Empty;
		ui.text_schedule.text = string.Empty;
		// Uses indices from m_itemframe to reach m_flags as well, so m_flags needs at least as
		// many entries. Frames are renamed item0, item1 and so on.
		for (int i = 0; i < ui.m_itemframe.Count; i++)
		{
			NGUITools.SetActive(ui.m_itemframe[i], false);
			ui.m_flags[i].gameObject.SetActive(false);
			ui.m_itemframe[i].name = "item" + i;
		}
		return item;
	}

	/// <summary>
	/// 创建等量物品栏
	/// </summary>
	/// <param name="_count">Count.</param>
	public void Create_item(int _count)
	{
		// Grows the pool only by the shortfall and never destroys rows; extra rows are just
		// hidden.
		if (_count > m_clones.Count)
		{
			int missing = _count - m_clones.Count;
			for (int i = 0; i < missing; i++)
			{
				var clone = Instantiate(m_gridItem) as GameObject;
				clone.transform.parent = m_Grid.transform; //新建隶属 
				clone.transform.localPosition = new Vector3(0, 0, 0);
				clone.transform.localScale = new Vector3(1, 1, 1);
				m_clones.Add(clone);
			}
		}
		else if (_count < m_clones.Count)
		{
			// Hides rows from the end of the pool. For example, with 5 rows and a count of 3, the
			// surplus is 2, so the rows at indices 4 and 3 are hidden.
			int surplus = m_clones.Count - _count;
			for (int i = 0; i < surplus; i++)
			{
				NGUITools.SetActive(m_clones[m_clones.Count - 1 - i], false);
			}
		}
	}

	public void RefreshGrid()
	{
	}

	/// <summary>
	/// 移除所有元素
	/// </summary>
	public void RemoveAll()
	{
		Debug.Log("RemoveAll " + m_clones.Count);
		if (m_clones != null)
		{
			foreach (var clone in m_clones)
			{
				Debug.Log("RemoveAll " + clone.name);
				Destroy(clone);
			}
			// The list is cleared after the loop, so the next AddGridItem call starts with an
			// empty pool and clones new rows.
			m_Grid.keepWithinPanel = true;
			m_Grid.repositionNow = true;
			m_clones.Clear();
		}
		else
			m_clones = new List<GameObject>();
	}
}
