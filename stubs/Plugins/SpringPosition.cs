// Stand-in for NGUI's SpringPosition: springs an object toward a target local position over frames, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    protected virtual void Update()
    {
        Transform trans = transform;
        Vector3 pos = NGUIMath.SpringLerp(trans.localPosition, target, strength, Time.deltaTime);
        if ((pos - target).sqrMagnitude < 0.01f) { pos = target; enabled = false; }
        trans.localPosition = pos;
    }
}
