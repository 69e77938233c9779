// Stand-in for NGUI's UIScrollView: moves its panel's content (transform and clip offset) by drag amount, relative moves and scrolling, kept within the content bounds; no touch dragging.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }

    public Movement movement = Movement.Horizontal;
    public float momentumAmount = 35f;
    [System.NonSerialized] public Vector3 currentMomentum = Vector3.zero;

    [System.NonSerialized] UIPanel mPanel;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal; } }

    public bool canMoveVertically { get { return movement == Movement.Vertical; } }

    /// Bounds of the widgets under the scroll view, in the panel's local space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// Moves the content back to its start (its top-left corner at the panel's).
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this)) return;
        SetDragAmount(0f, 0f, false);
        SetDragAmount(0f, 0f, true);
    }

    /// Scrolls to a fraction of the content: x 0 = left edge, 1 = right; y 0 = top, 1 = bottom.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = panel.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
        float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            if (canMoveHorizontally) pos.x += clip.x - ox;
            if (canMoveVertically) pos.y += clip.y - oy;
            transform.localPosition = pos;
        }
        if (canMoveHorizontally) clip.x = ox;
        if (canMoveVertically) clip.y = oy;
        Vector4 cr = panel.baseClipRegion;
        panel.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
    }

    /// Moves the content by 'relative' (local units), the clip region the other way.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel == null) return;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
    }

    /// Moves the content back inside the clip region: at once, or springing there over frames.
    public bool RestrictWithinBounds(bool instant)
    {
        if (panel == null) return false;
        Bounds b = bounds;
        Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
        if (!canMoveHorizontally) constraint.x = 0f;
        if (!canMoveVertically) constraint.y = 0f;
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (instant) { MoveRelative(constraint); currentMomentum = Vector3.zero; }
        else SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f).strength = 8f;
        return true;
    }

    /// A mouse-wheel step: moves the content along its axis (delta × 25 units, up/left for positive delta), then back within bounds.
    public void Scroll(float delta)
    {
        if (!enabled || !NGUITools.GetActive(gameObject)) return;
        DisableSpring();
        float d = delta * 0.25f * 100f;
        Vector3 offset = canMoveVertically ? new Vector3(0f, -d, 0f) : new Vector3(d, 0f, 0f);
        MoveRelative(offset);
        RestrictWithinBounds(true);
    }
}
