// Stand-in for the Unity engine (UnityEngine.dll): Instantiate's clone rules (serialized fields copied, references inside the hierarchy remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        // 원본 → 복제본 (오브젝트 동일성으로; Object.Equals 는 파괴된 것끼리 같다고 하므로 쓰지 않는다)
        sealed class Map : Dictionary<Object, Object>
        {
            public Map() : base(ReferenceEqualityComparer.Instance)
            {
            }
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Map map = new Map();
            GameObject root = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component)
                    Serialization.CopyFields(pair.Key, pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            // 복제본은 씬의 뿌리에, 원본의 월드 위치/회전으로
            root.tr.localPosition = position ?? source.tr.position;
            root.tr.localRotation = rotation ?? source.tr.rotation;
            PlayerLoop.EnterScene(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, GameObject parent, Map map)
        {
            GameObject go = new GameObject(src.name, true);
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            map[src.tr] = go.tr;
            if (parent != null)
            {
                go.tr.parentTr = parent.tr;
                parent.tr.children.Add(go.tr);
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.tr.children)
            {
                if (!child.go.destroyed)
                    CopyTree(child.go, go, map);
            }
            return go;
        }
    }

    // Unity 의 직렬화 규칙: 어떤 필드가 직렬화되고, 복제 때 어떻게 복사되는가
    internal static class Serialization
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        const int MaxDepth = 7;   // Unity 의 직렬화 깊이 한계

        // public (또는 [SerializeField]) 인스턴스 필드, readonly/[NonSerialized] 아닌 것, 직렬화되는 타입의 것; 기반 클래스 먼저
        internal static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
                return cached;
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        continue;
                    if (IsSerializable(f.FieldType, false))
                        list.Add(f);
                }
            }
            cached = list.ToArray();
            fieldCache[type] = cached;
            return cached;
        }

        internal static bool IsSerializable(Type t, bool inCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly)
                return true;
            if (t.IsArray)
                return !inCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), true);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return !inCollection && IsSerializable(t.GetGenericArguments()[0], true);
            return IsSerializableClass(t);
        }

        // [Serializable] 인 게임의 클래스/구조체 (System 의 것, 델리게이트, 제네릭, 추상은 아님)
        internal static bool IsSerializableClass(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !t.IsPrimitive && !t.IsEnum
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
        }

        internal static object NewInstance(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        internal static void CopyFields(object src, object dst, IDictionary<Object, Object> map)
        {
            CopyFields(src, dst, map, 0);
        }

        static void CopyFields(object src, object dst, IDictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        static object CopyValue(object v, IDictionary<Object, Object> map, int depth)
        {
            // A null value stays null in the clone here; for a field of a serializable game class,
            // Unity instead gives the clone a new default instance, as its serializer keeps no
            // null for such classes.
            if (v == null)
                return null;
            if (v is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Assembly == typeof(Object).Assembly))
                return v;
            if (v is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                    copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            if (!IsSerializableClass(t) || depth >= MaxDepth)
                return null;
            object result = NewInstance(t);
            CopyFields(v, result, map, depth + 1);
            return result;
        }
    }
}
