/*
 * Tracks at most one system popup. Create silently closes the current one, builds a new one from
 * the prefab, and registers it for back events. OK, yes, cancel and back all go through Close,
 * which reports the answer to the callback.
 */
using UnityEngine;

// 시스템 팝업: 제목, 글, 버튼 (확인 / 예·아니오 / 확인·취소), 누른 답을 콜백으로
public class SystemPopup : UnityBehaviour, IBackEventListener
{
	public enum Type
	{
		OK,
		YESNO,
		OKCANCEL,
	}

	public delegate void OnConfirmDelegate(bool confirm);

	public UILabel titleLabel_;
	public UILabel messageLabel_;
	public UIButton okButton_;
	public UIButton yesButton_;
	public UIButton noButton_;

	private OnConfirmDelegate _callback;

	public static SystemPopup Current { get; private set; }

	public static SystemPopup Create(Type type, string title, string message, OnConfirmDelegate callback)
	{
		// The old popup is closed with notify false, so its callback never fires.
		if (Current != null)
			Current.Close(false, false);

		GameObject go = Instantiate(ResourceLoader.Load<GameObject>("Prefab/Popup/SystemPopup")) as GameObject;
		UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
		if (uiRoot != null)
			go.transform.parent = uiRoot.transform;

		SystemPopup popup = go.GetComponent<SystemPopup>();
		popup._callback = callback;
		popup.titleLabel_.text = title;
		popup.messageLabel_.text = message;
		// OK shows a single button. The other two types show the yes/no pair, labelled YES/NO for
		// YESNO and OK/CANCEL for OKCANCEL.
		popup.okButton_.gameObject.SetActive(type == Type.OK);
		popup.yesButton_.gameObject.SetActive(type != Type.OK);
		popup.noButton_.gameObject.SetActive(type != Type.OK);
		popup.yesButton_.GetComponentInChildren<UILabel>(true).text = UnitySingleton<StringManager>.Instance.Get((type == Type.YESNO) ? "YES" : "OK", "Default");
		popup.noButton_.GetComponentInChildren<UILabel>(true).text = UnitySingleton<StringManager>.Instance.Get((type == Type.YESNO) ? "NO" : "CANCEL", "Default");
		NGUIUtil.SetEventOnClick(popup, "OnClickOK", popup.okButton_);
		// The yes button shares OnClickOK, so it reports true just like OK.
		NGUIUtil.SetEventOnClick(popup, "OnClickOK", popup.yesButton_);
		NGUIUtil.SetEventOnClick(popup, "OnClickCancel", popup.noButton_);
		go.SetActive(true);

		Singleton<BackEventManager>.Instance.Register(popup);
		Current = popup;
		return popup;
	}

	void OnClickOK()
	{
		Close(true, true);
	}

	void OnClickCancel()
	{
		Close(false, true);
	}

	public void OnBackEvent()
	{
		// The back button counts as cancel.
		Close(false, true);
	}

	/// <summary>
	/// Current is cleared and the object destroyed before the callback runs, so a popup the
	/// callback creates becomes the new Current and is not cleared afterward.
	/// </summary>
	void Close(bool confirm, bool notify)
	{
		Singleton<BackEventManager>.Instance.UnRegister(this);
		if (Current == this)
			Current = null;
		Destroy(gameObject);
		if (notify && _callback != null)
			_callback(confirm);
	}
}
