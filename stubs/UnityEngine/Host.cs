// Stand-in for the Unity engine's player loop: the host's part of the engine. It runs the life cycle
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), the per-frame render and GUI
// messages (nothing is drawn), coroutines, Invoke and deferred Destroy, clones object trees for
// Instantiate, and lets the host (the example and the tests) run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Exceptions thrown by scripts during engine callbacks; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs one frame of the given length in seconds: Start, Update, Invoke, coroutines, LateUpdate,
        /// the render messages (nothing is drawn), OnGUI, Destroy.</summary>
        public static void Frame(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            MonoBehaviour[] all = s_Behaviours.ToArray();
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed && !b.m_Started && b.isActiveAndEnabled) { b.m_Started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (MonoBehaviour b in all) if (!b.m_Destroyed) RunInvokes(b);
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed) foreach (Coroutine c in b.m_Coroutines.ToArray()) if (!c.m_Done && c.m_StepFrame != Time.frameCount) Step(c);
            foreach (MonoBehaviour b in all)
                if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            // OnWillRenderObject goes once a frame to every active behaviour whose object has a
            // Renderer; Unity sends it once for each camera that will render the object, and only
            // while the object is visible.
            Render(all, "OnWillRenderObject", typeof(Renderer));
            Render(all, "OnRenderObject", null);
            Render(all, "OnPostRender", typeof(Camera));
            Render(all, "OnRenderImage", typeof(Camera));
            // OnGUI is sent once per frame here; Unity sends it once for each GUI event, such as
            // layout, repaint and input, so it usually runs several times a frame.
            Render(all, "OnGUI", null);
            // Queued destroys run after the render and GUI messages, so objects destroyed during
            // Update still receive those messages this frame; Unity destroys them before
            // rendering.
            foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
                if (d.Value <= Time.time) { s_Destroys.Remove(d); if (!d.Key.m_Destroyed) DestroyNow(d.Key); }
        }

        /// <summary>Runs frames until the given number of seconds has passed.</summary>
        public static void RunSeconds(float seconds, float deltaTime = 1f / 30f)
        {
            float end = Time.time + seconds - deltaTime * 0.01f;
            while (Time.time < end) Frame(deltaTime);
        }

        /// <summary>Destroys every object of the scene and starts time again, as when a new scene is loaded.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots.ToArray()) DestroyNow(root);
            s_Destroys.Clear(); s_Behaviours.Clear(); Errors.Clear();
            Time.ResetTime();
        }

        // ---- life cycle ----
        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            s_Behaviours.Add(b);
            if (c.m_GameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void EnabledChanged(Behaviour c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || !c.m_GameObject.activeInHierarchy) return;
            if (c.enabled) Wake(b);
            else if (b.m_Awoken) Call(b, "OnDisable");
        }

        internal static void HierarchyActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was != now) Walk(go, now);
        }

        static void Walk(GameObject go, bool active)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_Destroyed) continue;
                if (active) Wake(b);
                else
                {
                    if (b.enabled && b.m_Awoken) Call(b, "OnDisable");
                    b.StopAllCoroutines();
                }
            }
            foreach (Transform t in go.transform.m_Children.ToArray())
                if (t.m_GameObject.m_ActiveSelf && !t.m_Destroyed) Walk(t.m_GameObject, active);
        }

        // Sends a render or GUI message to each active, enabled behaviour whose object has the given component.
        static void Render(MonoBehaviour[] all, string message, Type needs)
        {
            foreach (MonoBehaviour b in all)
            {
                if (b.m_Destroyed || !b.isActiveAndEnabled || (needs != null && b.gameObject.GetComponent(needs) == null)) continue;
                if (message != "OnRenderImage") { Call(b, message); continue; }
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(message, Flags);
                    if (m == null) continue;
                    // The source is a new, empty screen-sized texture on every frame, since
                    // nothing is drawn; in Unity it holds the image the camera rendered.
                    RenderTexture source = new RenderTexture(Screen.width, Screen.height, 24);
                    try { m.Invoke(b, new object[] { source, b.GetComponent<Camera>().targetTexture }); }
                    catch (TargetInvocationException e) { Report(e.InnerException); }
                    break;
                }
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object o, float t) { s_Destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            GameObject go = o as GameObject;
            Component comp = o as Component;
            if (go != null)
            {
                if (go.activeInHierarchy) Walk(go, false);
                Transform p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform); else Roots.Remove(go);
                go.transform.m_Parent = null;
                Kill(go);
            }
            else if (comp is Transform) DestroyNow(comp.m_GameObject);
            else if (comp != null)
            {
                MonoBehaviour b = comp as MonoBehaviour;
                if (b != null && b.enabled && b.m_Awoken && comp.m_GameObject.activeInHierarchy) Call(b, "OnDisable");
                if (b != null && b.m_Awoken) Call(b, "OnDestroy");
                comp.m_GameObject.m_Components.Remove(comp);
                comp.m_Destroyed = true;
                if (b != null) { b.StopAllCoroutines(); b.CancelInvoke(); s_Behaviours.Remove(b); }
            }
            else o.m_Destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    if (b.m_Awoken) Call(b, "OnDestroy");
                    b.StopAllCoroutines(); b.CancelInvoke(); s_Behaviours.Remove(b);
                }
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
            foreach (Transform t in go.transform.m_Children.ToArray()) Kill(t.m_GameObject);
        }

        // ---- coroutines and Invoke ----
        internal class Invocation { public string m_Method; public float m_Due; public float m_Repeat; }

        static void RunInvokes(MonoBehaviour b)
        {
            foreach (Invocation i in b.m_Invokes.ToArray())
            {
                if (i.m_Due > Time.time || !b.m_Invokes.Contains(i)) continue;
                if (i.m_Repeat > 0f) i.m_Due += i.m_Repeat; else b.m_Invokes.Remove(i);
                CallMethod(b, i.m_Method, null, false);
                if (b.m_Destroyed) return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(b, routine, methodName);
            b.m_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.m_StepFrame = Time.frameCount;
            while (!c.m_Done)
            {
                object w = c.m_Wait;
                if (w is WaitForSeconds && Time.time < ((WaitForSeconds)w).m_Until) return;
                if (w is Coroutine && !((Coroutine)w).m_Done) return;
                c.m_Wait = null;
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); c.Stop(true); c.m_Owner.m_Coroutines.Remove(c); return; }
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { c.Stop(true); c.m_Owner.m_Coroutines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) ((WaitForSeconds)y).m_Until = Time.time + ((WaitForSeconds)y).m_Seconds;
                // Any yielded value other than an unfinished Coroutine, a WaitForSeconds or an
                // IEnumerator resumes at the next frame's coroutine pass; Unity's other yield
                // instructions, such as WaitForEndOfFrame, wait for their own condition instead.
                c.m_Wait = y;
                if (!(y is Coroutine) || ((Coroutine)y).m_Done == false) return;
            }
        }

        // ---- reflection calls ----
        static MethodInfo Find(Type type, string name, bool withArg)
        {
            string key = type.FullName + "::" + name + withArg;
            MethodInfo m, other = null;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(Flags))
                    if (mi.Name == name && mi.GetParameters().Length <= 1)
                    {
                        if ((mi.GetParameters().Length == 1) == withArg) { m = mi; break; }
                        if (other == null) other = mi;
                    }
            s_Methods[key] = m = m ?? other;
            return m;
        }

        internal static bool HasMethod(Type type, string name) { return Find(type, name, false) != null; }

        static void Call(MonoBehaviour b, string name) { CallMethod(b, name, null, false); }

        internal static object CallMethod(MonoBehaviour b, string name, object arg, bool rethrow)
        {
            MethodInfo m = Find(b.GetType(), name, arg != null);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
            try
            {
                object r = m.Invoke(b, args);
                if (r is IEnumerator && !rethrow) return StartCoroutine(b, (IEnumerator)r, name);
                return r;
            }
            catch (TargetInvocationException e)
            {
                if (rethrow) throw e.InnerException;
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original)
        {
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                // Objects that are neither GameObjects nor components get a shallow copy, so
                // reference-type fields such as lists stay shared with the original; Unity's
                // Instantiate copies their serialized data instead.
                Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject src = go ?? comp.m_GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(src, map);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
            clone.name = src.name + "(Clone)";
            Roots.Add(clone);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Value is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)p.Value);
            if (clone.activeInHierarchy) Walk(clone, true);
            return go != null ? (Object)clone : map[comp];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer; go.tag = src.tag;
            Transform t = go.transform, st = src.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            map[src] = go; map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = go;
                if (c is Behaviour) ((Behaviour)n).SetEnabledSilently(((Behaviour)c).enabled);
                go.m_Components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CloneTree(child.m_GameObject, map);
                cc.transform.m_Parent = t;
                t.m_Children.Add(cc.transform);
            }
            return go;
        }

        static bool IsStub(Type t) { string a = t.Assembly.GetName().Name; return a == "UnityEngine" || a == "Plugins"; }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsNotSerialized || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool stub = IsStub(t);
                    // Fields declared in the stub assemblies are copied even when private and
                    // unmarked; Unity's Instantiate copies only serialized fields, which is the
                    // rule kept here for script types.
                    if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from), c;
                    if (CopyValue(v, map, stub, out c)) f.SetValue(to, c);
                }
        }

        static bool CopyValue(object v, Dictionary<Object, Object> map, bool stub, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
            Object o = v as Object;
            if (o != null) { Object m; if (map.TryGetValue(o, out m)) result = m; return true; }
            Type type = v.GetType();
            if (type.IsValueType) return true;
            if (v is Array)
            {
                Array a = (Array)v, n = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e; CopyValue(a.GetValue(i), map, true, out e); n.SetValue(e, i); }
                result = n; return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)v, n = (IList)Activator.CreateInstance(type);
                foreach (object x in l) { object e; CopyValue(x, map, true, out e); n.Add(e); }
                result = n; return true;
            }
            if (type.IsSerializable && type.Assembly != typeof(object).Assembly && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object n = Activator.CreateInstance(type);
                CopyFields(v, n, map);
                result = n; return true;
            }
            // A value that can't be copied, such as a Dictionary, is shared with the original for
            // stub-type fields and for array or list elements; otherwise the clone keeps the value
            // its constructor gave, as Unity does for unserialized fields.
            return stub;
        }
    }

    public partial class YieldInstruction { }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds, m_Until;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal bool m_Done;
        internal int m_StepFrame = -1;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner; m_Routine = routine; m_MethodName = methodName;
            m_Stack.Push(routine);
        }
        internal bool Stop(bool match) { if (match) m_Done = true; return match; }
    }
}
