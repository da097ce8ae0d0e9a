// Replacement for the NGUI widget kit: text input fields (value shown on the label, onChange; onSubmit is held, but no Enter key sends it).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";
    string mDefaultText;

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            UpdateLabel();
            Notify(onChange);
        }
    }

    // Has the keyboard focus: no keyboard here, so never.
    public bool isSelected
    {
        get { return false; }
    }

    // The label's first text is the hint shown while the value is empty.
    void Awake()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null && mDefaultText == null) mDefaultText = label.text;
    }

    void UpdateLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label == null) return;
        if (mDefaultText == null) mDefaultText = label.text;
        label.text = mValue.Length > 0 ? mValue : mDefaultText;
    }

    void Notify(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = null;
        }
    }
}
