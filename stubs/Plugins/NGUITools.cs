// Stand-in for NGUI's NGUITools: child creation, recursive (de)activation, parent search and destruction helpers.
using UnityEngine;

public static class NGUITools
{

    /// A new empty child of parent, at the parent's origin and on its layer.
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) Attach(parent, go);
        return go;
    }

    /// A copy of prefab (Object.Instantiate) put under parent, at its origin, unrotated, unscaled, on its layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null) Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }
    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    /// Deactivating turns off go itself. Activating turns on go and, when all of its children are
    /// inactive (the older nested scheme), each child in turn, recursively.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        for (int i = 0, imax = t.childCount; i < imax; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0, imax = t.childCount; i < imax; ++i)
            Activate(t.GetChild(i));
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T comp = go.GetComponent<T>();
        for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent) comp = t.gameObject.GetComponent<T>();
        return comp;
    }

    /// Destroys obj at the end of the frame; a GameObject leaves its parent at once.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}
