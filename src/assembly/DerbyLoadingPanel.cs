/*
 * Runs the derby loading screen: it fits the background to the screen, lays out the progress gauge
 * and percentage label from the screen size, and shows progress as a percentage. Awake loads the
 * tip texts from StringManager, and Start sizes the layout once, so a later change in screen size
 * is not applied.
 */
using UnityEngine;


/// <summary>
/// 만루홈런 로딩관련 담당
/// 
/// </summary>
public class DerbyLoadingPanel : UnityBehaviour
{
    private string[] _loadingTip;

    public UIRoot derbyUIRoot_;

    public Transform bgScale_;

    public UISprite bg_;

    public UISlider gauge_;
    public UISprite gaugeBack_;
    public UISprite gaugeFore_;

    public Transform percentageParent_;
    public UILabel percentage_;
    public UILabel loadingTipLabel_;
    
    public void OnDestroy()
    {
        derbyUIRoot_ = null;
    }

    public void Awake()
    {
        // Seven numbered tip strings followed by the start message, each looked up by key.
        _loadingTip = new string[8]
        {
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_1", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_2", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_3", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_4", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_5", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_6", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_7", "Default"),
            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_LOAD_START", "Default")
        };
    }

    // Use this for initialization
    public void Start()
    {
        // 이미지 비율을 화면비율로 조정
        float imgW = bg_.width;
        float imgH = bg_.height;

        float screenW = UnityEngine.Screen.width;
        float screenH = UnityEngine.Screen.height;

        // When the screen is smaller than the image in both dimensions, the image size is used
        // instead, which gives a scale of 1.
        if (screenW < imgW && screenH < imgH)
        {
            screenW = imgW;
            screenH = imgH;
        }

        float imgScaleW = screenW / imgW;
        float imgScaleH = screenH / imgH;

        // The larger ratio is used so the background covers the screen: a 1280x720 image on a
        // 2400x1080 screen gives 1.875 and 1.5, so the scale is 1.875.
        float scale = imgScaleH >= imgScaleW ? imgScaleH : imgScaleW;

        bgScale_.localScale = new Vector3(scale, scale, 1.0f);

        // Places the gauge on the bottom edge at full screen width with its foreground starting at
        // the left edge; the percentage label sits 40% of the height below the center.
        gauge_.transform.localPosition = new Vector3(0f, -(screenH / 2f), 0f);
        gaugeBack_.width = (int)screenW;
        gaugeFore_.width = (int)screenW;
        gaugeFore_.transform.localPosition = new Vector3(-(screenW / 2f), 3f, 0f);
        percentageParent_.transform.localPosition = new Vector3(0, -(screenH * 0.4f), 0f);
    }

    public void SetLoadPercentage(int cur, int max)
    {
        // Float division keeps the fraction: cur 1 of max 4 sets the gauge to 0.25 and the label
        // to 25%.
        gauge_.value = cur / (float)max;
        percentage_.text = string.Format("{0}%", (gauge_.value * 100f).ToString("N0"));
        percentage_.MakePixelPerfect();
    }
}
