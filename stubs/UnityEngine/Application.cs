// Stand-in for the Unity engine (UnityEngine.dll): the player's application settings, scene loading, quit, and game time.
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Unlike the engine, these folders can be set by the host and the platform is read from the
    /// running system as a desktop player; the enum keeps Unity's numbers for the few platforms it
    /// lists.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        static string _dataPath;
        static string _persistentDataPath;

        // 게임의 데이터 폴더 (StreamingAssets, Resources 를 담는 곳): 호스트가 정한다. 기본은 현재 폴더.
        public static string dataPath
        {
            get { return _dataPath ?? Directory.GetCurrentDirectory(); }
            set { _dataPath = value == null ? null : Path.GetFullPath(value); }
        }

        // 쓰기 가능한 폴더: Player 가 정하지 않으면 임시 폴더 아래
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                    persistentDataPath = Path.Combine(Path.GetTempPath(), "MaGu");
                return _persistentDataPath;
            }
            set
            {
                _persistentDataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(_persistentDataPath);
                PlayerPrefs.Reset();
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        // 데스크톱 플레이어
        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                    return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static bool isPlaying
        {
            // Always true, even where Unity reports edit mode in the editor.
            get { return true; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string loadedLevelName { get; internal set; } = "";

        public static int loadedLevel { get; internal set; } = -1;

        // 씬 규칙은 PlayerLoop.LoadLevel: 프레임 안에서 부르면 그 프레임 끝에, 프레임 밖이면 바로
        public static void LoadLevel(string name)
        {
            PlayerLoop.LoadLevel(name, false);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return PlayerLoop.LoadLevel(levelName, true);
        }

        public static void Quit()
        {
            PlayerLoop.RequestQuit();
        }

        /// <summary>
        /// Does nothing; Unity opens the address with the system.
        /// </summary>
        public static void OpenURL(string url)
        {
        }
    }

    // 게임 시간: 한 프레임에 PlayerLoop.FrameStep (1/60 초) × timeScale. 실제 시계는 보지 않는다.
    public static class Time
    {
        internal static double timeD;
        static float scale = 1f;

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)timeD; }
        }

        public static float deltaTime
        {
            get { return PlayerLoop.FrameStep * scale; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void Advance()
        {
            frameCount++;
            timeD += (double)PlayerLoop.FrameStep * scale;
        }

        internal static void Reset()
        {
            frameCount = 0;
            timeD = 0;
            scale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
