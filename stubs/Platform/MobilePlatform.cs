// Stand-in for the phone platform SDK (MobilePlatform): its calls answer as the native side does, by a message to NMUnityController.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MobilePlatform {
	// The answers' callbacks, as NMUnityController calls them.
	public delegate void InitializeDelegate(NMResult result);
	public delegate void SignInDelegate(NMResult result, string accessToken);
	public delegate void SignUpDelegate(NMResult result, string accessToken);
	public delegate void SignOutDelegate(NMResult result);
	public delegate void DisconnectFromChannelDelegate(NMResult result);
	public delegate void ModifyIdDelegate(NMResult result);
	public delegate void ModifyPasswordDelegate(NMResult result);
	public delegate void ModifyPhoneNumberDelegate(NMResult result);
	public delegate void SetNicknameDelegate(NMResult result);
	public delegate void CreateNoticeViewDelegate(NMViewState viewState);
	public delegate void CreatePopupViewDelegate(NMViewState viewState);
	public delegate void CreateCouponViewDelegate(NMViewState viewState);
	public delegate void CreateAchievementViewDelegate(NMViewState viewState);
	public delegate void ShowConsultDelegate(NMResult result);
	public delegate void ShowCustomerSupportDelegate(NMResult result);
	public delegate void ShowReviewDelegate(NMResult result);
	public delegate void ShowFreeChargeDelegate(NMViewState viewState);
	public delegate void GetPushNotificationDelegate(NMResult result, bool pushNotification);
	public delegate void EnablePushNotificationDelegate(NMResult result);
	public delegate void SendPushDelegate(NMResult result);
	public delegate void AccessDelegate(NMResult result, string url);
	public delegate void SetUserDelegate(NMResult result);
	public delegate void GetUserDelegate(NMResult result, NMUser user);
	public delegate void GetUserLinkedStateDelegate(NMResult result, NMUserLinkedState state);
	public delegate void GetUserListDelegate(NMResult result, List<NMUser> userList);
	public delegate void GetBuddyListDelegate(NMResult result, List<NMUser> userList1, List<NMUser> userList2);
	public delegate void GetInviteListDelegate(NMResult result, List<object> list);
	public delegate void AddBuddyFromContactsDelegate(NMResult result);
	public delegate void SendMessageDelegate(NMResult result);
	public delegate void ExecuteDelegate(NMResult result, Dictionary<string, object> extendDic);
	public delegate void GetChannelUserDelegate(NMResult result, NMChannelUser channelUser);
	public delegate void GetChannelUserListDelegate(NMResult result, List<NMChannelUser> userList);
	public delegate void GetChannelBuddyListDelegate(NMResult result, List<NMUser> userList1, List<NMUser> userList2);
	public delegate void AddBuddyFromChannelDelegate(NMResult result);
	public delegate void RequestEventViewDataDelegate(NMResult result, List<NMEventViewData> list);
	public delegate void MobileSelfAuthDelegate(NMResult result);

	public static void Initialize(InitializeDelegate callback) {
		Answer("nm_mobilePlatform_initialize_callback", callback, Ok());
	}

	// Nobody signs in to the platform here (the game logs in to its own server), so no one is signed.
	public static bool IsSigned() {
		return false;
	}

	public static void SignOut(SignOutDelegate callback) {
		Answer("nm_mobilePlatform_signOut_callback", callback, Ok());
	}

	// The exit view's "quit", as the game does itself where it has no exit view.
	public static void ShowExit() {
		Application.Quit();
	}

	// Web views: none opens; the answer is that the view closed.
	public static void CreateNoticeView(Dictionary<string, object> param, CreateNoticeViewDelegate callback) {
		Answer("nm_mobilePlatform_createNoticeView_callback", callback, Int((int)NMViewState.CLOSE));
	}

	public static void CreatePopupView(Dictionary<string, object> param, CreatePopupViewDelegate callback) {
		Answer("nm_mobilePlatform_createPopupView_callback", callback, Int((int)NMViewState.CLOSE));
	}

	// Customer support: nothing opens; the answer is a plain success.
	public static void ShowCustomerSupport(NMCustomerSupportPage page, ShowCustomerSupportDelegate callback) {
		Answer("nm_mobilePlatform_showCustomerSupport_callback", callback, Ok());
	}

	// The native side's way back: the callback waits in NMUnityController.sHandlerMap under a handler number,
	// and the answer "handlerNum$..." comes as a message to the NMUnityController object on the next frame,
	// as UnitySendMessage delivers it. The SDK's controller object is made if the scene has none.
	static void Answer(string method, object callback, string res) {
		int handlerNum = NMUnityController.GetHandlerNum();
		NMUnityController.sHandlerMap[handlerNum] = callback;
		NMUnityController controller = (NMUnityController)GameObject.FindObjectOfType(typeof(NMUnityController));
		if (controller == null)
			controller = new GameObject("NMUnityController").AddComponent<NMUnityController>();
		controller.StartCoroutine(Send(controller.gameObject, method, Int(handlerNum) + res));
	}

	static IEnumerator Send(GameObject target, string method, string res) {
		yield return null;
		if (target != null)
			target.SendMessage(method, res);
	}

	// The answer's fields as NMUnity.GetIntValue / GetStringValue / GetResultValue read them.
	static string Int(int value) {
		return value + "$";
	}

	static string Str(string value) {
		return value.Length + "$" + value + "$";
	}

	static string Ok() {
		return Str(NMResult.DOMAIN_FENRETOS_SDK) + Int(NMResult.OK) + Str("");
	}
}
