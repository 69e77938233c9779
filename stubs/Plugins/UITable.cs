// Stand-in for NGUI's UITable: lays its active children out in one row, each cell as wide as its child's widgets' bounds, at Start, on Reposition and when repositionNow is set.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public bool keepWithinPanel = false;
    /// Set to lay the table out again on its next Update.
    public bool repositionNow = false;

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (repositionNow) Reposition();
    }

    /// Left to right: each child's widgets start where the previous cell ends, their top at the table's origin; a cell spans the widgets and the child's origin.
    public virtual void Reposition()
    {
        repositionNow = false;
        float xOffset = 0f;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!NGUITools.GetActive(t.gameObject)) continue;
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t);
            Vector3 scale = t.localScale;
            b = new Bounds(Vector3.Scale(b.center, scale), Vector3.Scale(b.size, scale));
            Vector3 pos = t.localPosition;
            pos.x = xOffset + b.extents.x - b.center.x;
            pos.y = -b.extents.y - b.center.y;
            t.localPosition = pos;
            Bounds cell = new Bounds();
            cell.Encapsulate(b);
            xOffset += cell.size.x;
        }
        if (keepWithinPanel)
        {
            UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (sv != null) sv.RestrictWithinBounds(true);
        }
    }
}
