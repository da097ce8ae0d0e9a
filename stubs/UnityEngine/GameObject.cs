// Stand-in for the Unity engine (UnityEngine.dll): GameObject (components, activity, messages, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfFlag = true;
        internal bool isAsset;         // 씬 밖: Resources 템플릿, 또는 복제/씬 로드 중에 짓는 중
        internal bool keepOnLoad;      // DontDestroyOnLoad
        internal bool registered;      // PlayerLoop 목록에 있다
        internal bool filled;          // 자산 규칙으로 빈 필드를 채웠다
        string objTag = "Untagged";
        int objLayer;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            tr = new Transform();
            tr.go = this;
            this.components.Add(tr);
            if (!asset)
                PlayerLoop.RegisterObject(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return tr; }
        }

        public string tag
        {
            get { return objTag; }
            // Any string is accepted and null becomes Untagged, where Unity throws for a tag that
            // is not defined in the project's tag list.
            set { objTag = value ?? "Untagged"; }
        }

        public int layer
        {
            get { return objLayer; }
            set
            {
                if (value < 0 || value > 31)
                    Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                else
                    objLayer = value;
            }
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison, so an undefined tag simply gives false, where
            // Unity reports an error for it.
            return objTag == tag;
        }

        // ---- 활성 상태 ----
        // 부모까지 모두 activeSelf (템플릿이라도): GetComponentInChildren 이 보는 활성
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentTr)
                {
                    if (!t.go.activeSelfFlag)
                        return false;
                }
                return true;
            }
        }

        // 템플릿(에셋)은 씬에 없으므로 항상 false
        public bool activeInHierarchy
        {
            get { return !destroyed && !isAsset && ActiveChain; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfFlag == value)
                return;
            bool before = activeInHierarchy;
            activeSelfFlag = value;
            PlayerLoop.ActivityChanged(this, before);
        }

        // ---- 컴포넌트 ----
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add '" + componentType + "' to " + name);
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (need != null && GetComponent(need) == null && !need.IsAbstract)
                        AddComponent(need);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            return c;
        }

        // 컴포넌트를 붙인다: 씬에 있으면 Awake/OnEnable (활성일 때)
        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (!isAsset)
                PlayerLoop.ComponentAdded(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
                    return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return Cast<T>(GetComponents(typeof(T)));
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, false, true, false);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, true, includeInactive, true);
            return list.Count > 0 ? list[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, true, includeInactive, false);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public Component GetComponentInParent(Type type)
        {
            Component[] all = GetComponentsInParent(type, false);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInParent<T>()
        {
            return Cast<T>(GetComponentsInParent(typeof(T), false));
        }

        internal Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            for (Transform t = tr; t != null; t = t.parentTr)
            {
                if (includeInactive || t.go.ActiveChain)
                    t.go.Collect(type, list, false, true, false);
            }
            return list.ToArray();
        }

        // 깊이 우선(자기 먼저) 수집; 비활성 오브젝트는 includeInactive 일 때만
        void Collect(Type type, List<Component> list, bool children, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !ActiveChain)
                return;
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                    if (firstOnly)
                        return;
                }
            }
            if (!children)
                return;
            foreach (Transform child in tr.children.ToArray())
            {
                child.go.Collect(type, list, true, includeInactive, firstOnly);
                if (firstOnly && list.Count > 0)
                    return;
            }
        }

        static T[] Cast<T>(Component[] src)
        {
            T[] result = new T[src.Length];
            for (int i = 0; i < src.Length; i++)
                result[i] = (T)(object)src[i];
            return result;
        }

        // Unity 4 의 단축 프로퍼티 (쓰는 것만)
        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        // ---- 메시지: 이름으로 찾는 메서드 (private, 상속된 private 포함) ----
        internal static readonly object NoArg = new object();

        public void SendMessage(string methodName)
        {
            Send(methodName, NoArg, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Send(methodName, NoArg, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, NoArg, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, NoArg, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            List<GameObject> targets = new List<GameObject>();
            CollectActive(targets);
            bool any = false;
            foreach (GameObject go in targets)
                any |= go.Deliver(methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName)
        {
            SendMessageUpwards(methodName, NoArg, SendMessageOptions.RequireReceiver);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            SendMessageUpwards(methodName, NoArg, options);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (Transform t = tr; t != null; t = t.parentTr)
                any |= t.go.Deliver(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        void CollectActive(List<GameObject> list)
        {
            if (!activeInHierarchy)
                return;
            list.Add(this);
            foreach (Transform child in tr.children)
                child.go.CollectActive(list);
        }

        void Send(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // 이 오브젝트의 모든 MonoBehaviour 에서 메서드를 부른다 (꺼진 컴포넌트도, Unity 처럼)
        bool Deliver(string methodName, object value)
        {
            if (destroyed || !activeInHierarchy)
                return false;
            bool any = false;
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour))
                    continue;
                MethodInfo m = Messages.FindForArg(c.GetType(), methodName, value);
                if (m == null)
                    continue;
                any = true;
                object[] args;
                if (m.GetParameters().Length == 0)
                    args = null;
                else if (value == NoArg)
                    args = new object[] { Messages.DefaultOf(m.GetParameters()[0].ParameterType) };
                else
                    args = new object[] { value };
                Messages.Invoke(c, m, args);
            }
            return any;
        }

        // ---- 찾기 ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in PlayerLoop.AllObjects())
            {
                if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
                    continue;
                Transform t = go.tr;
                int i = parts.Length - 1;
                while (i > 0 && t.parentTr != null && t.parentTr.go.name == parts[i - 1])
                {
                    t = t.parentTr;
                    i--;
                }
                if (i == 0 && (!rooted || t.parentTr == null))
                    return go;
            }
            return null;
        }

    }
}
