// Stand-in for NGUI's UIGrid: lays its (active) children out in fixed-size cells, optionally sorted, at Start, on Reposition and when repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool keepWithinPanel = false;
    /// Set to lay the grid out again on its next Update.
    public bool repositionNow = false;

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (repositionNow) Reposition();
    }

    public static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }

    /// The active children, in sorting order.
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (NGUITools.GetActive(t.gameObject)) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort(SortByName);
        return list;
    }

    /// Horizontal: one row, x = cellWidth × index; Vertical: one column, y = -cellHeight × index.
    public virtual void Reposition()
    {
        repositionNow = false;
        int x = 0;
        foreach (Transform t in GetChildList())
        {
            Vector3 pos = t.localPosition;
            t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, 0f, pos.z) : new Vector3(0f, -cellHeight * x, pos.z);
            ++x;
        }
        if (keepWithinPanel) ConstrainWithinPanel();
    }

    public void ConstrainWithinPanel()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv != null) sv.RestrictWithinBounds(true);
    }
}
