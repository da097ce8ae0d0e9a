// Replacement for the NGUI widget kit: helper statics (adding children, widget bounds, the spring step).
using System;
using UnityEngine;

public static class NGUITools
{
    // A copy of the prefab under the parent, with the parent's layer and a neutral local placement.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // Takes the object out of its parent first, so a grid repositioned in the same frame no longer lays it out; then destroys it.
    public static void Destroy(UnityEngine.Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        if (obj != null) UnityEngine.Object.Destroy(obj);
    }
}

public static class NGUIMath
{
    // The bounds of the widgets under a transform (inactive ones too if asked), in that transform's space.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>(considerInactive);
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in widgets)
        {
            if (!considerInactive && !w.enabled) continue;
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = trans.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    // Where the pivot sits in the widget: 0..1 from the left and from the bottom.
    internal static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    // The share of the way a spring of this strength covers in deltaTime seconds (stepped per millisecond).
    internal static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = (int)Math.Round(deltaTime * 1000f);
        float step = Math.Min(1f, Math.Max(0f, 0.001f * strength));
        return 1f - (float)Math.Pow(1f - step, ms);
    }
}
