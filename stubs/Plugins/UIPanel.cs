// Stand-in for NGUI's UIPanel: keeps alpha and the clip region and offset it is given; it clips nothing, so its region and corners are the screen's, moved by the clip offset; draws nothing.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    /// With nothing clipped, a screen-sized region moved by the clip offset.
    public Vector4 finalClipRegion { get { return new Vector4(mClipOffset.x, mClipOffset.y, Screen.width, Screen.height); } }

    public Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w, x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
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

    /// Offset that moves the (min, max) rectangle of content inside the clip region.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float ox = cr.z * 0.5f, oy = cr.w * 0.5f;
        Vector2 minArea = new Vector2(cr.x - ox, cr.y - oy), maxArea = new Vector2(cr.x + ox, cr.y + oy);
        return NGUIMath.ConstrainRect(min, max, minArea, maxArea);
    }
}
