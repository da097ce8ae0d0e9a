/*
 * Connects Unity C# code to a native Android activity class for sign-in, account, social, push,
 * view and log operations, and routes the native replies back to C# delegates. Requests go out
 * through static wrappers that call the same-named static Java method on one shared
 * AndroidJavaClass, and many of them pass an integer handler number. A reply comes back as one
 * string to the instance method whose name is the request name plus _callback. That method reads
 * the handler number first, finds the delegate in the static sHandlerMap, unpacks the remaining
 * fields in a fixed order and invokes the delegate. The Java class handle is created in Awake, so
 * no wrapper can work until a controller has woken.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A persistent scene object. Its instance methods receive the replies, while the request wrappers,
/// the Java class handle and the handler registry are static, so every instance shares them.
/// </summary>
public class NMUnityController : MonoBehaviour {

	public void Awake () {
		// Keeps this object across scene loads, so the callback methods stay on a live object
		// after a scene change.
		DontDestroyOnLoad(gameObject);
		// Registers this object as the active controller. An instance that wakes later replaces an
		// earlier one here, which is why OnDestroy checks identity before clearing.
		NMUnity.instance.controller = this;
		// Assigns the static handle that every wrapper below dereferences. Each Awake replaces it
		// with a new handle for the same Java class.
		_activityClass = new AndroidJavaClass("net.fenreto.m.unity.NMUnityPlayerActivity");
		// Overwrites the value from the field initializer or the inspector, so after Awake the
		// field always holds the Android string.
		version = "Android_v2.2.8";
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnDestroy () {
		// Clears the shared reference only while it still points at this object, so destroying a
		// stale duplicate does not detach the controller that replaced it.
		if (NMUnity.instance.controller == this) {
			NMUnity.instance.controller = null;
		}
	}
	
	void OnApplicationQuit () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Inspector-editable settings. httpTimeout is in seconds and sendGameLogDataIntervalMin in
	/// minutes, the same units the native setters below take.
	/// </summary>
	public bool isAdultGame = false;
	public string gmc2Url = "https://api.example/v2/commonCs/getKey";
	public string channel = "fenretos";
	public string locale = "ko_kr"; // language code
	public string zone = "real";
	public string version = "iOS_v2.2.8";
	public string gameCode = "YOUR_GAME_CODE";
	public string auth = "fenretopc";
	public bool useLog = true;
	/// <summary>
	/// Upper bound on buffered game log entries, the same quantity that
	/// nm_mobilePlatform_setMaxGameLogDataCount and its getter exchange with the native side.
	/// </summary>
	public int maxGameLogDataCount = 50;
	public int sendGameLogDataIntervalMin = 1;
	public int httpTimeout = 15; // seconds
	
	/// <summary>
	/// Static, so all controllers share it. It stays null until the first Awake, and any wrapper
	/// called before then throws NullReferenceException when it calls CallStatic on it.
	/// </summary>
	private static AndroidJavaClass _activityClass;

	/// <summary>
	/// Maps handler numbers to delegates stored as object. Each callback casts its entry back to
	/// the delegate type it expects. Because the map is static, entries survive scene loads and
	/// controller replacement.
	/// </summary>
	public static Dictionary<int, object> sHandlerMap = new Dictionary<int, object>();
	public static int sHandlerNum = 0;
	/// <summary>
	/// Hands out numbers by post-increment: the first call returns 0, the next returns 1, and so
	/// on. Each request can therefore carry its own number, and its reply can find its delegate in
	/// sHandlerMap.
	/// </summary>
	public static int GetHandlerNum()
	{
		return sHandlerNum++;
	}

	#region NMUnityPlayerActivity
	// MobilePlatform
	public static string nm_mobilePlatform_getVersions() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getVersions"); }
	/// <summary>
	/// Passes cbGameObject and the handler number unchanged to the native side. The reply is
	/// handled by nm_mobilePlatform_initialize_callback, which looks up the same number.
	/// </summary>
	public static void nm_mobilePlatform_initialize(string cbGameObject, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_initialize", cbGameObject, handlerNum); }
	public static string nm_mobilePlatform_getZone_Internal() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getZone_Internal"); }
	public static string nm_mobilePlatform_getGameCode_Internal() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getGameCode_Internal"); }
	public static string nm_mobilePlatform_getSignType_Internal() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getSignType_Internal"); }
	public static void nm_mobilePlatform_setConfiguration_Internal(string gameCode, string zone, string signType) { _activityClass.CallStatic("nm_mobilePlatform_setConfiguration_Internal", gameCode, zone, signType); }
	/// <summary>
	/// These getters return native values synchronously through CallStatic&lt;T&gt;; they have no
	/// handler number and no callback.
	/// </summary>
	public static int nm_mobilePlatform_getMaxGameLogDataCount() { return _activityClass.CallStatic<int>("nm_mobilePlatform_getMaxGameLogDataCount"); }
	public static int nm_mobilePlatform_getSendGameLogDataIntervalMin() { return _activityClass.CallStatic<int>("nm_mobilePlatform_getSendGameLogDataIntervalMin"); }
	public static int nm_mobilePlatform_getHttpTimeout() { return _activityClass.CallStatic<int>("nm_mobilePlatform_getHttpTimeout"); }
	public static void nm_mobilePlatform_setMaxGameLogDataCount(int count) { _activityClass.CallStatic("nm_mobilePlatform_setMaxGameLogDataCount", count); }
	public static void nm_mobilePlatform_setSendGameLogDataIntervalMin(int minute) { _activityClass.CallStatic("nm_mobilePlatform_setSendGameLogDataIntervalMin", minute); }
	public static void nm_mobilePlatform_setHttpTimeout(int second) { _activityClass.CallStatic("nm_mobilePlatform_setHttpTimeout", second); }
	public static bool nm_mobilePlatform_isAdultGame() { return _activityClass.CallStatic<bool>("nm_mobilePlatform_isAdultGame"); }
	public static void nm_mobilePlatform_setIsAdultGame(bool isAdultGame) { _activityClass.CallStatic("nm_mobilePlatform_setIsAdultGame", isAdultGame); }
	public static void nm_mobilePlatform_destroy() { _activityClass.CallStatic("nm_mobilePlatform_destroy"); }
	/// <summary>
	/// Asynchronous requests like this one return nothing. Their outcome arrives later in the
	/// callback method of the matching name, tied to this request by handlerNum.
	/// </summary>
	public static void nm_mobilePlatform_signIn(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_signIn", handlerNum); }
	public static void nm_mobilePlatform_signInWithChannelCode(string channelCode, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_signInWithChannelCode", channelCode, handlerNum); }
	public static void nm_mobilePlatform_persistedSignIn(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_persistedSignIn", handlerNum); }
	public static void nm_mobilePlatform_signUp(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_signUp", handlerNum); }
	public static void nm_mobilePlatform_signOut(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_signOut", handlerNum); }
	public static void nm_mobilePlatform_disconnectFromChannel(string channelCode, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_disconnectFromChannel", channelCode, handlerNum); }
	public static bool nm_mobilePlatform_isSigned() { return _activityClass.CallStatic<bool>("nm_mobilePlatform_isSigned"); }
	public static string nm_mobilePlatform_getUserKey() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getUserKey"); }
	public static string nm_mobilePlatform_getUserToken() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getUserToken"); }
	public static string nm_mobilePlatform_getPinId() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getPinId"); }
	public static string nm_mobilePlatform_getCountryCode() { return _activityClass.CallStatic<string>("nm_mobilePlatform_getCountryCode"); }
	public static void nm_mobilePlatform_modifyId(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_modifyId", handlerNum); }
	public static void nm_mobilePlatform_modifyPassword(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_modifyPassword", handlerNum); }
	public static void nm_mobilePlatform_modifyPhoneNumber(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_modifyPhoneNumber", handlerNum); }
	public static void nm_mobilePlatform_setNickname(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_setNickname", handlerNum); }
	/// <summary>
	/// The JSON strings in this group are passed through unparsed, so the caller is responsible for
	/// their format.
	/// </summary>
	public static void nm_mobilePlatform_createNoticeView(string stringJson, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_createNoticeView", stringJson, handlerNum); }
	public static void nm_mobilePlatform_createPopupView(string stringJson, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_createPopupView", stringJson, handlerNum); }
	public static void nm_mobilePlatform_showExit() { _activityClass.CallStatic("nm_mobilePlatform_showExit"); }
	public static void nm_mobilePlatform_showExitWithUrl(string gameLinkURL) { _activityClass.CallStatic("nm_mobilePlatform_showExitWithUrl", gameLinkURL); }
	public static void nm_mobilePlatform_createCouponView(string stringJson, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_createCouponView", stringJson, handlerNum); }
	public static void nm_mobilePlatform_createAchievementView(string stringJson, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_createAchievementView", stringJson, handlerNum); }
	public static void nm_mobilePlatform_showConsult(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_showConsult", handlerNum); }
	public static void nm_mobilePlatform_showCustomerSupport(int page, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_showCustomerSupport", page, handlerNum); }
	public static void nm_mobilePlatform_showReview(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_showReview", handlerNum); }
	public static void nm_mobilePlatform_showFreeCharge(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_showFreeCharge", handlerNum); }
	public static void nm_mobilePlatform_getPushNotification(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getPushNotification", handlerNum); }
	public static void nm_mobilePlatform_enablePushNotification(bool enable, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_enablePushNotification", enable, handlerNum); }
	public static void nm_mobilePlatform_sendPush(string jsonDic, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_sendPush", jsonDic, handlerNum); }
	/// <summary>
	/// Takes no handler number, and none of the callbacks below handles a reply to it.
	/// </summary>
	public static void nm_mobilePlatform_sendGameLog(string jsonDic) { _activityClass.CallStatic("nm_mobilePlatform_sendGameLog", jsonDic); }
	public static void nm_mobilePlatform_access(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_access", handlerNum); }
	public static void nm_mobilePlatform_setUser(int setUserType, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_setUser", setUserType, handlerNum); }
	public static void nm_mobilePlatform_getUser(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getUser", handlerNum); }
	public static void nm_mobilePlatform_getUserLinkedState(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getUserLinkedState", handlerNum); }
	public static void nm_mobilePlatform_getUserList(string jsonUserKeyList, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getUserList", jsonUserKeyList, handlerNum); }
	public static void nm_mobilePlatform_getUserListWithSearchType(int searchType, string jsonDataList, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getUserListWithSearchType", searchType, jsonDataList, handlerNum); }
	public static void nm_mobilePlatform_getBuddyList(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getBuddyList", handlerNum); }
	public static void nm_mobilePlatform_getInviteList(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getInviteList", handlerNum); }
	public static void nm_mobilePlatform_addBuddyFromContacts(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_addBuddyFromContacts", handlerNum); }
	public static void nm_mobilePlatform_sendMessage(string userKey, string message, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_sendMessage", userKey, message, handlerNum); }
	/// <summary>
	/// The only wrapper that carries two JSON strings. Its reply comes back through
	/// nm_mobilePlatform_execute_callback as a deserialized extension dictionary.
	/// </summary>
	public static void nm_mobilePlatform_execute(int type, string jsonParamDic, string jsonExtraDic, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_execute", type, jsonParamDic, jsonExtraDic, handlerNum); }
	public static void nm_mobilePlatform_getChannelUser(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getChannelUser", handlerNum); }
	public static void nm_mobilePlatform_getChannelUserWithChannelCode(string channelCode, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getChannelUserWithChannelCode", channelCode, handlerNum); }
	public static void nm_mobilePlatform_getChannelUserList(string channelCode, string jsonChannelUserKeyList, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getChannelUserList", channelCode, jsonChannelUserKeyList, handlerNum); }
	public static void nm_mobilePlatform_getChannelBuddyList(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getChannelBuddyList", handlerNum); }
	public static void nm_mobilePlatform_getChannelBuddyListWithChannelCode(string channelCode, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_getChannelBuddyListWithChannelCode", channelCode, handlerNum); }
	public static void nm_mobilePlatform_addBuddyFromChannel(string channelCode, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_addBuddyFromChannel", channelCode, handlerNum); }
	public static void nm_mobilePlatform_requestEventViewData(int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_requestEventViewData", handlerNum); }
	public static void nm_mobilePlatform_mobileSelfAuth(bool isPCAccount, int handlerNum) { _activityClass.CallStatic("nm_mobilePlatform_mobileSelfAuth", isPCAccount, handlerNum); }
	#endregion
	
	#region callback
	// MobilePlatform
	public void nm_mobilePlatform_initialize_callback( string res ) { 
		// Every callback below follows this pattern: log, read the handler number, then index
		// sHandlerMap. The Dictionary indexer throws KeyNotFoundException if that number was never
		// stored.
		NMUnity.Log("nm_mobilePlatform_initialize_callback : " + res);
		int handlerNum = -1;
		// The helpers take res by reference, and this code calls them repeatedly on the same
		// string to get successive fields. The handler number is therefore read first, and every
		// later read must follow the order in which the reply was packed.
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object handler = sHandlerMap[handlerNum];
		// If the entry is null or is a different delegate type, the callback returns without
		// parsing the rest of the reply or notifying anyone.
		if(handler != null && handler is MobilePlatform.InitializeDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.InitializeDelegate)handler)(result);
		}
	}
	public void nm_mobilePlatform_signIn_callback( string res ) { 
		// Unlike most callbacks, this log line leaves out res, so the reply that carries the
		// access token is not written to the log; the other two sign-in callbacks do the same.
		NMUnity.Log("nm_mobilePlatform_signIn_callback");
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SignInDelegate) {
			// result
			NMResult result = NMUnity.GetResultValue(ref res);
			// accessToken
			string accessToken = string.Empty;
			// accessToken starts as string.Empty here, whereas url in the access callback starts
			// as null.
			NMUnity.GetStringValue(ref res, ref accessToken);
			((MobilePlatform.SignInDelegate)_handler)(result, accessToken);
		}
	}
	/// <summary>
	/// Uses SignInDelegate and the same result-then-token layout as signIn and persistedSignIn, so
	/// one delegate type can serve all three requests.
	/// </summary>
	public void nm_mobilePlatform_signInWithChannelCode_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_signInWithChannelCode_callback");
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SignInDelegate) {
			// result
			NMResult result = NMUnity.GetResultValue(ref res);
			// accessToken
			string accessToken = string.Empty;
			NMUnity.GetStringValue(ref res, ref accessToken);
			((MobilePlatform.SignInDelegate)_handler)(result, accessToken);
		}
	}
	public void nm_mobilePlatform_persistedSignIn_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_persistedSignIn_callback");
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SignInDelegate) {
			// result
			NMResult result = NMUnity.GetResultValue(ref res);
			// accessToken
			string accessToken = string.Empty;
			NMUnity.GetStringValue(ref res, ref accessToken);
			((MobilePlatform.SignInDelegate)_handler)(result, accessToken);
		}
	}
	/// <summary>
	/// Sign-up has its own delegate type but the same result-then-token layout; unlike the sign-in
	/// callbacks, this log line includes res.
	/// </summary>
	public void nm_mobilePlatform_signUp_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_signUp_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SignUpDelegate) {
			// result
			NMResult result = NMUnity.GetResultValue(ref res);
			// accessToken
			string accessToken = string.Empty;
			NMUnity.GetStringValue(ref res, ref accessToken);
			((MobilePlatform.SignUpDelegate)_handler)(result, accessToken);
		}
	}
	/// <summary>
	/// Result-only replies like this one read just an NMResult after the handler number, and
	/// nothing else.
	/// </summary>
	public void nm_mobilePlatform_signOut_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_signOut_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SignOutDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.SignOutDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_disconnectFromChannel_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_disconnectFromChannel_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.DisconnectFromChannelDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.DisconnectFromChannelDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_modifyId_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_modifyId_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ModifyIdDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ModifyIdDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_modifyPassword_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_modifyPassword_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ModifyPasswordDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ModifyPasswordDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_modifyPhoneNumber_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_modifyPhoneNumber_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ModifyPhoneNumberDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ModifyPhoneNumberDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_setNickname_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_setNickname_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SetNicknameDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.SetNicknameDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_createNoticeView_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_createNoticeView_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.CreateNoticeViewDelegate) {
			// View callbacks read an integer view state instead of an NMResult and cast it to
			// NMViewState. C# allows that cast for any integer, whether or not it names a member.
			int viewState = 0;
			NMUnity.GetIntValue(ref res, ref viewState);
			((MobilePlatform.CreateNoticeViewDelegate)_handler)((NMViewState)viewState);
		}
	}
	public void nm_mobilePlatform_createPopupView_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_createPopupView_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.CreatePopupViewDelegate) {
			int viewState = 0;
			NMUnity.GetIntValue(ref res, ref viewState);
			((MobilePlatform.CreatePopupViewDelegate)_handler)((NMViewState)viewState);
		}
	}
	public void nm_mobilePlatform_createCouponView_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_createCouponView_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.CreateCouponViewDelegate) {
			int viewState = 0;
			NMUnity.GetIntValue(ref res, ref viewState);
			((MobilePlatform.CreateCouponViewDelegate)_handler)((NMViewState)viewState);
		}
	}
	public void nm_mobilePlatform_createAchievementView_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_createAchievementView_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.CreateAchievementViewDelegate) {
			int viewState = 0;
			NMUnity.GetIntValue(ref res, ref viewState);
			((MobilePlatform.CreateAchievementViewDelegate)_handler)((NMViewState)viewState);
		}
	}
	public void nm_mobilePlatform_showConsult_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_showConsult_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ShowConsultDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ShowConsultDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_showCustomerSupport_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_showCustomerSupport_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ShowCustomerSupportDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ShowCustomerSupportDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_showReview_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_showReview_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ShowReviewDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.ShowReviewDelegate)_handler)(result);
		}
	}
	/// <summary>
	/// This reply carries a view state rather than an NMResult, unlike the other show requests
	/// around it.
	/// </summary>
	public void nm_mobilePlatform_showFreeCharge_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_showFreeCharg_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ShowFreeChargeDelegate) {
			int viewState = 0;
			NMUnity.GetIntValue(ref res, ref viewState);
			((MobilePlatform.ShowFreeChargeDelegate)_handler)((NMViewState)viewState);
		}
	}
	public void nm_mobilePlatform_getPushNotification_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getPushNotification_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetPushNotificationDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// The initial value is true, unlike the false defaults used for the boolean flags in
			// the linked-state callback.
			bool pushNotification = true;
			NMUnity.GetBoolValue(ref res, ref pushNotification);
			((MobilePlatform.GetPushNotificationDelegate)_handler)(result, pushNotification);
		}
	}
	public void nm_mobilePlatform_enablePushNotification_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_enablePushNotification_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.EnablePushNotificationDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.EnablePushNotificationDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_sendPush_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_sendPush_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SendPushDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.SendPushDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_access_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_access_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.AccessDelegate) {
			// result
			NMResult result = NMUnity.GetResultValue(ref res);
			// url
			string url = null;
			// url starts as null, while the sign-in callbacks start their token as string.Empty.
			NMUnity.GetStringValue(ref res, ref url);
			((MobilePlatform.AccessDelegate)_handler)(result, url);
		}
	}
	public void nm_mobilePlatform_setUser_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_setUser_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SetUserDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.SetUserDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_getUser_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getUser_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetUserDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Eleven profile strings follow the result, userKey first. The reads below must keep
			// exactly this order to match the packed reply.
			string userKey = null;
			string nickName = null;
			string profileImageUrl = null;
			string profileThumbnailImageUrl = null;
			string aboutMe = null;
			string phoneNumber = null;
			string pinId = null;
			string hashedUserKey = null;
			string messageBlocked = null;
			string supportedDevice = null;
			string messageUserKey = null;
			
			NMUnity.GetStringValue(ref res, ref userKey);
			NMUnity.GetStringValue(ref res, ref nickName);
			NMUnity.GetStringValue(ref res, ref profileImageUrl);
			NMUnity.GetStringValue(ref res, ref profileThumbnailImageUrl);
			NMUnity.GetStringValue(ref res, ref aboutMe);
			NMUnity.GetStringValue(ref res, ref phoneNumber);
			NMUnity.GetStringValue(ref res, ref pinId);
			NMUnity.GetStringValue(ref res, ref hashedUserKey);
			NMUnity.GetStringValue(ref res, ref messageBlocked);
			NMUnity.GetStringValue(ref res, ref supportedDevice);
			NMUnity.GetStringValue(ref res, ref messageUserKey);
			
			// The profile is always built, but it reaches the delegate only inside a user, and
			// there is no user when userKey is null. Callers must therefore check the user for
			// null.
			NMProfile profile = new NMProfile(nickName, profileImageUrl, profileThumbnailImageUrl,
				aboutMe, phoneNumber, pinId, hashedUserKey, messageBlocked, supportedDevice, messageUserKey);
			NMUser user = null;
			if(userKey != null) {
				user = new NMUser(userKey, profile);
			}
			
			((MobilePlatform.GetUserDelegate)_handler)(result, user);
		}
	}
	public void nm_mobilePlatform_getUserLinkedState_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getUserLinkedState_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetUserLinkedStateDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Layout: result, an integer linked state, then three booleans in facebook, google,
			// naver order.
			int userLinkedState = 0;
			bool facebookLinked = false;
			bool googleLinked = false;
			bool naverLinked = false;
			NMUnity.GetIntValue(ref res, ref userLinkedState);
			NMUnity.GetBoolValue(ref res, ref facebookLinked);
			NMUnity.GetBoolValue(ref res, ref googleLinked);
			NMUnity.GetBoolValue(ref res, ref naverLinked);
			NMUserLinkedState state = new NMUserLinkedState(userLinkedState,
				facebookLinked, googleLinked, naverLinked);
			// All four fields are read on both paths, but the state object is handed over only on
			// success. On failure the delegate receives null.
			if(result.IsSuccess())
			{
				((MobilePlatform.GetUserLinkedStateDelegate)_handler)(result, state);
			}
			else
			{
				((MobilePlatform.GetUserLinkedStateDelegate)_handler)(result, null);
			}
		}
	}
	public void nm_mobilePlatform_getUserList_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getUserList_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetUserListDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// userCount only decides whether a JSON array string follows; the loop length comes
			// from the parsed array. With a count of 0 no string is read, and the delegate gets an
			// empty list that is not null.
			int userCount = 0;
			NMUnity.GetIntValue(ref res, ref userCount);
			List<NMUser> userList = new List<NMUser>();
			if(userCount > 0) {
				string _userList = null;
				NMUnity.GetStringValue(ref res, ref _userList);
				// LitJson parses the array, and each element is taken as an IDictionary, so every
				// element must be a JSON object for the Contains calls below to work.
				LitJson.JsonData _jsondata = LitJson.JsonMapper.ToObject(_userList);
				for(int i = 0; i < _jsondata.Count; ++i) {
					IDictionary _data = _jsondata[i] as IDictionary;
					
					string userKey = null;
					// Every key is optional. An absent key leaves its value null, and a present
					// one is converted with ToString.
					if(_data.Contains("userKey")) {
						userKey = _data["userKey"].ToString();
					}
					string nickName = null;
					if(_data.Contains("nickName")) {
						nickName = _data["nickName"].ToString();
					}
					string profileImageUrl = null;
					if(_data.Contains("profileImageUrl")) {
						profileImageUrl = _data["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl = null;
					if(_data.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl = _data["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe = null;
					if(_data.Contains("aboutMe")) {
						aboutMe = _data["aboutMe"].ToString();
					}
					string phoneNumber = null;
					if(_data.Contains("phoneNumber")) {
						phoneNumber = _data["phoneNumber"].ToString();
					}
					string pinId = null;
					if(_data.Contains("pinId")) {
						pinId = _data["pinId"].ToString();
					}
					string hashedUserKey = null;
					if(_data.Contains("hashedUserKey")) {
						hashedUserKey = _data["hashedUserKey"].ToString();
					}
					string messageBlocked = null;
					if(_data.Contains("messageBlocked")) {
						messageBlocked = _data["messageBlocked"].ToString();
					}
					string supportedDevice = null;
					if(_data.Contains("supportedDevice")) {
						supportedDevice = _data["supportedDevice"].ToString();
					}
					string messageUserKey = null;
					if(_data.Contains("messageUserKey")) {
						messageUserKey = _data["messageUserKey"].ToString();
					}
					
					NMProfile profile = new NMProfile(nickName, profileImageUrl, profileThumbnailImageUrl,
						aboutMe, phoneNumber, pinId, hashedUserKey, messageBlocked, supportedDevice, messageUserKey);
					// Entries without userKey are dropped. Example: a three-element array whose
					// second element lacks userKey produces a list of two users.
					if(userKey != null) {
						NMUser user = new NMUser(userKey, profile);
						userList.Add(user);
					}
				}
			}
			
			((MobilePlatform.GetUserListDelegate)_handler)(result, userList);
		}
	}
	public void nm_mobilePlatform_getBuddyList_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getBuddyList_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetBuddyListDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Two user lists arrive back to back. Each is a count, followed by its JSON string
			// only when that count is positive. Example: counts 0 and 2 mean the reply holds count
			// 0, then count 2, then one JSON string.
			int userCount1 = 0;
			NMUnity.GetIntValue(ref res, ref userCount1);
			List<NMUser> userList1 = new List<NMUser>();
			if(userCount1 > 0) {
				string _userList1 = null;
				NMUnity.GetStringValue(ref res, ref _userList1);
				LitJson.JsonData _jsondata1 = LitJson.JsonMapper.ToObject(_userList1);
				for(int i = 0; i < _jsondata1.Count; ++i) {
					IDictionary _data1 = _jsondata1[i] as IDictionary;
					
					string userKey1 = null;
					if(_data1.Contains("userKey")) {
						userKey1 = _data1["userKey"].ToString();
					}
					string nickName1 = null;
					if(_data1.Contains("nickName")) {
						nickName1 = _data1["nickName"].ToString();
					}
					string profileImageUrl1 = null;
					if(_data1.Contains("profileImageUrl")) {
						profileImageUrl1 = _data1["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl1 = null;
					if(_data1.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl1 = _data1["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe1 = null;
					if(_data1.Contains("aboutMe")) {
						aboutMe1 = _data1["aboutMe"].ToString();
					}
					string phoneNumber1 = null;
					if(_data1.Contains("phoneNumber")) {
						phoneNumber1 = _data1["phoneNumber"].ToString();
					}
					string pinId1 = null;
					if(_data1.Contains("pinId")) {
						pinId1 = _data1["pinId"].ToString();
					}
					string hashedUserKey1 = null;
					if(_data1.Contains("hashedUserKey")) {
						hashedUserKey1 = _data1["hashedUserKey"].ToString();
					}
					string messageBlocked1 = null;
					if(_data1.Contains("messageBlocked")) {
						messageBlocked1 = _data1["messageBlocked"].ToString();
					}
					string supportedDevice1 = null;
					if(_data1.Contains("supportedDevice")) {
						supportedDevice1 = _data1["supportedDevice"].ToString();
					}
					string messageUserKey1 = null;
					if(_data1.Contains("messageUserKey")) {
						messageUserKey1 = _data1["messageUserKey"].ToString();
					}
					
					NMProfile profile1 = new NMProfile(nickName1, profileImageUrl1, profileThumbnailImageUrl1,
						aboutMe1, phoneNumber1, pinId1, hashedUserKey1, messageBlocked1, supportedDevice1, messageUserKey1);
					if(userKey1 != null) {
						NMUser user = new NMUser(userKey1, profile1);
						userList1.Add(user);
					}
				}
			}
			
			// Read only after the first list's string, if there was one, has been consumed.
			// Reading it earlier would take the wrong field.
			int userCount2 = 0;
			NMUnity.GetIntValue(ref res, ref userCount2);
			List<NMUser> userList2 = new List<NMUser>();
			if(userCount2 > 0) {
				string _userList2 = null;
				NMUnity.GetStringValue(ref res, ref _userList2);
				LitJson.JsonData _jsondata2 = LitJson.JsonMapper.ToObject(_userList2);
				for(int i = 0; i < _jsondata2.Count; ++i) {
					IDictionary _data2 = _jsondata2[i] as IDictionary;
					
					string userKey2 = null;
					if(_data2.Contains("userKey")) {
						userKey2 = _data2["userKey"].ToString();
					}
					string nickName2 = null;
					if(_data2.Contains("nickName")) {
						nickName2 = _data2["nickName"].ToString();
					}
					string profileImageUrl2 = null;
					if(_data2.Contains("profileImageUrl")) {
						profileImageUrl2 = _data2["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl2 = null;
					if(_data2.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl2 = _data2["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe2 = null;
					if(_data2.Contains("aboutMe")) {
						aboutMe2 = _data2["aboutMe"].ToString();
					}
					string phoneNumber2 = null;
					if(_data2.Contains("phoneNumber")) {
						phoneNumber2 = _data2["phoneNumber"].ToString();
					}
					string pinId2 = null;
					if(_data2.Contains("pinId")) {
						pinId2 = _data2["pinId"].ToString();
					}
					string hashedUserKey2 = null;
					if(_data2.Contains("hashedUserKey")) {
						hashedUserKey2 = _data2["hashedUserKey"].ToString();
					}
					string messageBlocked2 = null;
					if(_data2.Contains("messageBlocked")) {
						messageBlocked2 = _data2["messageBlocked"].ToString();
					}
					string supportedDevice2 = null;
					if(_data2.Contains("supportedDevice")) {
						supportedDevice2 = _data2["supportedDevice"].ToString();
					}
					string messageUserKey2 = null;
					if(_data2.Contains("messageUserKey")) {
						messageUserKey2 = _data2["messageUserKey"].ToString();
					}
					
					NMProfile profile2 = new NMProfile(nickName2, profileImageUrl2, profileThumbnailImageUrl2,
						aboutMe2, phoneNumber2, pinId2, hashedUserKey2, messageBlocked2, supportedDevice2, messageUserKey2);
					if(userKey2 != null) {
						NMUser user = new NMUser(userKey2, profile2);
						userList2.Add(user);
					}
				}
			}
			
			((MobilePlatform.GetBuddyListDelegate)_handler)(result, userList1, userList2);
		}
	}
	public void nm_mobilePlatform_getInviteList_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getInviteList_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetInviteListDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Same count-gated array parsing, but each entry becomes a string dictionary rather
			// than a typed user object.
			int listCount = 0;
			NMUnity.GetIntValue(ref res, ref listCount);
			List<System.Object> list = new List<System.Object>();
			if(listCount > 0) {
				string _list = null;
				NMUnity.GetStringValue(ref res, ref _list);
				LitJson.JsonData _jsondata = LitJson.JsonMapper.ToObject(_list);
				for(int i = 0; i < _jsondata.Count; ++i) {
					IDictionary _data = _jsondata[i] as IDictionary;
					
					string iphone = null;
					if(_data.Contains("iphone")) {
						iphone = _data["iphone"].ToString();
					}
					string name = null;
					if(_data.Contains("name")) {
						name = _data["name"].ToString();
					}
					string phoneNumber = null;
					if(_data.Contains("phoneNumber")) {
						phoneNumber = _data["phoneNumber"].ToString();
					}
					
					// Missing keys become empty strings, so every dictionary holds exactly the
					// keys iphone, name and phoneNumber, and no value is null.
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					if(iphone != null) {
						dictionary.Add("iphone", iphone);
					} else {
						dictionary.Add("iphone", string.Empty);
					}
					if(name != null) {
						dictionary.Add("name", name);
					} else {
						dictionary.Add("name", string.Empty);
					}
					if(phoneNumber != null) {
						dictionary.Add("phoneNumber", phoneNumber);
					} else {
						dictionary.Add("phoneNumber", string.Empty);
					}
					// Added as object so the list matches the List<System.Object> the delegate
					// takes.
					list.Add(dictionary);
				}
			}
			
			((MobilePlatform.GetInviteListDelegate)_handler)(result, list);
		}
	}
	public void nm_mobilePlatform_addBuddyFromContacts_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_addBuddyFromContacts_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.AddBuddyFromContactsDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.AddBuddyFromContactsDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_sendMessage_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_sendMessage_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.SendMessageDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.SendMessageDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_execute_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_execute_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.ExecuteDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			string jsonExtendDic = null;
			NMUnity.GetStringValue(ref res, ref jsonExtendDic);
			Dictionary<string,object> extendDic = null;
			// A null or empty string leaves extendDic null. Otherwise MiniJSON deserializes it,
			// and the cast requires the top-level JSON to be an object; an array or scalar makes
			// the cast throw InvalidCastException.
			if(jsonExtendDic != null && jsonExtendDic.Length > 0) {
				extendDic = (Dictionary<string,object>)Facebook.MiniJSON.Json.Deserialize(jsonExtendDic);
			}
			((MobilePlatform.ExecuteDelegate)_handler)(result, extendDic);
		}
	}
	public void nm_mobilePlatform_getChannelUser_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getChannelUser_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetChannelUserDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Same layout as the getUser reply, but with channelUserKey read second, right after
			// userKey, for twelve strings in all.
			string userKey = null;
			string channelUserKey = null;
			string nickName = null;
			string profileImageUrl = null;
			string profileThumbnailImageUrl = null;
			string aboutMe = null;
			string phoneNumber = null;
			string pinId = null;
			string hashedUserKey = null;
			string messageBlocked = null;
			string supportedDevice = null;
			string messageUserKey = null;
			
			NMUnity.GetStringValue(ref res, ref userKey);
			NMUnity.GetStringValue(ref res, ref channelUserKey);
			NMUnity.GetStringValue(ref res, ref nickName);
			NMUnity.GetStringValue(ref res, ref profileImageUrl);
			NMUnity.GetStringValue(ref res, ref profileThumbnailImageUrl);
			NMUnity.GetStringValue(ref res, ref aboutMe);
			NMUnity.GetStringValue(ref res, ref phoneNumber);
			NMUnity.GetStringValue(ref res, ref pinId);
			NMUnity.GetStringValue(ref res, ref hashedUserKey);
			NMUnity.GetStringValue(ref res, ref messageBlocked);
			NMUnity.GetStringValue(ref res, ref supportedDevice);
			NMUnity.GetStringValue(ref res, ref messageUserKey);
			
			NMProfile profile = new NMProfile(nickName, profileImageUrl, profileThumbnailImageUrl,
				aboutMe, phoneNumber, pinId, hashedUserKey, messageBlocked, supportedDevice, messageUserKey);
			// As in getUser, a null userKey produces a null channel user. channelUserKey can still
			// be null when userKey is present.
			NMChannelUser channelUser = null;
			if(userKey != null) {
				channelUser = new NMChannelUser(userKey, channelUserKey, profile);
			}
			
			((MobilePlatform.GetChannelUserDelegate)_handler)(result, channelUser);
		}
	}
	public void nm_mobilePlatform_getChannelUserList_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getChannelUserList_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetChannelUserListDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			// Same count-gated array parsing as getUserList, but it builds NMChannelUser entries
			// that also carry channelUserKey. Entries without userKey are skipped.
			int userCount = 0;
			NMUnity.GetIntValue(ref res, ref userCount);
			List<NMChannelUser> userList = new List<NMChannelUser>();
			if(userCount > 0) {
				string _userList = null;
				NMUnity.GetStringValue(ref res, ref _userList);
				LitJson.JsonData _jsondata = LitJson.JsonMapper.ToObject(_userList);
				for(int i = 0; i < _jsondata.Count; ++i) {
					IDictionary _data = _jsondata[i] as IDictionary;
					
					string userKey = null;
					if(_data.Contains("userKey")) {
						userKey = _data["userKey"].ToString();
					}
					string channelUserKey = null;
					if(_data.Contains("channelUserKey")) {
						channelUserKey = _data["channelUserKey"].ToString();
					}
					string nickName = null;
					if(_data.Contains("nickName")) {
						nickName = _data["nickName"].ToString();
					}
					string profileImageUrl = null;
					if(_data.Contains("profileImageUrl")) {
						profileImageUrl = _data["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl = null;
					if(_data.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl = _data["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe = null;
					if(_data.Contains("aboutMe")) {
						aboutMe = _data["aboutMe"].ToString();
					}
					string phoneNumber = null;
					if(_data.Contains("phoneNumber")) {
						phoneNumber = _data["phoneNumber"].ToString();
					}
					string pinId = null;
					if(_data.Contains("pinId")) {
						pinId = _data["pinId"].ToString();
					}
					string hashedUserKey = null;
					if(_data.Contains("hashedUserKey")) {
						hashedUserKey = _data["hashedUserKey"].ToString();
					}
					string messageBlocked = null;
					if(_data.Contains("messageBlocked")) {
						messageBlocked = _data["messageBlocked"].ToString();
					}
					string supportedDevice = null;
					if(_data.Contains("supportedDevice")) {
						supportedDevice = _data["supportedDevice"].ToString();
					}
					string messageUserKey = null;
					if(_data.Contains("messageUserKey")) {
						messageUserKey = _data["messageUserKey"].ToString();
					}
					
					NMProfile profile = new NMProfile(nickName, profileImageUrl, profileThumbnailImageUrl,
						aboutMe, phoneNumber, pinId, hashedUserKey, messageBlocked, supportedDevice, messageUserKey);
					if(userKey != null) {
						NMChannelUser channelUser = new NMChannelUser(userKey, channelUserKey, profile);
						userList.Add(channelUser);
					}
				}
			}
			
			((MobilePlatform.GetChannelUserListDelegate)_handler)(result, userList);
		}
	}
	/// <summary>
	/// Same two-list layout and NMUser parsing as getBuddyList. The channel code sent with the
	/// request is not part of the reply read here.
	/// </summary>
	public void nm_mobilePlatform_getChannelBuddyList_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_getChannelBuddyList_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.GetChannelBuddyListDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			int userCount1 = 0;
			NMUnity.GetIntValue(ref res, ref userCount1);
			List<NMUser> userList1 = new List<NMUser>();
			if(userCount1 > 0) {
				string _userList1 = null;
				NMUnity.GetStringValue(ref res, ref _userList1);
				LitJson.JsonData _jsondata1 = LitJson.JsonMapper.ToObject(_userList1);
				for(int i = 0; i < _jsondata1.Count; ++i) {
					IDictionary _data1 = _jsondata1[i] as IDictionary;
					
					string userKey1 = null;
					if(_data1.Contains("userKey")) {
						userKey1 = _data1["userKey"].ToString();
					}
					string nickName1 = null;
					if(_data1.Contains("nickName")) {
						nickName1 = _data1["nickName"].ToString();
					}
					string profileImageUrl1 = null;
					if(_data1.Contains("profileImageUrl")) {
						profileImageUrl1 = _data1["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl1 = null;
					if(_data1.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl1 = _data1["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe1 = null;
					if(_data1.Contains("aboutMe")) {
						aboutMe1 = _data1["aboutMe"].ToString();
					}
					string phoneNumber1 = null;
					if(_data1.Contains("phoneNumber")) {
						phoneNumber1 = _data1["phoneNumber"].ToString();
					}
					string pinId1 = null;
					if(_data1.Contains("pinId")) {
						pinId1 = _data1["pinId"].ToString();
					}
					string hashedUserKey1 = null;
					if(_data1.Contains("hashedUserKey")) {
						hashedUserKey1 = _data1["hashedUserKey"].ToString();
					}
					string messageBlocked1 = null;
					if(_data1.Contains("messageBlocked")) {
						messageBlocked1 = _data1["messageBlocked"].ToString();
					}
					string supportedDevice1 = null;
					if(_data1.Contains("supportedDevice")) {
						supportedDevice1 = _data1["supportedDevice"].ToString();
					}
					string messageUserKey1 = null;
					if(_data1.Contains("messageUserKey")) {
						messageUserKey1 = _data1["messageUserKey"].ToString();
					}
					
					NMProfile profile1 = new NMProfile(nickName1, profileImageUrl1, profileThumbnailImageUrl1,
						aboutMe1, phoneNumber1, pinId1, hashedUserKey1, messageBlocked1, supportedDevice1, messageUserKey1);
					if(userKey1 != null) {
						NMUser user = new NMUser(userKey1, profile1);
						userList1.Add(user);
					}
				}
			}
			
			int userCount2 = 0;
			NMUnity.GetIntValue(ref res, ref userCount2);
			List<NMUser> userList2 = new List<NMUser>();
			if(userCount2 > 0) {
				string _userList2 = null;
				NMUnity.GetStringValue(ref res, ref _userList2);
				LitJson.JsonData _jsondata2 = LitJson.JsonMapper.ToObject(_userList2);
				for(int i = 0; i < _jsondata2.Count; ++i) {
					IDictionary _data2 = _jsondata2[i] as IDictionary;
					
					string userKey2 = null;
					if(_data2.Contains("userKey")) {
						userKey2 = _data2["userKey"].ToString();
					}
					string nickName2 = null;
					if(_data2.Contains("nickName")) {
						nickName2 = _data2["nickName"].ToString();
					}
					string profileImageUrl2 = null;
					if(_data2.Contains("profileImageUrl")) {
						profileImageUrl2 = _data2["profileImageUrl"].ToString();
					}
					string profileThumbnailImageUrl2 = null;
					if(_data2.Contains("profileThumbnailImageUrl")) {
						profileThumbnailImageUrl2 = _data2["profileThumbnailImageUrl"].ToString();
					}
					string aboutMe2 = null;
					if(_data2.Contains("aboutMe")) {
						aboutMe2 = _data2["aboutMe"].ToString();
					}
					string phoneNumber2 = null;
					if(_data2.Contains("phoneNumber")) {
						phoneNumber2 = _data2["phoneNumber"].ToString();
					}
					string pinId2 = null;
					if(_data2.Contains("pinId")) {
						pinId2 = _data2["pinId"].ToString();
					}
					string hashedUserKey2 = null;
					if(_data2.Contains("hashedUserKey")) {
						hashedUserKey2 = _data2["hashedUserKey"].ToString();
					}
					string messageBlocked2 = null;
					if(_data2.Contains("messageBlocked")) {
						messageBlocked2 = _data2["messageBlocked"].ToString();
					}
					string supportedDevice2 = null;
					if(_data2.Contains("supportedDevice")) {
						supportedDevice2 = _data2["supportedDevice"].ToString();
					}
					string messageUserKey2 = null;
					if(_data2.Contains("messageUserKey")) {
						messageUserKey2 = _data2["messageUserKey"].ToString();
					}
					
					NMProfile profile2 = new NMProfile(nickName2, profileImageUrl2, profileThumbnailImageUrl2,
						aboutMe2, phoneNumber2, pinId2, hashedUserKey2, messageBlocked2, supportedDevice2, messageUserKey2);
					if(userKey2 != null) {
						NMUser user = new NMUser(userKey2, profile2);
						userList2.Add(user);
					}
				}
			}
			
			((MobilePlatform.GetChannelBuddyListDelegate)_handler)(result, userList1, userList2);
		}
	}
	public void nm_mobilePlatform_addBuddyFromChannel_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_addBuddyFromChannel_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.AddBuddyFromChannelDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.AddBuddyFromChannelDelegate)_handler)(result);
		}
	}
	public void nm_mobilePlatform_requestEventViewData_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_requestEventViewData_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.RequestEventViewDataDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			int listCount = 0;
			NMUnity.GetIntValue(ref res, ref listCount);
			// Unlike the user lists, every parsed entry is kept, because no key is required.
			List<NMEventViewData> list = new List<NMEventViewData>();
			if(listCount > 0) {
				string _list = null;
				NMUnity.GetStringValue(ref res, ref _list);
				LitJson.JsonData _jsondata = LitJson.JsonMapper.ToObject(_list);
				for(int i = 0; i < _jsondata.Count; ++i) {
					IDictionary _data = _jsondata[i] as IDictionary;
					
					// Numbers are converted through their string form, so a non-numeric priority
					// makes Convert.ToInt32 throw FormatException. A missing priority stays 0.
					int priority = 0;
					if(_data.Contains("priority")) {
						priority = System.Convert.ToInt32(_data["priority"].ToString());
					}
					// Only the exact, case-sensitive string IMAGE selects IMAGE. A missing key or
					// any other value gives TEXT.
					CONTENT_TYPE contentType = CONTENT_TYPE.TEXT;
					if(_data.Contains("contentType")) {
						string valueString = _data["contentType"].ToString();
						if(valueString.Equals("IMAGE")) {
							contentType = CONTENT_TYPE.IMAGE;
						} else {
							contentType = CONTENT_TYPE.TEXT;
						}
					}
					string title = null;
					if(_data.Contains("title")) {
						title = _data["title"].ToString();
					}
					string content = null;
					if(_data.Contains("content")) {
						content = _data["content"].ToString();
					}
					string listImageURL = null;
					if(_data.Contains("listImageURL")) {
						listImageURL = _data["listImageURL"].ToString();
					}
					// Defaults differ per flag: useLinkButton and useEndDate default to true,
					// useHotIcon to false. Convert.ToBoolean accepts True or False in any letter
					// case and throws FormatException on other text.
					bool useLinkButton = true;
					if(_data.Contains("useLinkButton")) {
						useLinkButton = System.Convert.ToBoolean(_data["useLinkButton"].ToString());
					}
					// A missing linkType gives URL, but any present value other than the exact
					// string URL gives DEEP_LINK. For example, url in lower case becomes
					// DEEP_LINK.
					LINK_TYPE linkType = LINK_TYPE.URL;
					if(_data.Contains("linkType")) {
						string valueString = _data["linkType"].ToString();
						if(valueString.Equals("URL")) {
							linkType = LINK_TYPE.URL;
						} else {
							linkType = LINK_TYPE.DEEP_LINK;
						}
					}
					string link = null;
					if(_data.Contains("link")) {
						link = _data["link"].ToString();
					}
					string linkButtonTitle = null;
					if(_data.Contains("linkButtonTitle")) {
						linkButtonTitle = _data["linkButtonTitle"].ToString();
					}
					bool useHotIcon = false;
					if(_data.Contains("useHotIcon")) {
						useHotIcon = System.Convert.ToBoolean(_data["useHotIcon"].ToString());
					}
					// Both dates are read as 64-bit integers and stay 0 when absent. This code
					// does not interpret their unit.
					long startDate = 0;
					if(_data.Contains("startDate")) {
						startDate = System.Convert.ToInt64(_data["startDate"].ToString());
					}
					long endDate = 0;
					if(_data.Contains("endDate")) {
						endDate = System.Convert.ToInt64(_data["endDate"].ToString());
					}
					string endDateText = null;
					if(_data.Contains("endDateText")) {
						endDateText = _data["endDateText"].ToString();
					}
					bool useEndDate = true;
					if(_data.Contains("useEndDate")) {
						useEndDate = System.Convert.ToBoolean(_data["useEndDate"].ToString());
					}
					
					// The constructor takes linkButtonTitle before linkType and link, which
					// differs from the order they are parsed above. Follow the parameter order
					// when adding fields.
					NMEventViewData eventViewData = new NMEventViewData(priority, contentType, title, content, listImageURL,
						useLinkButton, linkButtonTitle, linkType, link, useHotIcon, startDate, endDate, endDateText, useEndDate);
					
					list.Add(eventViewData);
				}
			}
			
			((MobilePlatform.RequestEventViewDataDelegate)_handler)(result, list);
		}
	}
	/// <summary>
	/// Result-only, like the other account callbacks. Nothing from the isPCAccount request flag
	/// comes back in the reply.
	/// </summary>
	public void nm_mobilePlatform_mobileSelfAuth_callback( string res ) { 
		NMUnity.Log("nm_mobilePlatform_mobileSelfAuth_callback : " + res);
		int handlerNum = -1;
		NMUnity.GetIntValue(ref res, ref handlerNum);
		object _handler = sHandlerMap[handlerNum];
		if(_handler != null && _handler is MobilePlatform.MobileSelfAuthDelegate) {
			NMResult result = NMUnity.GetResultValue(ref res);
			((MobilePlatform.MobileSelfAuthDelegate)_handler)(result);
		}
	}

#endregion

}
