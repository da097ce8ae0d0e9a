/*
 * Text entry popup that caps the typed length. Start wires the NGUI submit, change and clear
 * events to methods by name. SetMaxTextLenght must be called before typing, since _maxTextLength
 * defaults to 0 and OnChangeInput would otherwise cut every edit down to empty.
 */
using UnityEngine;

public class InputPopup : UnityBehaviour, IPopupWindow
{
	public UILabel txtTitle_;
	public UILabel txtSubInfo_;
	
	public UIInput inputMessage_;
	public UIButton btnInputClear_;
	
	public UIButton btnConfirm_;
	public UIButton btnCancel_;
	
	private int _maxTextLength;
	
	public void SetMaxTextLenght( int pMaxLength )
	{
		_maxTextLength = pMaxLength;
	}
	

    public void Start()
    {
        NGUIUtil.AddEventOnSubmit( this, "OnSubmitInput", inputMessage_ );
        NGUIUtil.AddEventOnChange( this, "OnChangeInput", inputMessage_ );
        
        NGUIUtil.AddEventOnClick( this, "OnClick_InputClear", btnInputClear_ );
    }
	
	
	public void OnOpenedPopup( GameObject popup )
	{
	}
	
	
	public bool OnClosedPopup()
	{
		// Reports false while the input field has focus, and true otherwise.
		return !inputMessage_.isSelected;
	}
	
	public void OnSubmitInput( GameObject go ){
        string text = inputMessage_.label.text;
    }
    public void OnChangeInput( GameObject go ){
        string text = inputMessage_.value;
        // For example, with a limit of 10, pasting 12 characters keeps the first 10 and writes
        // them back to the field.
        if(text.Length > _maxTextLength){
            text = text.Substring(0, _maxTextLength);
            inputMessage_.value = text;
        }
    } 
	
	
	public void OnClick_InputClear( GameObject go )
	{
		UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1f );
		
        inputMessage_.value = string.Empty;
	}
}
