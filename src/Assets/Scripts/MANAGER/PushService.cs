/*
 * Keeps push-notification consent in sync with a remote HTTP endpoint. OnRegistered stores the
 * device registration ID and OnLoginCompleted stores the user key. GetPushConfig fetches the
 * notice and night-notice flags once with a GET coroutine and serves the cached values afterwards.
 * AllowNoticePush sends only changed flags with a POST coroutine and can show a result popup. When
 * AppManager.IsTaiwan is true, reads report false and changes and popups do nothing.
 */
using System.Collections;
using System.Text;
using UnityEngine;

using LitJson;

public class PushService : UnitySingleton<PushService> {
	
	public delegate void PushGETResult(bool AllowNoticePush, bool allowNightPush);

	private const string URI = "http://mpush.fenreto.net/v1/push/allow";
	/// <summary>
	/// Bit flags recording what changed: notice is 1 and night notice is 2, so both together make
	/// 3.
	/// </summary>
	private const byte NoticePush = 1, NightNoticePush = 2, AllPush = 3;

	private PushGETResult _getResult;
	
	/// <summary>
	/// Once true, GetPushConfig answers from the cached flags without another request, until Clear
	/// resets it.
	/// </summary>
	private bool _isReceivedPushConfig = false;
	
	private bool _registered = false;
	private bool _allowedNotice = false;
	private bool _allowedGame = false;
	private bool _allowedNightNotice = false;
	
	private string _serviceCode = "ma9ma9m";
	private string _registrationId = string.Empty;
	private string _userKey = string.Empty;
	
	public bool IsAllowedNotice {
		get { return _allowedNotice; }
	}
	
	public bool IsAllowedNightNotice {
		get { return _allowedNightNotice; }
	}
	
	public void Clear() {
		_isReceivedPushConfig = false;
		_userKey = string.Empty;
		
		_allowedNotice = false;
		_allowedGame = false;
		_allowedNightNotice = false;
	}
	
	private IEnumerator GET() {
		// Without a registration ID there is nothing to query, so the callback gets the current
		// cached flags and the cache is not marked as received.
		if (!_registered) {
			if (_getResult != null) {
				_getResult(_allowedNotice, _allowedNightNotice);
			}
			yield break;
		}
		
		string uri = string.Format("{0}?serviceCode={1}&registrationId={2}", URI, _serviceCode, _registrationId);

		WWW www = new WWW(uri);
		yield return www;
		
		// Flags are reset before parsing, so a failed request or a reply with success false leaves
		// all three false.
		_allowedNotice = false;
		_allowedGame = false;
		_allowedNightNotice = false;
		
		if (www.isDone && string.IsNullOrEmpty(www.error)) {
			JsonData bodyJson = JsonMapper.ToObject(www.text);
			
			bool success = (bool) bodyJson["success"];
			if (success) {
				_allowedNotice = (bool) bodyJson["resultData"]["allowNoticePush"];
				_allowedGame = (bool) bodyJson["resultData"]["allowGamePush"];
				_allowedNightNotice = (bool) bodyJson["resultData"]["allowNightNoticePush"];
			}
		}
		
		// Set even when the request failed, so later calls reuse those false values until Clear.
		_isReceivedPushConfig = true;
		
		if (_getResult != null) {
			_getResult(_allowedNotice, _allowedNightNotice);
		}
	}
					
	private IEnumerator POST(bool noticePush, bool nightPush, bool alert, byte changed) {
		// Nothing is sent and no popup is shown until both registration and login have supplied
		// their IDs.
		if (!_registered || _userKey == string.Empty) {
			yield break;
		}
		
		string body = string.Format("{{ \"serviceCode\":\"{0}\", \"registrationId\":\"{1}\", \"userKey\":\"{2}\", \"allowNoticePush\":{3}, \"allowNightNoticePush\":{4} }}", 
			_serviceCode, _registrationId, _userKey, noticePush ? "true" : "false", nightPush ? "true" : "false");
			
		Hashtable header = new Hashtable();
		header.Add("Content-Type", "application/json");
		header.Add("Content-Length", body.Length);
		
		WWW www = new WWW(URI, Encoding.UTF8.GetBytes(body), header);
		yield return www;
		
		bool success = false;
		string error = string.Empty;
		
		if (www.isDone && string.IsNullOrEmpty(www.error)) {
			JsonData bodyJson = JsonMapper.ToObject(www.text);
			
			success = (bool) bodyJson["success"];
			if (!success) {
				error = (string) bodyJson["errorMessage"];
			} else {
				// Cached flags change only after the server accepts the change.
				_allowedNotice = noticePush;
				_allowedNightNotice = nightPush;
			}
		} else {
			error = www.error;
		}

		if (alert) {
			Alert(error, changed);
		}
	}
	
	private void OnAlertConfirm(bool confirm) {
		return;
	}
	
	private void Alert(string error, byte changed, bool firstLogin = false) {
		if ( AppManager.IsTaiwan )
			return;
			
		bool isSuccess = string.IsNullOrEmpty(error);
		
		if (isSuccess) {
			string today = string.Format("{0}년 {1}월 {2}일", System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Date.Day);
			// firstLogin lets the notice line read as agreed even when the cached notice flag is
			// false.
			string commonText = (_allowedNotice || firstLogin) ? "푸시 알림 수신에 동의하였습니다.": "푸시 알림 수신을 거부하였습니다.";
			string nightText = _allowedNightNotice ? "야간 푸시 알림 수신에 동의하였습니다." : "야간 푸시 알림 수신을 거부하였습니다.";
			
			StringBuilder sb = new StringBuilder();
			// Only lines for changed flags are added; with changed 3 both lines appear, and with
			// changed 0 the popup shows just the date.
			if ((changed & NoticePush) == NoticePush) {
				sb.AppendLine(commonText);
			}
			
			if ((changed & NightNoticePush) == NightNoticePush) {
				sb.AppendLine(nightText);
			}
			

			SystemPopup.Create(SystemPopup.Type.OK, "알림", string.Format("{0}\n\n{1}", today, sb.ToString()), OnAlertConfirm);
		} else {
			SystemPopup.Create(SystemPopup.Type.OK, "알림", string.Format("푸시 알림 설정을 변경할 수 없습니다.\n({0})", error), OnAlertConfirm);										
		}
	}
	
	public void OnRegistered(string registrationId) {
		_registrationId = registrationId;
		_registered = true;
	}
	
	public void OnLoginCompleted(string userKey) {
		_userKey = userKey;
	}
	
	public void GetPushConfig(PushGETResult result) {
		if (AppManager.IsTaiwan) {
			result(false, false);
			return;
		}	
	
		_getResult = result;
		if (_isReceivedPushConfig) {
			if (_getResult != null) {
				_getResult(_allowedNotice, _allowedNightNotice);
			}
		} else {
			StartCoroutine(GET());
		}
	}
	
	public void AllowNoticePush(bool allowedNotice, bool allowedNight = false, bool alert = true) {
		if (AppManager.IsTaiwan)
			return;
	
		// Compares the request with the cached flags; for example, cached false/false with a
		// request of true/false gives flag 1, and a request equal to the cache sends nothing.
		byte flag = 0;
		if (_allowedNotice != allowedNotice)
			flag |= NoticePush;
			
		if (_allowedNightNotice != allowedNight)
			flag |= NightNoticePush;
			
		if (flag == 0)
			return;
			
		if (_registered) {
			StartCoroutine(POST(allowedNotice, allowedNight, alert, flag));
		} else {
			// Unregistered devices get the failure popup carrying this message as its error text.
			Alert("푸시 알림 설정을 확인해주세요.", 0);
		}
	}
	
	/// <summary>
	/// Forcing the cached notice flag to false makes the notice bit count as changed, so consent
	/// true is posted when registered, keeping the current night setting.
	/// </summary>
	public void FirstLogin() {
		_allowedNotice = false;
		
		AllowNoticePush(true, _allowedNightNotice, true);		
	}	
}
