/*
 * Wraps an NGUI input with a clear button and an optional length cap.
 */
using UnityEngine;

public class UIInputButton : UnityBehaviour {

    public UIInput input_;
    public UIButton btnClear_;

    public int maxTextLength_;

    public string value
    {
        // The getter reads the label's text, while the setter writes input_.value.
        get { return input_.label.text; }
        set { input_.value = value; }
    }

    public void Start()
    {
        NGUIUtil.AddEventOnChange(this, "OnChangeInput", input_, new Object[0]);
        NGUIUtil.SetEventOnClick(this, "OnClick_Clear", btnClear_, new Object[0]);
    }
    
    void OnChangeInput(GameObject go)
    {
        // A cap of 0 means no limit.
        if( 0 == maxTextLength_ )
        {
            return;
        }

        string text = input_.value;
        
        if( maxTextLength_ < text.Length )
        {
            // For example, with a cap of 10, a 12-character entry is cut to its first 10
            // characters and written back.
            text = text.Substring(0, maxTextLength_ );
            input_.value = text;
        }
    }

    void OnClick_Clear(GameObject go)
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        input_.value = string.Empty;
    }
}
