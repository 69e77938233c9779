/*
 * Lays out bag items in rows of five inside a recycling scroll list. ResetGridItem stores the item
 * list and Init prepares the scroll view; whichever of the two runs last triggers BindData.
 * BindData chunks the list into LineItemData rows and fills the pooled row widgets. When the
 * scroll view hands a row object to OnItemChange, that row is refilled from the stored chunks.
 * Clicking a filled slot reports the slot's define id and equip id through m_delegatePopTip.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemContainer : MonoBehaviour
{
    public delegate void delegatePopTip(uint defineid, string equipid);

    public UIGrid m_Grid;
    public delegatePopTip m_delegatePopTip;

    public LoopScrollView_ZX m_scroll;

    public class LineItemData
    {
        /// <summary>
        /// One row of the grid; slots past the end of the item list stay null and are hidden.
        /// </summary>
        public UIBagItem.ItemData[] itemData = new UIBagItem.ItemData[5];
    }

    List<LineItemData> m_listItem = new List<LineItemData>();
    List<UIBagItem.ItemData> m_listItemData;

    bool bInit;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        m_scroll.Init(false);
        m_scroll.SetDelegate(OnItemChange, null);

        // Hides the pooled row objects named "0" to "6" under the scroll view; BindData later
        // shows only as many of them as there are rows.
        for (int i = 0; i < 7; i++)
        {
            GameObject obj = m_scroll.gameObject.transform.Find(i.ToString()).gameObject;
            NGUITools.SetActive(obj, false);
        }
        bInit = true;

        if(m_listItemData != null)
        {
            BindData();
        }
    }

    void PopTip(GameObject obj)
    {
        Debug.Log(obj.GetComponent<UIBagItem>().GetDefineID());
        // m_delegatePopTip is invoked without a null check, so it has to be set before any slot
        // can be clicked.
        m_delegatePopTip(obj.GetComponent<UIBagItem>().GetDefineID(), obj.GetComponent<UIBagItem>().GetEquipID());
    }

    public void ResetGridItem(List<UIBagItem.ItemData> ItemList)
    {
        m_listItemData = ItemList;

        if(bInit)
        {        
            BindData();
        }
    }

    void BindData()
    {
        if(m_Grid == null)
        {
            m_Grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        }

        Debug.Log("Before:m_Grid.localPosition =  " + m_Grid.transform.localPosition);

        // RemoveAll empties the row chunks, so a repeated bind starts from an empty list instead
        // of appending to the previous rows.
        RemoveAll();

        Debug.Log("After:m_Grid.localPosition =  " + m_Grid.transform.localPosition);

        int num = m_listItemData.Count;
        // The row count is the item count divided by five, rounded up. For example, 12 items give
        // 12/5 = 2 rows plus one for the remainder, so 3 rows, and the third row holds indexes 10
        // and 11 followed by three null slots.
        int lineNum = num / 5;
        if (num % 5 != 0)
        {
            lineNum++;
        }

        for (int line = 0; line < lineNum; ++line)
        {
            LineItemData data = new LineItemData();
            for (int i = 0; i < 5; i++)
            {
                int index = line * 5 + i;
                if (index < num)
                {
                    data.itemData[i] = m_listItemData[index];
                }
                else
                {
                    data.itemData[i] = null;
                }
            }

            m_listItem.Add(data);
        }

        List<UIWidget> items = m_scroll.GetItemList();
        for (int i = 0; i < items.Count; ++i)
        {
            NGUITools.SetActive(items[i].gameObject, i < m_listItem.Count);

            if (i < m_listItem.Count)
            {
                SetLookList(items[i].transform, i);
            }
        }

        m_Grid.Reposition();
        // Pooled widgets past the row count were hidden above; the scroll view is given the full
        // row count here.
        m_scroll.UpdateListItem(m_listItem.Count);
        m_scroll.m_scrollView.ResetPosition();

        Debug.Log("After repsotion :m_Grid.localPosition =  " + m_Grid.transform.localPosition);
    }

    public void RemoveAll()
    {
        m_listItem.Clear();
        m_Grid.Reposition();
        m_scroll.m_scrollView.ResetPosition();
    }

    void SetLookList(Transform transform, int nLineIndex)
    {
        // Each row object has slot children named "0" to "4", matching the itemData indexes.
        for(int i = 0; i < 5; i++)
        {
            GameObject obj = transform.Find(i.ToString()).gameObject;
            if(m_listItem[nLineIndex].itemData[i] != null)
            {
                NGUITools.SetActive(obj, true);

                UIBagItem item = obj.GetComponent<UIBagItem>();
                item.SetItemData(m_listItem[nLineIndex].itemData[i]);

                // The red point follows m_bCanCompose of the item in that slot.
                NGUITools.SetActive(item.transform.Find("redpoint").gameObject, m_listItem[nLineIndex].itemData[i].m_bCanCompose);

                UIEventListener listener = obj.GetComponent<UIEventListener>();
                listener.onClick = PopTip;
            }
            else
            {
                NGUITools.SetActive(obj, false);
            }
        }
    }

    public void OnItemChange(GameObject go)
    {
        if (m_listItem == null)
        {
            return;
        }

        // The row object's name is parsed as the row index it shows, so a non-numeric name makes
        // int.Parse throw.
        int index = int.Parse(go.name);
        SetLookList(go.transform, index);
    }
}
