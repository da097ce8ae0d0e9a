// Replacement for the NGUI widget kit: scroll views (settings as plain state), drag forwarding and the panel spring.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public float momentumAmount = 35f;
    public float scrollWheelFactor = 0.25f;
    public OnDragNotification onDragStarted;

    // Nothing is dragged here: where the view is scrolled to is not kept.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
    }

    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }

    public void InvalidateBounds()
    {
    }

    public void UpdateScrollbars()
    {
    }

    public void UpdateScrollbars(bool recalculateBounds)
    {
    }
}

// Lets drags on a child reach its scroll view.
public class UIDragScrollView : MonoBehaviour
{
    UIScrollView mScrollView;

    // The scroll view above this object unless one is set.
    public UIScrollView scrollView
    {
        get
        {
            if (mScrollView == null) mScrollView = GetComponentInParent<UIScrollView>();
            return mScrollView;
        }
        set { mScrollView = value; }
    }
}

// Moves a panel to a target position over game time, shifting its clip offset the opposite way.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, NGUIMath.SpringLerp(strength, Time.deltaTime));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= after.x - before.x;
            co.y -= after.y - before.y;
            panel.clipOffset = co;
        }
        if (!done) return;
        enabled = false;
        if (onFinished == null) return;
        current = this;
        try
        {
            onFinished();
        }
        finally
        {
            current = null;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    // The game's own overload: a callback for the end, and a brake flag (the spring already slows to a stop).
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished, bool brake)
    {
        SpringPanel sp = Begin(go, pos, strength);
        sp.onFinished = onFinished;
        return sp;
    }
}
