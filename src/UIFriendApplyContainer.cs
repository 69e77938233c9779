/*
 * Builds the friend-request rows. SetList destroys the previous clones, instantiates the item
 * prefab once per entry under the grid, and lays the rows out. Each row reaches the agree and
 * refuse delegates by looking two parents up, so rows must stay children of m_Grid, and m_Grid
 * must be a child of this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIFriendApplyContainer : MonoBehaviour
{
    //__Container
    public GameObject m_gridItem; //One FriendApply item (prefab)
    public UIGrid m_Grid;
    //List 
    private List<GameObject> m_clones = new List<GameObject>();
    //delegate Agree
    public delegateAgree m_delegateAgree;
    public delegateRefuse m_delegateRefuse;

    public delegate void delegateAgree(Guid guid);
    public delegate void delegateRefuse(Guid guid);
    public void SetList(List<UIFriendApplyItem.FriendData> ItemList)
    {
        RemoveAll();
        if (m_gridItem == null)
        {
            Debug.Log("m_gridItem = null");
        }
        if (m_Grid == null)
        {
            Debug.Log("m_Grid = null");
        }
        foreach (UIFriendApplyItem.FriendData fd in ItemList)
        {
            GameObject itemNode = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(itemNode);
            itemNode.transform.parent = m_Grid.transform;
            // Position and scale are reset after parenting, so each clone starts at the grid's
            // origin at unit scale before the grid places it.
            itemNode.transform.localPosition = new Vector3(0, 0, 0);
            itemNode.transform.localScale = new Vector3(1, 1, 1);
            itemNode.GetComponent<UIFriendApplyItem>().SetData(fd);
            NGUITools.SetActive(itemNode, true);
        }
        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        // Unity removes destroyed clones only at the end of the frame, so a second layout is
        // requested for the grid's next update.
        m_Grid.repositionNow = true;
    }
    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject node in m_clones)
            {
                Destroy(node);
            }
            m_clones.Clear();
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }
}
