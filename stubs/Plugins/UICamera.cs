// Stand-in for NGUI's UICamera: delivers input messages (Notify) to objects as NGUI's event camera would; no ray casting.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();

    public static OnScreenResize onScreenResize;
    public static RaycastHit lastHit;

    static bool mNotifying = false;

    /// Sends funcName(obj) to go when go is active in the hierarchy.
    /// Notifications raised while one is delivered are dropped.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying || !NGUITools.GetActive(go)) return;
        mNotifying = true;
        try { go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver); }
        finally { mNotifying = false; }
    }
}
