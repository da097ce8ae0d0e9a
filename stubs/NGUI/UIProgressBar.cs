// Replacement for the NGUI widget kit: progress bars, sliders and scroll bars (value 0..1 with onChange).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only value and onChange; unlike NGUI, no foreground or thumb is moved.
/// </summary>
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            if (current != null) return;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = null;
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}
