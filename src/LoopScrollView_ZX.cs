using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Recycling scroll list. It sits on the UIGrid under a UIScrollView, and the grid's children are a
/// pool of rows, each named by the line it shows ("0", "1", …). Row k shows the line of the visible
/// window that equals k modulo the pool size, so when the list scrolls, a row that leaves one end
/// moves to the other end, is renamed to its new line and handed to the item-change delegate for
/// the caller to refill.
/// </summary>
public class LoopScrollView_ZX : MonoBehaviour
{
    public delegate void delegateItemChange(GameObject go);

    public UIScrollView m_scrollView;

    UIGrid m_grid;
    bool m_horizontal;
    List<UIWidget> m_items = new List<UIWidget>();
    int m_count;
    int m_first;
    float m_startOffset;
    delegateItemChange m_itemChange;

    /// <summary>
    /// Takes the grid's children as the row pool, in child order, and names them "0", "1", ….
    /// bHorizontal lays lines left to right; false lays them top to bottom.
    /// </summary>
    public void Init(bool bHorizontal)
    {
        m_horizontal = bHorizontal;
        m_grid = GetComponent<UIGrid>();
        if (m_scrollView == null)
        {
            m_scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        m_items.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject row = transform.GetChild(i).gameObject;
            UIWidget widget = row.GetComponent<UIWidget>();
            if (widget == null)
            {
                widget = row.AddComponent<UIWidget>();
            }
            row.name = i.ToString();
            m_items.Add(widget);
        }
        m_count = m_items.Count;
        m_first = 0;
        m_startOffset = ScrollOffset();
    }

    /// <summary>
    /// itemChange is called with a row whenever it is given a line to show; itemClick, when not
    /// null, becomes every row's click handler.
    /// </summary>
    public void SetDelegate(delegateItemChange itemChange, UIEventListener.VoidDelegate itemClick)
    {
        CheckInit();
        m_itemChange = itemChange;
        if (itemClick != null)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                UIEventListener.Get(m_items[i].gameObject).onClick = itemClick;
            }
        }
    }

    /// <summary>
    /// The rows in pool order; each row's name is the line it shows.
    /// </summary>
    public List<UIWidget> GetItemList()
    {
        CheckInit();
        return new List<UIWidget>(m_items);
    }

    public List<T> GetItemList<T>() where T : Component
    {
        CheckInit();
        List<T> list = new List<T>();
        for (int i = 0; i < m_items.Count; i++)
        {
            list.Add(m_items[i].GetComponent<T>());
        }
        return list;
    }

    /// <summary>
    /// Sets the number of lines. Clones the first row while the view holds more lines than the pool,
    /// lays every row on its line, hides rows past the last line and calls the item-change
    /// delegate for each shown row.
    /// </summary>
    public void UpdateListItem(int count)
    {
        CheckInit();
        m_count = count;
        int need = Mathf.Min(count, VisibleLines() + 1);
        while (m_items.Count > 0 && m_items.Count < need)
        {
            GameObject row = NGUITools.AddChild(gameObject, m_items[0].gameObject);
            m_items.Add(row.GetComponent<UIWidget>());
        }
        m_first = FirstLine();
        for (int i = 0; i < m_items.Count; i++)
        {
            int line = LineOf(i);
            NGUITools.SetActive(m_items[i].gameObject, line < m_count);
            SetLine(i, line, line < m_count);
        }
    }

    void Update()
    {
        if (m_grid == null || m_items.Count == 0 || m_scrollView == null)
        {
            return;
        }
        int first = FirstLine();
        if (first == m_first)
        {
            return;
        }
        m_first = first;
        for (int i = 0; i < m_items.Count; i++)
        {
            int line = LineOf(i);
            if (m_items[i].name != line.ToString())
            {
                SetLine(i, line, true);
            }
        }
    }

    void CheckInit()
    {
        if (m_grid == null)
        {
            Init(m_horizontal);
        }
    }

    // Row k shows the line in [m_first, m_first + pool) that equals k modulo the pool.
    int LineOf(int k)
    {
        int pool = m_items.Count;
        return m_first + ((k - m_first) % pool + pool) % pool;
    }

    void SetLine(int k, int line, bool notify)
    {
        GameObject row = m_items[k].gameObject;
        row.name = line.ToString();
        Vector3 pos = row.transform.localPosition;
        if (m_horizontal)
        {
            pos.x = line * m_grid.cellWidth;
        }
        else
        {
            pos.y = -line * m_grid.cellHeight;
        }
        row.transform.localPosition = pos;
        if (notify && m_itemChange != null)
        {
            m_itemChange(row);
        }
    }

    // The first line at the top (left) of the view, kept so that the pool never runs past the end.
    int FirstLine()
    {
        float cell = m_horizontal ? m_grid.cellWidth : m_grid.cellHeight;
        if (cell <= 0f || m_scrollView == null)
        {
            return 0;
        }
        int first = Mathf.FloorToInt((ScrollOffset() - m_startOffset) / cell);
        return Mathf.Clamp(first, 0, Mathf.Max(0, m_count - m_items.Count));
    }

    // How far the content has been scrolled: the clip offset moves against the content.
    float ScrollOffset()
    {
        if (m_scrollView == null || m_scrollView.panel == null)
        {
            return 0f;
        }
        Vector2 offset = m_scrollView.panel.clipOffset;
        return m_horizontal ? offset.x : -offset.y;
    }

    // Lines that fit in the clipped view; 0 when the panel does not clip.
    int VisibleLines()
    {
        float cell = m_horizontal ? m_grid.cellWidth : m_grid.cellHeight;
        if (cell <= 0f || m_scrollView == null || m_scrollView.panel == null)
        {
            return 0;
        }
        Vector4 clip = m_scrollView.panel.baseClipRegion;
        return Mathf.CeilToInt((m_horizontal ? clip.z : clip.w) / cell);
    }
}
