// Stand-in for NGUI's UICenterOnChild: centres the scroll view on a chosen child (or the child nearest the panel centre) by springing its panel.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    [System.NonSerialized] UIScrollView mScrollView;

    UIScrollView scrollView
    {
        get { if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return mScrollView; }
    }

    protected virtual void Start() { Recenter(); }

    /// Centres on the active child closest to the panel's centre.
    public void Recenter()
    {
        UIScrollView sv = scrollView;
        if (sv == null || sv.panel == null) return;
        Vector3[] corners = sv.panel.worldCorners;
        Vector3 center = (corners[2] + corners[0]) * 0.5f;
        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - center).sqrMagnitude;
            if (d < min) { min = d; closest = t; }
        }
        CenterOn(closest, center);
    }

    public void CenterOn(Transform target)
    {
        UIScrollView sv = scrollView;
        if (sv != null && sv.panel != null)
        {
            Vector3[] corners = sv.panel.worldCorners;
            CenterOn(target, (corners[2] + corners[0]) * 0.5f);
        }
    }

    /// <summary>
    /// Unlike NGUI's UICenterOnChild, which also records the centred object, raises onCenter and
    /// passes onFinished to the spring, this stub only starts the spring.
    /// </summary>
    void CenterOn(Transform target, Vector3 panelCenter)
    {
        UIScrollView sv = scrollView;
        if (target != null && sv != null && sv.panel != null)
        {
            Transform panelTrans = sv.panel.transform;
            Vector3 offset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
            offset.z = 0f;
            sv.currentMomentum = Vector3.zero;
            SpringPanel.Begin(sv.panel.gameObject, panelTrans.localPosition - offset, springStrength);
        }
    }
}
