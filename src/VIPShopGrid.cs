/*
 * Keeps a pool of row clones made from the hidden template "Grid/Item" under a child UIGrid.
 * AddGridItem hides every pooled row, then fills the first rows from the data list, cloning the
 * template only when the pool is too short, and passes m_delegate to each row. Clones are never
 * destroyed, so the pool only grows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// vip shop grid control
/// </summary>
public class VIPShopGrid : MonoBehaviour
{
    private List<GameObject> m_clones;

    private GameObject m_gridItem;

    private UIGrid m_Grid;

    /// <summary>
    /// Copied to each row on every AddGridItem call, so it must be set before that call.
    /// </summary>
    public VIPShopItem.deletevip m_delegate;

    // Use this for initialization
    void Awake()
    {
        m_clones = new List<GameObject>();

        m_gridItem = transform.Find("Grid/Item").gameObject;
        NGUITools.SetActive(m_gridItem, false);

        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<VIPShopItem.CElementStruct> datas)
    {
        RemoveAll();

        //if null abnormal
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/Item").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }

        //if null abnormal
        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        //add grid item
        int dataLen = datas.Count;
        int cloneLen = m_clones.Count;

        for (int i = 0; i < dataLen; i++)
        {
            VIPShopItem.CElementStruct e = datas[i];
            GameObject go;

            // Rows past the data count stay hidden by RemoveAll. For example, 5 pooled rows and 3
            // items reuse rows 0 to 2 and leave rows 3 and 4 hidden.
            if (i < cloneLen)
            {
                go = m_clones[i];
            }
            //else add new
            else
            {
                go = GameObject.Instantiate(m_gridItem) as GameObject;
                m_clones.Add(go);
                go.transform.parent = m_Grid.transform;
                go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }

            //set item data
            go.GetComponent<VIPShopItem>().SetVIPShopData(e);
            go.GetComponent<VIPShopItem>().m_delegatevip = m_delegate;
            //active this item
            NGUITools.SetActive(go, true);
        }

        m_Grid.keepWithinPanel = true;
        // repositionNow makes the UIGrid lay out its active children again on its next update.
        m_Grid.repositionNow = true;
    }

    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject go in m_clones)
            {
                NGUITools.SetActive(go, false);
            }
            //update grid
            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
        }
        //if null reset
        else
        {
            m_clones = new List<GameObject>();
        }
    }

    /// <summary>
    /// Needs a UIScrollView on this same object, or GetComponent returns null and the call throws.
    /// </summary>
    public void RefreshGrid()
    {
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;

        //reset positon
        gameObject.GetComponent<UIScrollView>().ResetPosition();
    }
}
