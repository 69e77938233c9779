/*
 * Builds a list of leisure rows under an NGUI UIGrid from a hidden template child and reports row
 * clicks as numeric ids. Awake caches the template at Grid/Leisure, hides it and caches the grid.
 * AddGridItem clears earlier rows, clones the template once per data entry and asks the grid to
 * lay them out. OnClick passes the clicked row's gid to m_delegate, so callers must set it before
 * rows can be clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeisureGrid : MonoBehaviour {

    /// <summary>
    /// Every row created by AddGridItem, kept so RemoveAll can destroy them; the template itself is
    /// never added.
    /// </summary>
    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    public LeisureItem.deleteleisure m_delegate;
	void Awake () {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Leisure").gameObject;
        // The template stays hidden so only clones appear; each clone is activated explicitly in
        // AddGridItem.
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
	}

    /// <summary>
    /// RemoveAll destroys the old clones and empties m_clones before the new rows are built.
    /// </summary>
    public void AddGridItem(List<LeisureItem.CElementStruct> datas)
    {
        RemoveAll();
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/Leisure").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        foreach (LeisureItem.CElementStruct item in datas)
        {
            GameObject childGO = (GameObject)Object.Instantiate(m_gridItem);
            m_clones.Add(childGO);
            childGO.transform.parent = m_Grid.transform;
            childGO.transform.localPosition = new Vector3(0, 0, 0);
            childGO.transform.localScale = new Vector3(1, 1, 1);
            childGO.GetComponent<LeisureItem>().SetLeisureData(item);
            // Clicks on a row land in OnClick, which reads back the entry stored on the row by
            // SetLeisureData.
            childGO.GetComponent<UIEventListener>().onClick = OnClick;
            // Row objects are named by their gid, so a row can be found by name in the hierarchy.
            childGO.name = item.m_gid.ToString();
            NGUITools.SetActive(childGO, true);
        }
        m_Grid.keepWithinPanel = true;
        // repositionNow makes the UIGrid lay out its children again on its next update, including
        // the rows just added.
        m_Grid.repositionNow = true;
    }

    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (var item in m_clones)
            {
                Destroy(item);
            }
            m_clones.Clear();
            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
        }
        else
        {
            m_clones = new List<GameObject>();
        }
        
    }

    public void RefreshGrid()
    {
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
        this.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    void OnClick(GameObject obj)
    {
        // The int gid is turned into a uint by formatting it as text and parsing that text.
        m_delegate((uint.Parse(obj.GetComponent<LeisureItem>().GetLeisureData().m_gid.ToString())));
    }

}
