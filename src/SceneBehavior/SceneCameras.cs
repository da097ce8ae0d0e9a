/*
 * Switches the app between portrait and landscape, setting rotation locks, frame rate and
 * resolution from the device size recorded on first use, with 720×1280 as the full-screen portrait
 * size. DeviceWidth, DeviceHeight and _isFullScreen are static and shared. Awake or SetResolution
 * records the device size, and CreateLetterBox instantiates the letterbox prefab only when not
 * full screen and not in two named scenes.
 */
using System;
using System.Linq;
using UnityEngine;

public class SceneCameras : UnityBehaviour
{
    // SCREEN_WIDTH × SCREEN_HEIGHT のサイズがデフォルトのスクリーンサイズ
    public const float SCREEN_WIDTH = 720f;
    public const float SCREEN_HEIGHT = 1280f;

    // デフォルトのフレームレート
    public const int FRAME_RATE = 30;

    public static int DeviceWidth { get; set; }
    public static int DeviceHeight { get; set; }

    public GameObject mainCamera_;
    public GameObject[] popupCameras_;
    public GameObject[] effectCameras_;
    public GameObject letterBoxCameras_;

    public static bool IsLandscape
    {
        get { return Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight; }
    }

    private static bool _isFullScreen = false;
    public static bool IsFullScreen
    {
        get { return _isFullScreen; }
    }

    public void Awake()
    {
        UpdateScreenSize();
    }

    private static void UpdateScreenSize()
    {
        // Recorded only while DeviceWidth is 0, so later calls keep the first size even after
        // SetResolution changes Screen.width.
        if (DeviceWidth == 0)
        {
            DeviceWidth = Screen.width;
            DeviceHeight = Screen.height;
        }
    }

    public static void SetResolution(bool isLandscape)
    {
        UpdateScreenSize();

        float width, height;
        float maxSide = Math.Max(DeviceWidth, DeviceHeight);
        float minSide = Math.Min(DeviceWidth, DeviceHeight);
        maxSide = Math.Min(SCREEN_HEIGHT, maxSide);
        if (isLandscape)
        {
            // Landscape uses the longer side as width: a 1080×1920 device becomes 1920×1080,
            // windowed, at 60 fps.
            width = Math.Max(DeviceWidth, DeviceHeight);
            height = Math.Min(DeviceWidth, DeviceHeight);
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Application.targetFrameRate = 60;
            Screen.SetResolution((int)width, (int)height, false);
        }
        else
        {
            // Full-screen portrait forces 720×1280 and passes full screen to SetResolution;
            // otherwise the recorded device size is used, in both cases at FRAME_RATE (30).
            if (_isFullScreen)
            {
                width = SCREEN_WIDTH;
                height = SCREEN_HEIGHT;
            }
            else
            {
                width = DeviceWidth;
                height = DeviceHeight;
            }
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = true;
            Screen.orientation = ScreenOrientation.Portrait;
            Application.targetFrameRate = FRAME_RATE;
            Screen.SetResolution((int)width, (int)height, _isFullScreen);
        }
    }

    public static void CreateLetterBox()
    {
        if (!_isFullScreen)
        {
            // These two scenes get no letterbox.
            if (UnitySingleton<SceneManager>.Instance.CurrentSceneName.Equals("Launch") ||
                UnitySingleton<SceneManager>.Instance.CurrentSceneName.Equals("HomerunDerby")) return;
            var prefab = ResourceLoader.Load<GameObject>("BaseResourcesForRelease/Prefabs/ScreenLetterBox");
            // The instance is not kept; ScreenLetterBox attaches and sizes itself in its own
            // Start.
            prefab = Instantiate(prefab) as GameObject;
        }
    }
}
