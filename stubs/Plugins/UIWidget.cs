// Stand-in for NGUI's UIRect and UIWidget: keeps a widget's size, colour and anchors (the pivot is the centre); draws nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public float relative = 0f;
        public int absolute = 0;
        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }
        public void Set(float relative, float absolute) { this.relative = relative; this.absolute = Mathf.FloorToInt(absolute + 0.5f); }
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }
    public abstract Vector3[] worldCorners { get; }
    /// The nearest widget or panel above this one.
    public UIRect parent { get { Transform p = transform.parent; return p != null ? NGUITools.FindInParents<UIRect>(p.gameObject) : null; } }
}

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    public bool autoResizeBoxCollider = false;
    [System.NonSerialized] public UIDrawCall drawCall;

    /// <summary>
    /// Setting color or alpha only stores it; NGUI's UIWidget also invalidates the widget, and its
    /// children on an alpha change, so they are redrawn.
    /// </summary>
    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    /// <summary>
    /// This always resizes directly; NGUI's width setter instead moves the horizontal anchors when
    /// the widget is anchored, and respects its aspect-ratio setting.
    /// </summary>
    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    /// At least 2 × 2.
    public void SetDimensions(int w, int h)
    {
        mWidth = Mathf.Max(w, 2);
        mHeight = Mathf.Max(h, 2);
        if (autoResizeBoxCollider) ResizeCollider();
    }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector4 r = drawingDimensions;
        box.center = new Vector3((r.x + r.z) * 0.5f, (r.y + r.w) * 0.5f, box.center.z);
        box.size = new Vector3(r.z - r.x, r.w - r.y, box.size.z);
    }

    /// Local rectangle (left, bottom, right, top) of the widget around its centre.
    public virtual Vector4 drawingDimensions
    {
        get
        {
            float x0 = -0.5f * mWidth, y0 = -0.5f * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    public Vector3[] localCorners
    {
        get
        {
            Vector4 r = drawingDimensions;
            return new Vector3[] { new Vector3(r.x, r.y), new Vector3(r.x, r.w), new Vector3(r.z, r.w), new Vector3(r.z, r.y) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }
}
