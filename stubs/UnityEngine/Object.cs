// Stand-in for the Unity engine (UnityEngine.dll): the base Object (identity, destroyed-is-null, Instantiate, Destroy, Find). Not a renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal bool destroyed;       // 파괴되면 == null 이 참
        internal int id = ++nextId;
        string objName = "";

        public virtual string name
        {
            get { return objName; }
            set { objName = value ?? ""; }
        }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++nextId;
            copy.destroyed = false;
            return copy;
        }

        public override string ToString()
        {
            return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return id;
        }

        // ---- Instantiate: Unity 의 복제 규칙 (Cloner.cs) ----
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        // ---- Destroy ----
        // 이 프레임 끝에 부순다
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                PlayerLoop.ScheduleDestroy(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // The allowDestroyingAssets flag is ignored, so assets are destroyed like scene
            // objects, where Unity refuses to destroy an asset unless that flag is true.
            PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component c ? c.gameObject : null);
            // Unity 처럼 뿌리 오브젝트만 남는다
            if (!IsNull(go) && go.transform.parent == null)
                go.keepOnLoad = true;
            else if (!IsNull(go))
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects: " + go.name);
        }

        // ---- Find: 씬에 있는 활성 오브젝트만 (템플릿/에셋 제외) ----
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in PlayerLoop.FindAll(type))
                return o;
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return PlayerLoop.FindAll(type).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<Object> all = PlayerLoop.FindAll(typeof(T));
            T[] result = new T[all.Count];
            for (int i = 0; i < all.Count; i++)
                result[i] = (T)all[i];
            return result;
        }
    }
}
