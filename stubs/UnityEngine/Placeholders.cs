// Stand-in for the Unity engine (UnityEngine.dll): rendering, physics, animation, input, screen and Android placeholders. They keep state and draw, simulate or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    // ---- 화면 ----
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // 가짜 화면: 1280x720 가로
    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static int sleepTimeout { get; set; }

        static Screen()
        {
            Reset();
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored, where Unity also switches between windowed and
            // fullscreen mode; only the reported width and height change.
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset()
        {
            width = 1280;
            height = 720;
            orientation = ScreenOrientation.LandscapeLeft;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    // ---- 입력: 터치 패널은 호스트의 tap 이 대신한다. 여기는 언제나 아무것도 눌리지 않았다. ----
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static int touchCount
        {
            get { return 0; }
        }

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Touch GetTouch(int index)
        {
            return new Touch();
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    // ---- 카메라 / 렌더러 / 머티리얼 / 텍스처 ----
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 16f / 9f;

        // "MainCamera" 태그가 붙은 첫 번째 켜진 카메라
        public static Camera main
        {
            get
            {
                foreach (Object o in PlayerLoop.FindAll(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                }
                return null;
            }
        }

        // 그리지 않으므로 화면 좌표 = 월드 좌표
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the screen point itself and points along world forward, ignoring
            // this camera's position, rotation and field of view, which Unity uses to build it.
            return new Ray(position, Vector3.forward);
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }

        public Material(Material source)
        {
            // Only the name and main texture are copied, where Unity's copy constructor also
            // copies the shader and all its properties.
            if (source != null)
            {
                name = source.name;
                mainTexture = source.mainTexture;
            }
        }
    }

    public class Texture : Object
    {
    }

    // ---- 물리: 시뮬레이션 없음 ----
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            return new RaycastHit[0];
        }
    }

    // ---- 애니메이션: 재생하지 않는다 ----
    public class Animator : Behaviour
    {
        internal string playing;

        public void Play(string stateName)
        {
            playing = stateName;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        // 재생하지 않으므로 언제나 끝나 있다
        public bool isPlaying
        {
            get { return false; }
        }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                    states[name] = s = new AnimationState();
                return s;
            }
        }

        public void CrossFade(string animation, float fadeLength)
        {
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength)
        {
            return this[animation];
        }

        public AnimationClip GetClip(string name)
        {
            // Loads a clip by name from Resources, where Unity returns a clip already added to
            // this Animation component, or null.
            return Resources.Load<AnimationClip>(name);
        }
    }

    // ---- 에셋 번들: 설정에 번들이 없으므로 비어 있다 ----
    public class AssetBundle : Object
    {
        public Object Load(string name, System.Type type)
        {
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
        }
    }

    // ---- 안드로이드 자바 다리: 자바가 없으므로 부르면 기본값; 같은 짧은 이름의 대역 클래스 (stubs/Platform) 가 있으면 그 정적 메서드가 받는다 ----
    public class AndroidJavaObject
    {
        readonly System.Type _standIn;

        public AndroidJavaObject(string className, params object[] args)
        {
            _standIn = TypeFinder.Find(className.Substring(className.LastIndexOf('.') + 1), typeof(object));
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            System.Reflection.MethodInfo method = _standIn == null ? null : _standIn.GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (method != null)
                method.Invoke(null, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
