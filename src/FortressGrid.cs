/*
 * Builds a scrolling list of FortressItem rows from the template child "Grid/BG", which Awake
 * finds and hides. AddGridItem hides every existing row, then walks the data, reusing rows by
 * index and cloning the template only when it runs out. Rows are never destroyed, so surplus ones
 * just stay hidden. Each row gets its data and the three handler delegates, and then the UIGrid is
 * asked to reposition.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortressGrid : MonoBehaviour {
	GameObject m_gridItem;
	UIGrid m_Grid;
	private List<GameObject> m_clones = new List<GameObject>();
	public FortressItem.delegateAccept m_accept;
	public FortressItem.delegateFinish m_finish;
	public FortressItem.delegateReceive m_receive;

	void Awake()
	{
		m_clones = new List<GameObject>();
		m_gridItem = transform.Find("Grid/BG").gameObject;
		NGUITools.SetActive(m_gridItem, false);
		m_Grid = transform.Find ("Grid").GetComponent<UIGrid> ();
	}

	public void AddGridItem(List<FortressItem.CElementStruct> datas)
	{
		RemoveAll ();
		// Looks the template up again when Awake has not run yet, and this time leaves it active.
		if (m_gridItem == null) {
			m_gridItem = transform.Find ("Grid/BG").gameObject;
			NGUITools.SetActive (m_gridItem, true);
		}
        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        int index = 0;
        foreach (FortressItem.CElementStruct item in datas)
        {
            GameObject mine;
            // Row index matches data index, so three items after an earlier five reuse rows 0 to
            // 2, and rows 3 and 4 stay hidden from RemoveAll.
            if (m_clones.Count > index)
            {
                mine = m_clones[index];
            }
            else
            {
                mine = Instantiate(m_gridItem) as GameObject;
                //添加到容器
                mine.transform.parent = m_Grid.transform;
                mine.transform.localPosition = new Vector3(0, 0, 0);
                mine.transform.localScale = new Vector3(1, 1, 1);
                m_clones.Add(mine);
            }
            mine.GetComponent<FortressItem>().SetUIData(item);
            // The delegates are copied on every call, so reused rows pick up whatever handlers the
            // grid holds now.
            mine.GetComponent<FortressItem>().m_delegateAccept = m_accept;
            mine.GetComponent<FortressItem>().m_delegateFinish = m_finish;
            mine.GetComponent<FortressItem>().m_delegateReceive = m_receive;
            index++;
            NGUITools.SetActive(mine.gameObject, true);
        }

        m_Grid.keepWithinPanel = true;
        // Makes the UIGrid re-lay out its active children on its next update.
        m_Grid.repositionNow = true;
	}

	public void RemoveAll()
	{
		foreach (GameObject item in m_clones) {
			NGUITools.SetActive (item, false);
		}
	}

    /// <summary>
    /// Needs a UIScrollView on this same object, or the last step throws.
    /// </summary>
    public void RefreshGrid()
    {
        //重新排列位置
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
        //停止拖拽
        this.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }
}
