/*
 * Bridges the game to native Android code. Each request method stores its callback in a single
 * field and calls a static method, by name, on the Java activity class that Awake binds. The
 * public On* methods take the replies and hand them to the stored callback. Because each field
 * holds one delegate, a second request made before a reply replaces the first caller's callback.
 * Awake has to run before any native call, since every native_ method uses the class object it
 * creates. Vibrate, the indicator calls and the NmssSa call expect no reply.
 */
using LitJson;
using System;
using UnityEngine;
//using Debug = BBDebug.Debug;

public class PluginManager : UnitySingleton<PluginManager> {

	public delegate void InitializeDelegate(bool result);
	public delegate void GetFenretoUserKeyDelegate(string userKey);
	public delegate void GetRingerModeDelegate(eRingerMode mode);
	public delegate void SignInHangameDelegate(string result);
	
	/// <summary>
	/// Shared by every native_ call and also returned by the activity property; it stays null until
	/// Awake runs.
	/// </summary>
	private static AndroidJavaClass _activityClass = null;

	private InitializeDelegate              _delegateInitialize;
	private GetFenretoUserKeyDelegate     _delegateGetFenretoUserKey;
	private GetRingerModeDelegate           _delegateGetRingerMode;
	private SignInHangameDelegate           _delegateSignInHangame;

	/// <summary>
	/// Starts true, so IsValidSdk reports success until Initialize has been answered.
	/// </summary>
	private bool _sdkInitSuccess = true;
	
	public bool IsValidSdk {
		get { return _sdkInitSuccess; }
	}
	
	public AndroidJavaObject activity {
		get { return _activityClass; }
	}
	
	public void Initialize(InitializeDelegate callback) {
		_delegateInitialize = callback;
		
		MobilePlatform.Initialize(OnInitialize);
	}
	
	public void GetFenretoUserKey(GetFenretoUserKeyDelegate callback) {
		_delegateGetFenretoUserKey = callback;
		
		native_GetFenretoUserKey();
	}

	public void GetRingerMode(GetRingerModeDelegate callback) {
		_delegateGetRingerMode = callback;

    native_GetRingerMode();
	}
	
	public void SignInHangame(SignInHangameDelegate callback, string redirectUri) {
		_delegateSignInHangame = callback;
		
		native_SignInHangame(redirectUri);
	}
	
	public void Vibrate(long milliSeconds) {
		native_Vibrate(milliSeconds);
	}

	//Progress indicator
	public void ShowIndigator() {
		native_ShowIndigator();
	}
	
	public void HideIndigator() {
		native_HideIndigator();
	}
	
	/****************************************
	 *
	 * NmssSa methods.
	 *
	 ****************************************/
	public void CallNmssSaRun(string userKey) {
	    native_CallNmssSaRun(userKey);
	}
	
	/////////////////////////////////////////////////////////////////////////////
	private void OnInitialize(NMResult result) {
		// A null result counts as a failed initialisation; otherwise the result's own success
		// decides.
		_sdkInitSuccess = false;

		if (result != null) {
			_sdkInitSuccess = result.IsSuccess();
		}
		
		_delegateInitialize(_sdkInitSuccess);
	}

	public void OnGetFenretoUserKey(string userKey) {
		_delegateGetFenretoUserKey(userKey);
	}

	public void OnGetRingerMode(string mode) {
		// Any string other than the three known names falls back to NORMAL.
		eRingerMode ringerMode = eRingerMode.NORMAL;
		switch (mode) {
		case "NORMAL":
			ringerMode = eRingerMode.NORMAL;
			break;
		case "VIBRATE":
			ringerMode = eRingerMode.VIBRATE;
			break;
		case "SILENT":
			ringerMode = eRingerMode.SILENT;
			break;
		}
		
		_delegateGetRingerMode(ringerMode);
	}
	
	public void OnSignInHangame(string result) {
		// The result is Base64-decoded to UTF-8 text only when packets are not encrypted and the
		// string is non-empty; otherwise it is passed on unchanged.
		if (!UnitySingleton<NetManager>.Instance.IsEncryptPacket && !string.IsNullOrEmpty(result)) {
			byte[] data = System.Convert.FromBase64String(result);
			result = System.Text.Encoding.UTF8.GetString(data);
		}
		
		_delegateSignInHangame(result);
	}
	
	public void OnVibrate (long milliSeconds) {
	}
	
	public void OnRegisteredPushService(string registrationId) {
		UnitySingleton<PushService>.Instance.OnRegistered(registrationId);
	}

	/////////////////////////////////////////////////////////////////////////////

	////////////////////////////////////////////////////////////////////////////
	public static void native_GetFenretoUserKey() {
		_activityClass.CallStatic("GetFenretoUserKey");
	}
	
	public static void native_GetRingerMode() {
	_activityClass.CallStatic("GetRingerMode");
	}
	
	public static void native_SignInHangame(string redirectUri) {
	_activityClass.CallStatic("SignInHangame", new object[] {redirectUri});
	}

	public static void native_Vibrate(long milliSeconds) {
	_activityClass.CallStatic("Vibrate", new object[] {milliSeconds});
	}
	////////////////////////////////////////////////////////////////////////////

	public static void native_ShowIndigator() {
    _activityClass.CallStatic("ShowIndigator");
	}
	
	public static void native_HideIndigator() {
    _activityClass.CallStatic("HideIndigator");
	}
	
	/*****************************************
	 *
	 * NmssSa methods.
	 *
	 *****************************************/
	public static void native_CallNmssSaRun(string userKey) {
	_activityClass.CallStatic("NmssSaRun", new object[] { userKey });
	}
	////////////////////////////////////////////////////////////////////////////

	public void Awake() {
		base.Awake();
		
		// Binds the Java class whose static methods the native_ helpers invoke by name, for
		// example GetRingerMode with no arguments or Vibrate with the duration as its only
		// argument.
		_activityClass = new AndroidJavaClass("tw.com.belrolia.bbma9.MainActivity");
	}
}
