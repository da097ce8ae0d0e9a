using UnityEngine;

// 게임물 등급 정보 팝업 (GlobalMenu 기타 메뉴): 보여 주고 확인으로 닫는다
public class RatingInfoPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public UIButton okButton_ = null;

	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);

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
		UnitySingleton<PopupControl>.Instance.Close(this);
	}
}
