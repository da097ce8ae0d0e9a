// Stand-in for the Unity engine (UnityEngine.dll): the player loop (frames, life cycle messages, coroutines, Invoke, Destroy, scene loading, quit) and the host's entry points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // 호스트(stubs/Player)와 테스트가 쓰는 입구. 한 번의 RunFrame 이 한 프레임.
    public static class PlayerLoop
    {
        // 빌드 설정의 씬 목록: 씬 이름 → 씬 클래스 (호스트가 채운다)
        public static readonly Dictionary<string, Type> Scenes = new Dictionary<string, Type>();

        // Application.Quit 이 켠다; 켜진 뒤 RunFrame 은 아무것도 하지 않는다
        public static bool QuitRequested { get; private set; }

        // 프레임마다 흐르는 게임 시간 (초)
        public const float FrameStep = 1f / 60f;

        // Unity 의 Mono 처럼 코드 페이지 인코딩 (IBM437: zip 파일 이름)
        static PlayerLoop()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        enum Phase { Idle, Start, Update, LateUpdate, EndOfFrame }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static Phase phase = Phase.Idle;
        static string pendingScene;
        static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public int frame;
        }

        // ---- 한 프레임 ----
        public static bool RunFrame()
        {
            if (QuitRequested)
                return false;
            try
            {
                Time.Advance();
                WWW.CompletePending();
                phase = Phase.Start;
                RunStarts();
                phase = Phase.Update;
                RunMessage("Update");
                RunInvokes();
                ResumeCoroutines(false);
                phase = Phase.LateUpdate;
                RunMessage("LateUpdate");
                phase = Phase.EndOfFrame;
                ResumeCoroutines(true);
                RunDestroys();
            }
            finally
            {
                phase = Phase.Idle;
            }
            // 씬 로드는 프레임 끝에: LoadLevel 이 먼저, 그다음 비동기 로드 (allowSceneActivation 이 켜진 것)
            AsyncOperation asyncLoad = null;
            // At most one asynchronous load is taken per frame, and only when no LoadLevel is
            // waiting and the oldest pending load has allowSceneActivation on. That load is then
            // built whole at the end of this frame, and later loads wait behind it even if their
            // own flag is on. Unity instead loads an asynchronous scene in the background over
            // several frames.
            if (pendingScene == null && pendingLoads.Count > 0 && pendingLoads[0].allowSceneActivation)
            {
                asyncLoad = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                pendingScene = asyncLoad.scene;
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
            if (asyncLoad != null)
                asyncLoad.Complete();
            objects.RemoveAll(o => Unregister(o));
            behaviours.RemoveAll(b => !(b.registered = !b.destroyed && !b.go.isAsset));
            if (quitPending)
                DoQuit();
            return !QuitRequested;
        }

        static bool Unregister(GameObject o)
        {
            if (!o.destroyed && !o.isAsset)
                return false;
            o.registered = false;
            return true;
        }

        // 모든 오브젝트를 부수고 엔진의 정적 상태를 처음으로 (한 프로세스에서 게임을 여러 번 띄울 때)
        public static void Reset()
        {
            // OnDestroy 가 새 오브젝트를 만들 수도 있으니 남은 것이 없을 때까지 (몇 번)
            for (int pass = 0; pass < 5; pass++)
            {
                bool any = false;
                foreach (GameObject go in AllObjects())
                {
                    if (!go.destroyed && go.tr.parentTr == null)
                    {
                        DestroyNow(go);
                        any = true;
                    }
                }
                if (!any)
                    break;
            }
            objects.Clear();
            behaviours.Clear();
            startQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLoads.Clear();
            pendingScene = null;
            phase = Phase.Idle;
            loading = false;
            QuitRequested = false;
            quitPending = false;
            Time.Reset();
            Random.seed = 0;
            PlayerPrefs.Reset();
            Resources.Reset();
            WWW.Reset();
            LayerMask.Reset();
            Screen.Reset();
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
        }

        // ---- 등록 ----
        internal static void RegisterObject(GameObject go)
        {
            if (!go.registered)
            {
                go.registered = true;
                objects.Add(go);
            }
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && !go.isAsset)
                    yield return go;
            }
        }

        internal static List<Object> FindAll(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in AllObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    list.Add(go);
                foreach (Component c in go.components)
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        list.Add(c);
                }
            }
            return list;
        }

        // 짓던 오브젝트(에셋 표시)를 씬에 넣거나 씬에서 뺀다 (자식까지)
        internal static void SetInScene(GameObject go, bool inScene)
        {
            go.isAsset = !inScene;
            if (inScene)
            {
                RegisterObject(go);
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb && !mb.destroyed)
                        RegisterBehaviour(mb);
                }
            }
            foreach (Transform child in go.tr.children)
                SetInScene(child.go, inScene);
        }

        // 씬 밖에서 지은 나무를 씬에 넣고, 활성이면 Awake/OnEnable
        internal static void EnterScene(GameObject root)
        {
            SetInScene(root, true);
            if (root.activeInHierarchy)
                ActivateTree(root);
        }

        static void RegisterBehaviour(MonoBehaviour mb)
        {
            if (!mb.registered)
            {
                mb.registered = true;
                behaviours.Add(mb);
            }
        }

        // ---- 생명 주기 ----
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                RegisterBehaviour(mb);
                if (mb.go.activeInHierarchy)
                    Wake(mb);
            }
        }

        // Awake (한 번, enabled 와 상관없이) 그리고 켜져 있으면 OnEnable
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (!mb.destroyed && mb.enabled && !mb.enableSent && mb.go.activeInHierarchy)
            {
                mb.enableSent = true;
                Messages.Call(mb, "OnEnable");
                if (!mb.started && !startQueue.Contains(mb))
                    startQueue.Add(mb);
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (mb.enableSent)
            {
                mb.enableSent = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        internal static void ActivityChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after)
                return;
            if (after)
                ActivateTree(go);
            else
                DeactivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy)
                    Wake(mb);
            }
            foreach (Transform child in go.tr.children.ToArray())
            {
                if (child.go.activeInHierarchy)
                    ActivateTree(child.go);
            }
        }

        // 비활성이 되면 OnDisable, 그리고 코루틴이 멈춘다 (Unity 처럼)
        static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    StopCoroutines(mb, co => true);
                    Sleep(mb);
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
            {
                if (child.go.activeSelfFlag)
                    DeactivateTree(child.go);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.go == null || !mb.go.activeInHierarchy)
                return;
            if (mb.enabled)
                Wake(mb);
            else
                Sleep(mb);
        }

        static void RunStarts()
        {
            for (int guard = 0; startQueue.Count > 0 && guard < 100; guard++)
            {
                MonoBehaviour[] batch = startQueue.ToArray();
                startQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || mb.started || !mb.enableSent)
                        continue;
                    mb.started = true;
                    if (Messages.Call(mb, "Start") is IEnumerator routine)
                        StartCoroutine(mb, routine, null);
                }
            }
        }

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.started && mb.enableSent)
                    Messages.Call(mb, message);
            }
        }

        // ---- 코루틴 ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // 다음 yield 까지 돌리고, 무엇을 기다리는지 적는다
        static void Step(Coroutine co)
        {
            if (co.done)
                return;
            object current;
            try
            {
                if (!co.routine.MoveNext())
                {
                    Finish(co);
                    return;
                }
                current = co.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            if (co.done)
                return;
            co.waitFrame = Time.frameCount;
            co.kind = Coroutine.Wait.NextFrame;
            co.poll = null;
            if (current is WaitForSeconds wait)
            {
                co.kind = Coroutine.Wait.Seconds;
                co.until = Time.timeD + wait.seconds;
            }
            else if (current is WaitForEndOfFrame)
            {
                co.kind = Coroutine.Wait.EndOfFrame;
                if (phase == Phase.EndOfFrame || phase == Phase.Idle)
                    co.waitFrame = Time.frameCount + 1;
                else
                    co.waitFrame = Time.frameCount;
            }
            else if (current is Coroutine other)
            {
                if (!other.done)
                {
                    co.kind = Coroutine.Wait.Child;
                    other.waiter = co;
                }
            }
            else if (current is IEnumerator nested)
            {
                Coroutine child = StartCoroutine(co.owner, nested, null);
                if (child != null && !child.done)
                {
                    co.kind = Coroutine.Wait.Child;
                    co.child = child;
                    child.waiter = co;
                }
            }
            else if (current is IAsyncWait asyncWait)
            {
                co.kind = Coroutine.Wait.Poll;
                co.poll = asyncWait;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            Coroutine waiter = co.waiter;
            co.waiter = null;
            if (waiter != null && !waiter.done && waiter.kind == Coroutine.Wait.Child)
            {
                waiter.child = null;
                if (!waiter.owner.destroyed && waiter.owner.go.activeInHierarchy)
                    Step(waiter);
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            int frame = Time.frameCount;
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                    continue;
                if (co.owner.destroyed || co.owner.go == null || !co.owner.go.activeInHierarchy)
                {
                    co.done = true;
                    coroutines.Remove(co);
                    continue;
                }
                bool ready;
                switch (co.kind)
                {
                    case Coroutine.Wait.EndOfFrame:
                        ready = endOfFrame && frame >= co.waitFrame;
                        break;
                    case Coroutine.Wait.NextFrame:
                        ready = !endOfFrame && frame > co.waitFrame;
                        break;
                    case Coroutine.Wait.Seconds:
                        ready = !endOfFrame && frame > co.waitFrame && Time.timeD + 1e-6 >= co.until;
                        break;
                    case Coroutine.Wait.Poll:
                        ready = !endOfFrame && frame > co.waitFrame && co.poll.IsDone;
                        break;
                    default:
                        ready = false;
                        break;
                }
                if (ready)
                    Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.owner, owner) && !co.done && match(co))
                {
                    for (Coroutine c = co; c != null; c = c.child)
                    {
                        c.done = true;
                        coroutines.Remove(c);
                    }
                }
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.timeD + time, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.owner.destroyed)
                {
                    invokes.Remove(e);
                    continue;
                }
                if (Time.frameCount <= e.frame || Time.timeD + 1e-6 < e.time || !invokes.Contains(e))
                    continue;
                invokes.Remove(e);
                MethodInfo m = Messages.Find(e.owner.GetType(), e.method);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else
                    Messages.Invoke(e.owner, m, null);
            }
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object obj)
        {
            if (!destroyQueue.Exists(o => ReferenceEquals(o, obj)))
                destroyQueue.Add(obj);
        }

        static void RunDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
                return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    DeactivateTree(go);
                CallOnDestroy(go);
                if (go.destroyed)
                    return;
                if (go.tr.parentTr != null)
                    go.tr.parentTr.children.Remove(go.tr);
                MarkDestroyed(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, co => true);
                    CancelInvoke(mb, null);
                    Sleep(mb);
                    if (mb.awoken)
                        Messages.Call(mb, "OnDestroy");
                }
                if (c.go != null)
                    c.go.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                {
                    StopCoroutines(mb, co => true);
                    Messages.Call(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.tr.children.ToArray())
                CallOnDestroy(child.go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, co => true);
                    CancelInvoke(mb, null);
                }
            }
            foreach (Transform child in go.tr.children)
                MarkDestroyed(child.go);
        }

        // ---- 씬 ----
        internal static AsyncOperation LoadLevel(string name, bool async)
        {
            AsyncOperation op = new AsyncOperation();
            if (name == null || !Scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                op.Complete();
                return op;
            }
            if (async)
            {
                op.scene = name;   // 비동기: 이 프레임 끝에 (allowSceneActivation 이 켜져 있으면)
                pendingLoads.Add(op);
                return op;
            }
            if (phase == Phase.Idle && !loading)
                LoadNow(name);   // 프레임 밖(호스트의 첫 로드): 바로
            else
                pendingScene = name;   // 프레임 안: 이 프레임 끝에
            op.Complete();
            return op;
        }

        static bool loading;

        static void LoadNow(string name)
        {
            loading = true;
            try
            {
                foreach (GameObject go in AllObjects())
                {
                    if (!go.destroyed && go.tr.parentTr == null && !go.keepOnLoad)
                        DestroyNow(go);
                }
                int index = 0;
                foreach (string key in Scenes.Keys)
                {
                    if (key == name)
                        break;
                    index++;
                }
                Application.loadedLevelName = name;
                Application.loadedLevel = index;

                // "UI Root" (UIRoot) 아래 씬 이름의 자식이 씬 클래스를 단다; 씬 밖에서 지어 빈 필드를 채운 뒤 씬에 넣는다 (그때 Awake)
                GameObject root = new GameObject("UI Root", true);
                Type uiRoot = TypeFinder.Find("UIRoot", typeof(Component));
                if (uiRoot != null)
                    root.AddComponent(uiRoot);
                else
                    Debug.LogWarning("LoadLevel: no UIRoot class is loaded");
                // 씬이 묶는 오브젝트는 Resources 의 평문 프리팹 파일 Scenes/N 이 있으면 그대로 (씬 파일 대신)
                string sceneFile = Resources.FindFile("scenes/" + name.ToLowerInvariant(), ".prefab");
                GameObject sceneObject = sceneFile != null ? Prefabs.Parse(sceneFile, name) : new GameObject(name, true);
                sceneObject.tr.SetParent(root.tr, false);
                if (sceneObject.GetComponent(Scenes[name]) == null)
                    sceneObject.AddComponent(Scenes[name]);
                Prefabs.Fill(sceneObject, new List<Component>(root.components));
                EnterScene(root);
            }
            finally
            {
                loading = false;
            }
        }

        // ---- 끝내기 ----
        static bool quitPending;

        internal static void RequestQuit()
        {
            if (phase == Phase.Idle)
                DoQuit();
            else
                quitPending = true;
        }

        static void DoQuit()
        {
            quitPending = false;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken)
                    Messages.Call(mb, "OnApplicationQuit");
            }
            foreach (GameObject go in AllObjects())
            {
                if (!go.destroyed && go.tr.parentTr == null)
                    DestroyNow(go);
            }
            QuitRequested = true;
        }
    }

    // 이름으로 찾는 메시지 메서드 (private, 상속된 private 포함; 가장 아래 클래스의 선언이 이긴다)
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static MethodInfo[] Candidates(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found))
                return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                        list.Add(m);
                }
            }
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        internal static MethodInfo Find(Type type, string name)
        {
            foreach (MethodInfo m in Candidates(type, name))
            {
                if (m.GetParameters().Length == 0)
                    return m;
            }
            return null;
        }

        // 인자가 맞는 1-인자 메서드, 없으면 0-인자, 그것도 없으면 1-인자 아무거나
        internal static MethodInfo FindForArg(Type type, string name, object value)
        {
            MethodInfo[] all = Candidates(type, name);
            if (value != GameObject.NoArg)
            {
                foreach (MethodInfo m in all)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                        return m;
                }
            }
            foreach (MethodInfo m in all)
            {
                if (m.GetParameters().Length == 0)
                    return m;
            }
            return all.Length > 0 && value == GameObject.NoArg ? all[0] : null;
        }

        internal static object Call(MonoBehaviour target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            return m == null ? null : Invoke(target, m, null);
        }

        // 예외는 Unity 처럼 기록만 하고 계속
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(m.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static object DefaultOf(Type t)
        {
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }
    }

    // 불러온 어셈블리(와 그것들이 참조하는 어셈블리)에서 이름으로 클래스를 찾는다 (UIRoot, 게임의 컴포넌트 클래스)
    internal static class TypeFinder
    {
        static readonly Dictionary<string, List<Type>> byName = new Dictionary<string, List<Type>>();
        static readonly HashSet<Assembly> indexed = new HashSet<Assembly>();
        static bool scannedBaseDirectory;

        internal static Type Find(string name, Type baseType)
        {
            Type found = Lookup(name, baseType);
            if (found == null && LoadReferenced())
                found = Lookup(name, baseType);
            return found;
        }

        // 정확한 전체 이름이 먼저, 그다음 전역 네임스페이스의 것, 그다음 처음 것
        static Type Lookup(string name, Type baseType)
        {
            Index();
            if (!byName.TryGetValue(name, out List<Type> list))
                return null;
            Type best = null;
            foreach (Type t in list)
            {
                if (!baseType.IsAssignableFrom(t) || t.IsAbstract || t.IsGenericTypeDefinition)
                    continue;
                if (t.FullName.Replace('+', '.') == name)
                    return t;
                if (best == null || (best.Namespace != null && t.Namespace == null))
                    best = t;
            }
            return best;
        }

        static void Index()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic || !indexed.Add(asm) || IsFramework(asm.GetName()))
                    continue;
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t == null)
                        continue;
                    Add(t.Name, t);
                    Add(t.FullName.Replace('+', '.'), t);
                }
            }
        }

        static void Add(string key, Type t)
        {
            if (!byName.TryGetValue(key, out List<Type> list))
                byName[key] = list = new List<Type>();
            if (!list.Contains(t))
                list.Add(t);
        }

        static bool IsFramework(AssemblyName name)
        {
            string n = name.Name ?? "";
            return n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard";
        }

        // 아직 불러오지 않은 참조 어셈블리(NGUI 등)를 불러온다; 새로 불러온 것이 있으면 true
        static bool LoadReferenced()
        {
            bool any = false;
            HashSet<string> loaded = new HashSet<string>();
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                loaded.Add(asm.GetName().Name);
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic || IsFramework(asm.GetName()))
                    continue;
                foreach (AssemblyName r in asm.GetReferencedAssemblies())
                {
                    if (IsFramework(r) || !loaded.Add(r.Name))
                        continue;
                    try
                    {
                        Assembly.Load(r);
                        any = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // 참조가 남지 않은 어셈블리(코드에서 타입을 쓰지 않은 것)도: 실행 폴더의 dll 을 한 번
            if (!scannedBaseDirectory)
            {
                scannedBaseDirectory = true;
                foreach (string file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try
                    {
                        AssemblyName name = AssemblyName.GetAssemblyName(file);
                        if (!IsFramework(name) && loaded.Add(name.Name))
                        {
                            Assembly.Load(name);
                            any = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return any;
        }
    }
}
