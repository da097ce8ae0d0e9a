/*
 * Shows a random code that the user must type back before the confirm button is enabled.
 * SetMaxTextLenght sets the input limit and builds the code, OnOpenedPopup shows it and disables
 * confirm, and each change to the input compares the typed text with the code, ignoring case.
 */
using UnityEngine;

/// <summary>
/// 캡챠 보안 문자 팝업 스크립트
/// </summary>
public class CaptchaPopup : UnityBehaviour, IPopupWindow
{
	public UILabel				txtCaptcha_	= null;
	public UILabel				txtTitle_	= null;
	public UILabel				txtSubInfo_	= null;
	public UIInput				inputMessage_	= null;
	public UIButton				btnInputClear_	= null;
	public UIButton				btnConfirm_	= null;
	public UIButton				btnCancel_	= null;

	private string	_captchaString = string.Empty;
	/// <summary>
	/// Pool the code's characters are drawn from; each character is picked independently, so
	/// repeats can occur.
	/// </summary>
	private	string	_sourceStrings = "abcdefghkmnpqrstuvwxyz23456789"; // 원본 문자열
	

	public void Start()
	{
		// 인풋 엔터 이벤트
		NGUIUtil.AddEventOnSubmit(this, "OnSubmitInput", inputMessage_);

		// 인풋 값 변경 이벤트
		NGUIUtil.AddEventOnChange(this, "OnChangeInput", inputMessage_);

		// 전체지우기 버튼 이벤트
		NGUIUtil.AddEventOnClick(this, "OnClickInputClear", btnInputClear_);
	}

	public void OnOpenedPopup(GameObject popup)
	{
		txtCaptcha_.text	= _captchaString;

		// 확인 버튼
		btnConfirm_.isEnabled = false;
	}

	public bool OnClosedPopup()
	{
		return true;
	}

	public void SetMaxTextLenght(int pMaxLength)
	{
		inputMessage_.characterLimit = pMaxLength;

		_captchaString = MakeCaptchaString(pMaxLength);

		txtCaptcha_.text	= _captchaString;
	}

	public string MakeCaptchaString(int pMaxLength)
	{
		// Reseeds Unity's random generator from the system tick count on every call.
		Random.seed = System.Environment.TickCount;

		string	makeString = string.Empty;

		for (int i = 0; i < pMaxLength; i++)
		{
			makeString += _sourceStrings.Substring(Random.Range(0, _sourceStrings.Length), 1);
		}

		return makeString;
	}


	// 인풋 엔터 이벤트
	public void OnSubmitInput(GameObject go)
	{
		string	msg = inputMessage_.label.text;
	}

	// 인풋 값 변경 이벤트
	public void OnChangeInput(GameObject go)
	{
		string	msg = inputMessage_.value;

		// The match ignores case: with the code "k7pq", typing "K7PQ" enables confirm, and any
		// other text disables it.
		if (_captchaString.ToLower() != msg.ToLower())
		{
			btnConfirm_.isEnabled	= false;
		}
		else
		{
			btnConfirm_.isEnabled	= true;
		}
	}

	// 전체 지우기 버튼 클릭시
	public void OnClickInputClear(GameObject go)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);

		inputMessage_.value = string.Empty;
	}
}
