// Replacement for the NGUI widget kit: buttons (onClick on a tap, only while enabled), the press-scale effect, the button message and the per-object event listener.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] bool mEnabled = true;

    // Enabled while the component is and its collider (if any) is; setting it switches the collider too.
    public bool isEnabled
    {
        get
        {
            if (!enabled || !mEnabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
        }
    }

    // UICamera sends no touch to an object whose button is switched off.
    public static bool IsSwitchedOff(GameObject go)
    {
        UIButton button = go.GetComponent<UIButton>();
        return button != null && !button.isEnabled;
    }

    // The tap, as UICamera sends it.
    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}

// Scales the button while pressed: a look only, nothing to keep here.
public class UIButtonScale : MonoBehaviour
{
}

// Sends a message to the target (this object if none) on a tap, with the tapped object as the argument.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName) || UIButton.IsSwitchedOff(gameObject)) return;
        if (target == null) target = gameObject;
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick()
    {
        if (onClick != null && !UIButton.IsSwitchedOff(gameObject)) onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null) onPress(gameObject, isPressed);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
