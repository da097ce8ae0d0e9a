/*
 * Opening registers for the back key and copies the five GameOptions values into the toggles;
 * changing a toggle alone does nothing. ClickOkBtn, which the back key also runs, writes all five
 * values back, saves them, applies the BGM setting and closes the popup, and closing unregisters
 * it.
 */
using UnityEngine;

// 옵션 팝업 (GlobalMenu 기타 메뉴): GameOptions 를 토글로 보여 주고, 확인으로 저장한다
public class OptionPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public UIToggle bgmToggle_ = null;
	public UIToggle fxToggle_ = null;
	public UIToggle buttonToggle_ = null;
	public UIToggle vibrateToggle_ = null;
	public UIToggle pushToggle_ = null;
	public UIButton okButton_ = null;

	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);

		GameOptions options = UnitySingleton<Session>.Instance.Options;
		bgmToggle_.value = options.sound.bgm;
		fxToggle_.value = options.sound.fx;
		buttonToggle_.value = options.sound.button;
		vibrateToggle_.value = options.vibrate;
		pushToggle_.value = options.allowPush;

		// SetEventOnClick clears first, so reopening does not add a second handler.
		NGUIUtil.SetEventOnClick(this, "ClickOkBtn", okButton_);
	}

	public bool OnClosedPopup()
	{
		Singleton<BackEventManager>.Instance.UnRegister(this);
		return true;
	}

	public void OnBackEvent()
	{
		ClickOkBtn();
	}

	public void ClickOkBtn()
	{
		GameOptions options = UnitySingleton<Session>.Instance.Options;
		options.sound.bgm = bgmToggle_.value;
		options.sound.fx = fxToggle_.value;
		options.sound.button = buttonToggle_.value;
		options.vibrate = vibrateToggle_.value;
		options.allowPush = pushToggle_.value;
		options.Save();

		// Only the BGM setting is applied here; the others are just saved.
		UnitySingleton<AudioManager>.Instance.SetBGMPlayer(options.sound.bgm);

		UnitySingleton<PopupControl>.Instance.Close(this);
	}
}
