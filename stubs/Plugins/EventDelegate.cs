// Stand-in for NGUI's EventDelegate: a callback (or a target's method by name) kept in lists and executed.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// This stub binds only parameterless methods and has no one-shot flag, while NGUI's EventDelegate
/// can also pass parameters and can mark a delegate to run once.
/// </summary>
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [System.NonSerialized] Callback mCachedCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

    void Set(Callback call)
    {
        mCachedCallback = call;
        if (call == null) { mTarget = null; mMethodName = null; return; }
        mTarget = call.Target as MonoBehaviour;
        mMethodName = call.Method.Name;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        mCachedCallback = null;
    }

    Callback Get()
    {
        if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            MethodInfo mi = null;
            for (System.Type t = mTarget.GetType(); t != null && mi == null; t = t.BaseType)
                mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (mi != null) mCachedCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, mi);
        }
        return mCachedCallback;
    }

    public bool Execute()
    {
        Callback call = Get();
        if (call == null) return false;
        call();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback callback = (Callback)obj;
            if (callback.Equals(mCachedCallback)) return true;
            MonoBehaviour mb = callback.Target as MonoBehaviour;
            return mb != null && mTarget == mb && mMethodName == callback.Method.Name;
        }
        EventDelegate del = obj as EventDelegate;
        if (del != null) return mTarget == del.mTarget && mMethodName == del.mMethodName && (mTarget != null || Equals(mCachedCallback, del.mCachedCallback));
        return false;
    }

    public override int GetHashCode() { return mMethodName == null ? 0 : mMethodName.GetHashCode(); }

    public override string ToString()
    {
        if (mTarget != null) return mTarget.GetType() + "/" + mMethodName;
        return mMethodName;
    }

    /// <summary>
    /// No entry is ever removed after it runs; NGUI's version drops delegates marked one-shot once
    /// they have run.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
            }
            ++i;
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(ev)) return;
        EventDelegate copy = new EventDelegate();
        copy.mTarget = ev.mTarget;
        copy.mMethodName = ev.mMethodName;
        copy.mCachedCallback = ev.mCachedCallback;
        list.Add(copy);
    }
}
