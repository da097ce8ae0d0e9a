// Replacement for the NGUI widget kit: toggles (value with onChange; toggles of one group switch each other off).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps state and group switching only; unlike NGUI's toggle, no check sprite is shown, hidden or
/// faded.
/// </summary>
public class UIToggle : MonoBehaviour
{
    // The enabled toggles: a group is switched among these.
    static readonly List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive = true;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    // The tap, as UICamera sends it.
    void OnClick()
    {
        Collider col = GetComponent<Collider>();
        if (enabled && (col == null || col.enabled)) value = !value;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle t in list.ToArray())
            {
                if (t != this && t != null && t.group == group) t.Set(false);
            }
        }
        mIsActive = state;
        if (current == null)
        {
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
