/*
 * Keeps a pool of mission rows cloned from the hidden template at Grid/Mission and fills them from
 * a data list. AddGridItem first sizes the pool with Create_item, then walks the data and takes
 * rows in order through Get_item and m_index. For each row it copies the data and the four
 * callbacks, names the row and shows it. Rows beyond the list stay hidden but are kept for reuse.
 * RefreshGrid repositions the grid and resets the scroll view.
 */
using static CustomData_ZX;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UICarnivalGrid : MonoBehaviour
{
    #region 默认参数(gridItem,clones,grid)
    /// <summary>
    /// Pool of cloned rows; it grows on demand and never shrinks.
    /// </summary>
    List<GameObject> m_clones;
    GameObject m_gridItem = null;
    UIGrid m_Grid = null;
    #endregion
    public Uigroid_animation m_gg;
    public int m_index;
    public UICarnivalItem.delegateGoto m_Goto = null;
    public UICarnivalItem.delegateReceive m_Receive = null;
    public UICarnivalItem.delegateRecharge m_Recharge = null;
    public UICarnivalItem.delegateClick m_Click = null;
    /// <summary>
    /// Finds the template and hides it so only clones show. Awake must run before AddGridItem,
    /// because that method uses m_clones.
    /// </summary>
    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Mission").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        m_gg = transform.Find("Grid").GetComponent<Uigroid_animation>();
        
    }
    //添加物体
    public void AddGridItem(List<UICarnivalItem.CElementStruct> datas)
    {
        Create_item(datas.Count);
      
        if (null == m_gridItem)
        {
            m_gridItem = transform.Find("Grid/Mission").gameObject;
            NGUITools.SetActive(m_gridItem, true);
        }

        if (null == m_Grid)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }
        // Get_item reads m_index before it is incremented, so the first data entry takes clone 0.
        m_index = 0;
        foreach (UICarnivalItem.CElementStruct data in datas)
        {
            GameObject go = Get_item();
            m_index++;
            go.GetComponent<UICarnivalItem>().SetUIData(data);
            go.GetComponent<UICarnivalItem>().m_delegateGoto = m_Goto;
            go.GetComponent<UICarnivalItem>().m_delegateReceive = m_Receive;
            go.GetComponent<UICarnivalItem>().m_delegateRecharge = m_Recharge;
            go.GetComponent<UICarnivalItem>().m_delegateClick = m_Click;
            // Names decide the UIGrid sort order; the format strings and the 50000 offset group
            // receivable, finished and other missions separately.
            if (data.m_state == UICarnivalItem.EBtnState.EReceive)
            {
                go.name = (data.m_guid).ToString("00000");
            }
            else if (data.m_state == UICarnivalItem.EBtnState.EFinished)
            {
                // For example, guid 12 in the finished state is named "50012".
                go.name = (50000u + data.m_guid).ToString();
            }
            else
            {
                // In the custom format "20000" the leading 2 is a literal and the zeros pad, so
                // guid 12 becomes "20012". The receivable format gives "00012" for the same guid.
                go.name = (data.m_guid).ToString("20000");
            }
            NGUITools.SetActive(go, true);
        }
    }
    #region clone
    /// <summary>
    /// Returns the clone at m_index and clears its callbacks and reward slots, hiding each slot and
    /// renaming it "item0", "item1" and so on, so nothing from a previous fill survives. m_index
    /// must be below m_clones.Count.
    /// </summary>
    public GameObject Get_item()
    {
        GameObject go = m_clones[m_index];
        UICarnivalItem uicomponent = go.GetComponent<UICarnivalItem>();
        uicomponent.m_delegateReceive = null;
        uicomponent.m_delegateGoto = null;
        uicomponent.m_delegateRecharge = null;
        uicomponent.m_delegateClick = null;
        for (int i = 0; i < uicomponent.m_ItemQuality.Count; i++)
        {
            NGUITools.SetActive(uicomponent.m_ItemQuality[i], false);
            uicomponent.m_ItemQuality[i].name = "item" + i;
        }
        return go;
    }
    #endregion
    #region 生成物体
    /// <summary>
    /// Example: with 5 clones, a count of 8 instantiates 3 more under the grid at the origin with
    /// unit scale, and a count of 2 hides the last 3. Equal counts change nothing. Clones copied
    /// from the hidden template start hidden.
    /// </summary>
    public void Create_item(int _count)
    {
        if (_count > m_clones.Count)
        {
            int count = ((_count - m_clones.Count) > 0) ? (_count - m_clones.Count) : 0;//需要产生克隆体的数量
            for (int i = 0; i < count; i++)
            {
                GameObject newChild = Instantiate(m_gridItem) as GameObject;
                newChild.transform.parent = m_Grid.transform;
                newChild.transform.localPosition = new Vector3(0, 0, 0);
                newChild.transform.localScale = new Vector3(1, 1, 1);
                m_clones.Add(newChild);

            }
        }
        else if (_count < m_clones.Count)
        {
            int count = ((m_clones.Count - _count) > 0) ? (m_clones.Count - _count) : 0;//需要隐藏的数量
            for (int i = 0; i < count; i++)
            {
                NGUITools.SetActive(m_clones[m_clones.Count - 1 - i], false);
            }

        }
    }
    #endregion


    /// <summary>
    /// Requires a UIScrollView on this object. Setting repositionNow makes the UIGrid lay out its
    /// children again on its next update.
    /// </summary>
    public void RefreshGrid()
    {
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
        gameObject.GetComponent<UIScrollView>().ResetPosition();
    }
}
