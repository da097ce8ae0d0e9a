/*
 * Frames a 720×1280 area with four sprites placed just outside it, parented to the scene's UIRoot.
 */
using UnityEngine;

public class ScreenLetterBox : UnityBehaviour {

    public UISprite top_;
    public UISprite bottom_;
    public UISprite left_;
    public UISprite right_;


    public void Start()
    {
        FindUIRoot();

        int w = 720;
        int h = 1280;

        // Centered pivots make the positions below the sprites' centers.
        top_.pivot = UIWidget.Pivot.Center;
        bottom_.pivot = UIWidget.Pivot.Center;
        left_.pivot = UIWidget.Pivot.Center;
        right_.pivot = UIWidget.Pivot.Center;

        // Top and bottom are 1280×1280 squares centered at ±1280, spanning 640 to 1920 from the
        // middle, just past the 640 half-height; left and right are 720 wide at ±720, spanning 360
        // to 1080, just past the 360 half-width.
        top_.width = h;
        top_.height = h;
        bottom_.width = h;
        bottom_.height = h;
        left_.width = w;
        left_.height = h;
        right_.width = w;
        right_.height = h;

        top_.transform.localPosition    = new Vector3(0, h, 0);
        bottom_.transform.localPosition = new Vector3(0, -h, 0);
        left_.transform.localPosition   = new Vector3(-w, 0, 0);
        right_.transform.localPosition  = new Vector3(w, 0, 0);
    }

    /// <summary>
    /// UIルートの子にする
    /// </summary>    
    private void FindUIRoot()
    {
        UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;

        //なければ何もしない
        if (uiRoot == null )
        {
            // Without a UIRoot the object keeps its own transform, but the sprites are still
            // sized.
            return;
        }
        
        transform.parent   = uiRoot.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation	= Quaternion.identity;
        transform.localScale	 = Vector3.one;
    }
}
