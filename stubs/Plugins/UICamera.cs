// Stand-in for NGUI's UICamera: holds the current input state and delivers input messages (Notify) to objects as NGUI's event camera would; no ray casting.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos, lastPos, delta, totalDelta;
        public GameObject last, current, pressed, dragged;
        public float clickTime;
        public bool pressStarted, dragStarted;
    }

    public delegate void OnScreenResize();

    public static List<UICamera> list = new List<UICamera>();
    public static OnScreenResize onScreenResize;
    public static UICamera current;
    public static MouseOrTouch currentTouch;
    public static RaycastHit lastHit;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;
    public static GameObject genericEventHandler;

    static bool mNotifying = false;


    void Awake() { if (!list.Contains(this)) list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    /// Sends funcName(obj) to go (and the generic handler) when go is active in the hierarchy,
    /// with currentTouch pointing at go. Notifications raised while one is delivered are dropped.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying || !NGUITools.GetActive(go)) return;
        mNotifying = true;
        try
        {
            if (currentTouch == null) currentTouch = new MouseOrTouch();
            currentTouch.last = currentTouch.current;
            currentTouch.current = go;
            if (funcName == "OnPress" && obj is bool)
            {
                currentTouch.pressed = (bool)obj ? go : null;
                if ((bool)obj) currentTouch.pressStarted = true;
            }
            else if (funcName == "OnDrag" && obj is Vector2)
            {
                currentTouch.delta = (Vector2)obj;
                currentTouch.totalDelta += currentTouch.delta;
                currentTouch.dragged = go;
            }
            else if (funcName == "OnSelect" && obj is bool) selectedObject = (bool)obj ? go : null;
            else if (funcName == "OnHover" && obj is bool) hoveredObject = (bool)obj ? go : null;
            else if (funcName == "OnClick" || funcName == "OnDoubleClick") currentTouch.clickTime = Time.time;
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
            if (genericEventHandler != null && genericEventHandler != go)
                genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
        finally { mNotifying = false; }
    }
}
