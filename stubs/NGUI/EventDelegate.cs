// Replacement for the NGUI widget kit: event delegates (target + method name + parameters, or a callback).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Serializable as in NGUI: Instantiate copies target, method name and parameters (references inside the copied hierarchy remapped).
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    // One argument of the call: a fixed value, an object, or a field/property of an object.
    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;
        [NonSerialized] public Type expectedType = typeof(void);
        [NonSerialized] object mValue;

        public object value
        {
            get
            {
                if (mValue != null) return mValue;
                string member = this.field;
                if (obj != null && !string.IsNullOrEmpty(member))
                {
                    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                    PropertyInfo prop = obj.GetType().GetProperty(member, flags);
                    if (prop != null) return prop.GetValue(obj, null);
                    FieldInfo fi = obj.GetType().GetField(member, flags);
                    if (fi != null) return fi.GetValue(obj);
                }
                return obj;
            }
            set { mValue = value; }
        }
    }

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    [NonSerialized] Callback mCallback;
    [NonSerialized] MethodInfo mMethod;
    [NonSerialized] bool mCached;
    public bool oneShot;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target { get { return mTarget; } }
    public string methodName { get { return mMethodName; } }

    // Arguments of the target method: one Parameter per method parameter, ready to fill.
    public Parameter[] parameters
    {
        get
        {
            if (!mCached) Cache();
            return mParameters;
        }
    }

    public bool isValid
    {
        get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
    }

    public void Set(Callback call)
    {
        Clear();
        if (call == null) return;
        mCallback = call;
        mTarget = call.Target as MonoBehaviour;
        mMethodName = call.Method.Name;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        Clear();
        mTarget = target;
        mMethodName = methodName;
    }

    public void Clear()
    {
        mTarget = null;
        mMethodName = null;
        mParameters = null;
        mCallback = null;
        mMethod = null;
        mCached = false;
    }

    // Finds the method; keeps the parameters already set (a copy's), one per method parameter.
    void Cache()
    {
        mCached = true;
        mMethod = null;
        if (mCallback == null && (object)mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name != mMethodName) continue;
                    mMethod = m;
                    break;
                }
            }
        }
        ParameterInfo[] info = mMethod != null ? mMethod.GetParameters() : new ParameterInfo[0];
        if (mParameters == null || mParameters.Length != info.Length)
        {
            Parameter[] old = mParameters;
            mParameters = new Parameter[info.Length];
            if (old != null) Array.Copy(old, mParameters, Math.Min(old.Length, info.Length));
        }
        for (int i = 0; i < info.Length; ++i)
        {
            if (mParameters[i] == null) mParameters[i] = new Parameter();
            mParameters[i].expectedType = info[i].ParameterType;
        }
    }

    // Calls the target; true if something was called.
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        if (!mCached) Cache();
        if (mMethod == null)
        {
            Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
            return false;
        }
        ParameterInfo[] info = mMethod.GetParameters();
        object[] args = new object[info.Length];
        for (int i = 0; i < info.Length; ++i)
        {
            Parameter p = i < mParameters.Length ? mParameters[i] : null;
            args[i] = Convert(p != null ? p.value : null, info[i].ParameterType);
        }
        mMethod.Invoke(mTarget, args);
        return true;
    }

    static object Convert(object value, Type type)
    {
        if (value is UnityEngine.Object && (UnityEngine.Object)value == null) value = null;
        if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
        if (type.IsInstanceOfType(value)) return value;
        if (type == typeof(GameObject) && value is Component) return ((Component)value).gameObject;
        if (typeof(Component).IsAssignableFrom(type) && value is GameObject) return ((GameObject)value).GetComponent(type);
        if (typeof(Component).IsAssignableFrom(type) && value is Component) return ((Component)value).GetComponent(type);
        return value;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback cb = (Callback)obj;
            return cb.Equals(mCallback) || (ReferenceEquals(cb.Target, mTarget) && cb.Method.Name == mMethodName);
        }
        EventDelegate del = obj as EventDelegate;
        if (del == null) return false;
        return ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
    }

    public override int GetHashCode()
    {
        return mMethodName != null ? mMethodName.GetHashCode() : 0;
    }

    // Runs every delegate of the list; one-shot ones are removed after running.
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
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list)
        {
            if (del != null && del.isValid) return true;
        }
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    // Adds unless the list already calls the same target and method.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
        {
            if (d != null && d.Equals(callback)) return d;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return;
        foreach (EventDelegate d in list)
        {
            if (d != null && d.Equals(ev)) return;
        }
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
