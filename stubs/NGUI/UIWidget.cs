// Replacement for the NGUI widget kit: the rectangle base (anchors) and the widget (size, depth, color, pivot).
using UnityEngine;

/// <summary>
/// Nothing here is drawn or joined to a panel, unlike NGUI: widgets keep size, depth, color and
/// pivot as state.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    // One side's anchor: kept as plain state, not applied to the layout.
    public class AnchorPoint
    {
        public Transform target;
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Color color = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Pivot mPivot = Pivot.Center;

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    public virtual Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public Vector2 localSize { get { return new Vector2(width, height); } }

    // The widget's corners in its own space, as the pivot places them.
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = NGUIMath.GetPivotOffset(mPivot);
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>
    /// Empty here; NGUI's widget rounds its local position and resets its scale.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }
}
