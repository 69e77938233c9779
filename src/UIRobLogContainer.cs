/*
 * Builds rob log rows by cloning m_gridItem under m_Grid, one row per LogData, after destroying
 * the earlier rows kept in m_clones.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIRobLogContainer : MonoBehaviour
{
    public GameObject m_gridItem;
    public UIGrid m_Grid;

    private List<GameObject> m_clones = new List<GameObject>();


    public void SetList(List<UIRobLogItem.LogData> ItemList)
    {
        //其实无需删除然后重绘
        RemoveAll();

        // A missing template or grid is only logged, and the method then carries on.
        if (m_gridItem == null)
        {
            Debug.Log("m_gridItem = null");
        }
        if (m_Grid == null)
        {
            Debug.Log("m_Grid = null");
        }
        foreach (UIRobLogItem.LogData data in ItemList)
        {
            //clone出每行
            GameObject clone = UnityEngine.GameObject.Instantiate(m_gridItem) as GameObject;
            

            //使其父节点为Grid
            m_clones.Add(clone);
            // Each row goes under the grid at local origin with unit scale, and its data is set
            // before it is activated.
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.GetComponent<UIRobLogItem>().SetData(data);

            NGUITools.SetActive(clone, true);
        }
        // Reposition lays out the rows now, and repositionNow repeats the layout on the grid's
        // next update.
        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;

    }


    public void RemoveAll()
    {
        // Destroys every clone and empties the list; a null list is replaced with a new empty one.
        if (m_clones != null)
        {
            foreach (var clone in m_clones)
            {
                Destroy(clone);
            }
            m_clones.Clear();
        }
        else
        {
            m_clones = new List<GameObject>();
        }

    }


}
