// The tests' one helper: plays the engine's part for a screen. It builds the part of a prefab's hierarchy
// that a test touches, from child paths with the components they carry, and delivers NGUI input.
using System;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    /// <summary>Starts a new scene and makes a root object with children, each spec a path with
    /// optional components: "Frame/BG/btn_Close:UIButton+UISprite".</summary>
    public static GameObject Make(string name, params string[] specs)
    {
        Host.Reset();
        GameObject root = new GameObject(name);
        Build(root, specs);
        return root;
    }

    /// <summary>Adds children to an existing object, as Make does.</summary>
    public static GameObject Build(GameObject root, params string[] specs)
    {
        foreach (string spec in specs)
        {
            string[] parts = spec.Split(':');
            GameObject go = Path(root, parts[0]);
            if (parts.Length > 1)
                foreach (string type in parts[1].Split('+')) go.AddComponent(TypeOf(type));
        }
        return root;
    }

    /// <summary>Finds or makes the object at the path under root.</summary>
    public static GameObject Path(GameObject root, string path)
    {
        Transform t = root.transform;
        foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            Transform next = t.Find(name);
            if (next == null) { next = new GameObject(name).transform; next.SetParent(t, false); }
            t = next;
        }
        return t.gameObject;
    }

    public static T Get<T>(GameObject root, string path) { return root.transform.Find(path).GetComponent<T>(); }

    public static string Text(GameObject root, string path) { return Get<UILabel>(root, path).text; }

    /// <summary>Delivers a click to the object as NGUI's camera does.</summary>
    public static void Click(GameObject go) { UICamera.Notify(go, "OnClick", null); }

    public static void Click(GameObject root, string path) { Click(root.transform.Find(path).gameObject); }

    public static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(); }

    static Type TypeOf(string name)
    {
        return new[] { typeof(UILabel).Assembly, typeof(UIMaster).Assembly }.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name, true);
    }
}
