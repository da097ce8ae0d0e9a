// Stand-in for the Unity engine (UnityEngine.dll): Component, Behaviour, MonoBehaviour (coroutines, Invoke).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go == null ? null : go.tr; }
        }

        public override string name
        {
            get { return go == null ? base.name : go.name; }
            set
            {
                if (go == null)
                    base.name = value;
                else
                    go.name = value;
            }
        }

        // Unity 4 의 단축 프로퍼티 (쓰는 것만)
        public Animation animation
        {
            get { return go.GetComponent<Animation>(); }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return go.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return go.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return go.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return go.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return go.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return go.GetComponentInChildren(type);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return go.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }

        public Component GetComponentInParent(Type type)
        {
            return go.GetComponentInParent(type);
        }

        public T[] GetComponentsInParent<T>()
        {
            return go.GetComponentsInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            go.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            go.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            go.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            go.SendMessage(methodName, value, options);
        }

    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                PlayerLoop.EnabledChanged(this);
            }
        }

    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;          // Awake 를 불렀다
        internal bool started;         // Start 를 불렀다
        internal bool enableSent;      // OnEnable 을 보냈고 OnDisable 은 아직
        internal bool registered;      // PlayerLoop 목록에 있다

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- 코루틴: 첫 yield 까지는 바로 실행 ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, GameObject.NoArg);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.FindForArg(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = null;
            if (m.GetParameters().Length == 1)
                args = new object[] { value == GameObject.NoArg ? Messages.DefaultOf(m.GetParameters()[0].ParameterType) : value };
            IEnumerator routine = (IEnumerator)Messages.Invoke(this, m, args);
            return routine == null ? null : PlayerLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.StopCoroutines(this, co => co.methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            PlayerLoop.StopCoroutines(this, co => co.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            PlayerLoop.StopCoroutines(this, co => co == routine);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this, co => true);
        }

        // ---- Invoke: 게임 시간 기준 ----
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            PlayerLoop.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.CancelInvoke(this, methodName);
        }

        public bool IsInvoking()
        {
            return PlayerLoop.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.IsInvoking(this, methodName);
        }
    }
}
