// Replacement for the NGUI widget kit: sprites and their atlases (placeholders: every sprite asked for is there, blank; nothing is drawn).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;
    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;

    public void SetPadding(int left, int bottom, int right, int top)
    {
        paddingLeft = left;
        paddingBottom = bottom;
        paddingRight = right;
        paddingTop = top;
    }
}

public class UIAtlas : MonoBehaviour
{
    static UIAtlas sBlank;

    public List<UISpriteData> spriteList = new List<UISpriteData>();

    // The atlas of sprites whose atlas was never set (missing art is a blank placeholder).
    internal static UIAtlas blank
    {
        get
        {
            if (sBlank == null)
            {
                GameObject go = new GameObject("Blank Atlas");
                Object.DontDestroyOnLoad(go);
                sBlank = go.AddComponent<UIAtlas>();
            }
            return sBlank;
        }
    }

    // The named sprite; art is missing here, so a sprite not yet known is added blank.
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList)
        {
            if (sd.name == name) return sd;
        }
        UISpriteData added = new UISpriteData();
        added.name = name;
        spriteList.Add(added);
        return added;
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    UIAtlas mAtlas;

    // A property, not a serialized field (the asset rule gives no atlas child to each sprite); unset, it is the blank atlas.
    public UIAtlas atlas
    {
        get
        {
            if (mAtlas == null) mAtlas = UIAtlas.blank;
            return mAtlas;
        }
        set { mAtlas = value; }
    }

    // Takes the sprite's own size when the atlas gives one.
    public override void MakePixelPerfect()
    {
        UISpriteData sd = atlas.GetSprite(spriteName);
        if (sd == null || sd.width <= 0 || sd.height <= 0) return;
        width = sd.width;
        height = sd.height;
    }
}
