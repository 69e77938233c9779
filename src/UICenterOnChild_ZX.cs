/*
 * Scales, tints and lifts the items of a scroll view according to their distance from the panel
 * centre, and marks the item nearest full size as selected. OnScrollEffect does the work; Awake
 * runs it once, and any later runs must be called from outside. Each child of this object needs a
 * first child that carries a UISprite and a collider, and that child needs its own first child
 * with a UISprite.
 */
using UnityEngine;

[RequireComponent(typeof(UICenterOnChild))]
public class UICenterOnChild_ZX : MonoBehaviour 
{
    public UIScrollView mScrollView;
    Transform selectedItem;
    public float m_scaleFactor = 1.2f;
    public float m_selectScale = 2.0f;
    public float m_eventOffset = 0.25f; //触发事件范围
    public int m_posOffset = -200;

    public Transform SelectedItem
    {
        get { return selectedItem; }
    }

    void OnEnable()
    {
    }

    void Awake()
    {
        OnScrollEffect();
    }

    public void OnScrollEffect()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
        }

        if ((mScrollView == null) || (mScrollView.panel == null)) return;

        Vector3[] corners = mScrollView.panel.worldCorners;
        Vector3 center = (corners[2] + corners[0]) * 0.5f;
        // Offsets the centre against the current momentum, scaled by a tenth of momentumAmount;
        // the momentum is then zeroed, which stops any ongoing drift.
        Vector3 dynScrolllView = center - mScrollView.currentMomentum * (mScrollView.momentumAmount * 0.1f);

        mScrollView.currentMomentum = Vector3.zero;

        Transform trans = transform;
        for (int i = 0, imax = trans.childCount; i < imax; ++i)
        {
            Transform t = trans.GetChild(i).GetChild(0);

            float distance = 0f;

            if (mScrollView.movement == UIScrollView.Movement.Horizontal)
            {
                distance = Mathf.Abs(t.position.x - dynScrolllView.x);
            }
            else
            {
                distance = Mathf.Abs(t.position.y - dynScrolllView.y);
            }
            // Distance is in world units and is clamped to 0..1; with the defaults 1.2 and 2,
            // distance 0 gives scale 2 and distance 1 gives about 1.17.
            distance = Mathf.Clamp(distance, 0.0f, 1.0f);
            float scale = ((m_scaleFactor - distance) / m_scaleFactor) * (m_selectScale - 1) + 1;
            t.localScale = Vector3.one * scale;

            // With the defaults the window is scale 1.75 to 2.25, reached only when the distance
            // is under 0.3; the last item in range becomes SelectedItem, and if no item is in
            // range the previous selection is kept.
            if (t.localScale.x > 1.0f * (m_selectScale - m_eventOffset) && t.localScale.x < 1.0f * (m_selectScale + m_eventOffset))
            {
                t.GetComponent<UISprite>().color = Color.white;
                t.GetChild(0).GetComponent<UISprite>().color = Color.white;
                selectedItem = t.parent;
                t.collider.enabled = true;
            }
            else
            {
                t.GetComponent<UISprite>().color = Color.gray;
                t.GetChild(0).GetComponent<UISprite>().color = Color.gray;
                t.collider.enabled = false;
            }

            //缩放效果
            t.localPosition = new Vector3(t.localPosition.x, -(scale - 1.0f) * m_posOffset, t.localPosition.z);

        }
    }
}
