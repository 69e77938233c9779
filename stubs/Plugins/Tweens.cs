// Stand-in for NGUI's TweenPosition, TweenScale, TweenAlpha and TweenTransform: apply a UITweener's factor to position, scale, widget/panel alpha or a transform moving to another.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// The alpha of the object's widget or panel (or, failing those, its first child widget).
    UIRect rect
    {
        get
        {
            UIRect r = GetComponent<UIRect>();
            return r != null ? r : GetComponentInChildren<UIRect>();
        }
    }

    public float value
    {
        get { UIRect r = rect; return r != null ? r.alpha : 1f; }
        set { UIRect r = rect; if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public override void SetStartToCurrentValue() { from = value; }
}

public class TweenTransform : UITweener
{
    public Transform to;

    [System.NonSerialized] Vector3 mPos;
    [System.NonSerialized] Quaternion mRot;
    [System.NonSerialized] Vector3 mScale;

    /// Moves from where the object was at the start to 'to' in world position, rotation and local scale.
    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform t = transform;
        if (factor == 0f || mScale == Vector3.zero) { mPos = t.position; mRot = t.rotation; mScale = t.localScale; }
        t.position = mPos * (1f - factor) + to.position * factor;
        t.localScale = mScale * (1f - factor) + to.localScale * factor;
        t.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
    }
}
