/*
 * Builds the new-player reward rows by cloning one hidden template row under a UIGrid. AddGridItem
 * clears earlier clones, makes one clone per data entry, fills it, copies the three delegates onto
 * it and names its two goto controls by row, then asks the grid to lay out again. m_clones tracks
 * the clones so RemoveAll can destroy them before the next build.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UINewPlayerGrid : MonoBehaviour
{
    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    // 事件委托
    public UINewPlayerItem.delegateGoto m_delegateGo;
    public UINewPlayerItem.delegateReceive m_delegateRece;
    public UINewPlayerItem.delegateClick m_delegateCl;

    /// <summary>
    /// The template is hidden here so it never shows as a row; clones made from it start inactive
    /// and are activated once filled.
    /// </summary>
    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Project").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<UINewPlayerItem.CElementStruct> datas)
    {
        RemoveAll();

        // Fallback for a call before Awake; the template is looked up and set active here.
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/Project").gameObject;

            NGUITools.SetActive(m_gridItem, true);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        int j = 0;
        foreach (UINewPlayerItem.CElementStruct data in datas)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_gridItem) as GameObject;
            m_clones.Add(go);
            go.transform.parent = this.m_Grid.transform;
            go.transform.localPosition = new Vector3(0f, 0f, 0f);
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.GetComponent<UINewPlayerItem>().SetUIData(data);
            // The grid's delegates must be set before AddGridItem runs; rows built earlier keep
            // the values copied at that time.
            go.GetComponent<UINewPlayerItem>().m_delegateGoto = m_delegateGo;
            go.GetComponent<UINewPlayerItem>().m_delegateReceive = m_delegateRece;
            go.GetComponent<UINewPlayerItem>().m_delegateClick = m_delegateCl;
            UINewPlayerItem myScript = go.GetComponent<UINewPlayerItem>();
            // Row j names its goto controls 2j and 2j+1, e.g. row 6 gives "12" and "13"; the check
            // below parses the first name back and hides m_Goto1 for rows 0 and 6.
            myScript.m_Goto1.name = (j * 2).ToString();
            myScript.m_Goto2.name = (j*2+1).ToString();
            j++;
            if (int.Parse(myScript.m_Goto1.name) == 12 || int.Parse(myScript.m_Goto1.name) == 0)
            {
                NGUITools.SetActive(myScript.m_Goto1.gameObject, false);
            }
            NGUITools.SetActive(go, true);
        }

        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
    }

    /// <summary>
    /// Destroys every tracked clone and requests a relayout so AddGridItem starts from an empty
    /// grid; if m_clones was never created, only a new empty list is made.
    /// </summary>
    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject go in m_clones)
            {
                UnityEngine.Object.Destroy(go);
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

    /// <summary>
    /// Needs a UIScrollView on the same object; its position is reset after the relayout is
    /// requested.
    /// </summary>
    public void RefreshGrid()
    {
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
        gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

}
