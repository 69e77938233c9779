// The tests' one helper: plays the engine's part for a screen. It builds the part of a prefab's hierarchy
// that a test touches, from child paths with the components they carry, and delivers NGUI input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

    /// <summary>Adds script T to go as a prefab holds it: its public fields are filled before Awake runs,
    /// each spec "field=path" (paths under go, built as Build does: "m_icon=Icon:UISprite"; "a,b" for an
    /// array or list; "field=" for go itself) with the object there or its component of the field's type,
    /// added where missing; then fill sets the rest.</summary>
    public static T Add<T>(GameObject go, Action<T> fill, params string[] fields) where T : Component
    {
        bool was = go.activeSelf;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        foreach (string[] kv in fields.Select(f => f.Split('=')))
        {
            FieldInfo f = typeof(T).GetField(kv[0]);
            Type t = f.FieldType, e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : t;
            object[] v = kv[1].Split(',').Select(spec =>
            {
                GameObject at = Path(Build(go, spec), spec.Split(':')[0]);
                return e == typeof(GameObject) ? at : (object)(at.GetComponent(e) ?? at.AddComponent(e));
            }).ToArray();
            if (t.IsArray) { Array a = Array.CreateInstance(e, v.Length); v.CopyTo(a, 0); f.SetValue(c, a); }
            else if (t.IsGenericType) { IList l = (IList)Activator.CreateInstance(t); foreach (object o in v) l.Add(o); f.SetValue(c, l); }
            else f.SetValue(c, v[0]);
        }
        if (fill != null) fill(c);
        go.SetActive(was);
        return c;
    }

    public static T Add<T>(GameObject go, params string[] fields) where T : Component { return Add<T>(go, null, fields); }

    public static T Get<T>(GameObject root, string path) { return root.transform.Find(path).GetComponent<T>(); }

    public static string Text(GameObject root, string path) { return Get<UILabel>(root, path).text; }

    public static bool On(GameObject root, string path) { return root.transform.Find(path).gameObject.activeSelf; }

    /// <summary>Delivers a click to the object as NGUI's camera does.</summary>
    public static void Click(GameObject go) { UICamera.Notify(go, "OnClick", null); }

    public static void Click(GameObject root, string path) { Click(root.transform.Find(path).gameObject); }

    /// <summary>Delivers a press (true) or its release (false) as NGUI's camera does.</summary>
    public static void Press(GameObject go, bool pressed) { UICamera.Notify(go, "OnPress", pressed); }

    public static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(); }

    /// <summary>A panel's close callback that logs "closed" and its argument.</summary>
    public static UIMaster.CloseCallback Closed(List<string> log) { return b => { log.Add("closed " + b); return true; }; }

    /// <summary>An icon as the prefabs hold it: a quality sprite with "icon" and "amount" children.</summary>
    public static UIIconComponent Icon(GameObject root, string path)
    {
        Build(root, path + ":UISprite", path + "/icon:UISprite", path + "/amount:UILabel");
        return Path(root, path).AddComponent<UIIconComponent>();
    }

    static Type TypeOf(string name)
    {
        return new[] { typeof(UILabel).Assembly, typeof(UIMaster).Assembly }.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name, true);
    }
}

/// <summary>A test class that sets the logic's static look-ups; they are unset again after each test.</summary>
public abstract class LogicLookups : IDisposable
{
    public void Dispose()
    {
        LogicHelper.GetUIString = null;
        UILogicHelper.m_delegateGetUIStringById = null;
        UILogicHelper.m_delegateGetAtlasByName = null;
        UILogicHelper.m_SetIcon = null;
    }
}
