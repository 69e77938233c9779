// Stand-in for NGUI's SpringPosition: springs an object toward a target (local or world) position over frames, then calls onFinished.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPosition current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace = false;
    public bool ignoreTimeScale = false;
    public bool updateScrollView = false;
    public OnFinished onFinished;

    protected virtual void Update()
    {
        Transform trans = transform;
        Vector3 pos = worldSpace ? trans.position : trans.localPosition;
        pos = NGUIMath.SpringLerp(pos, target, strength, Time.deltaTime);
        bool done = (pos - target).sqrMagnitude < 0.01f;
        if (done) { pos = target; enabled = false; }
        if (worldSpace) trans.position = pos; else trans.localPosition = pos;
        if (done && onFinished != null)
        {
            current = this;
            try { onFinished(); }
            finally { current = null; }
        }
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled) sp.enabled = true;
        return sp;
    }
}
