/*
 * While open it listens for the back key, which counts as No. Yes closes the popup and then calls
 * Application.Quit, which does nothing in the editor, and No only closes it.
 */
using UnityEngine;

// 게임 종료 팝업 (GlobalMenu 기타 메뉴): 예 → 앱 종료
public class QuitPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public UIButton yesButton_ = null;
	public UIButton noButton_ = null;

	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);

		NGUIUtil.SetEventOnClick(this, "ClickYesBtn", yesButton_);
		NGUIUtil.SetEventOnClick(this, "ClickNoBtn", noButton_);
	}

	public bool OnClosedPopup()
	{
		Singleton<BackEventManager>.Instance.UnRegister(this);
		return true;
	}

	public void OnBackEvent()
	{
		ClickNoBtn();
	}

	public void ClickYesBtn()
	{
		UnitySingleton<PopupControl>.Instance.Close(this);
		Application.Quit();
	}

	public void ClickNoBtn()
	{
		UnitySingleton<PopupControl>.Instance.Close(this);
	}
}
