/*
 * Runs the login screen. The buttons send an ID/password login or a guest login, and each response
 * comes back through OnResponse, switched on the request type. A successful login stores the
 * session token and keys, then requests user info, and the user-info response moves to the main
 * lobby. Guest login needs a saved token: without one the scene first requests a token, saves it
 * and then logs in, while a rejected guest login deletes the token so the next tap fetches a new
 * one. Attendance responses copy their fields onto the logged-in user.
 */
using UnityEngine;
using MaGuPacketLib;

// 로그인: 아이디 + 비밀번호 (Cayenne / Melmelin) 또는 게스트, 유저 정보를 받으면 메인 로비로
public class LoginScene : PortraitScene
{
	public UIInput idInput_;
	public UIInput passwordInput_;
	public UIButton cayenneButton_;
	public UIButton melmelinButton_;
	public UIButton guestButton_;

	public override void OnAwakeScene()
	{
		// Tables are loaded on awake, before any button can send a request.
		UnitySingleton<TableManager>.Instance.LoadTables();
		NGUIUtil.SetEventOnClick(this, "OnClickCayenne", cayenneButton_);
		NGUIUtil.SetEventOnClick(this, "OnClickMelmelin", melmelinButton_);
		NGUIUtil.SetEventOnClick(this, "OnClickGuest", guestButton_);
		// The guest button appears only when the app config enables guests.
		guestButton_.gameObject.SetActive(Singleton<AppManager>.Instance.Config.guest);
	}

	void OnClickCayenne()
	{
		// Sends the raw field values; the reply arrives later in OnResponse.
		UnitySingleton<Session>.Instance.RequestCayenneLogin(idInput_.value, passwordInput_.value);
	}

	void OnClickMelmelin()
	{
		UnitySingleton<Session>.Instance.RequestMelmelinLogin(idInput_.value, passwordInput_.value);
	}

	// 저장된 게스트 토큰이 없으면 먼저 받는다
	void OnClickGuest()
	{
		if (PlayerPrefs.HasKey(Session.GuestTokenString))
			UnitySingleton<Session>.Instance.RequestGuestLogin();
		else
			UnitySingleton<Session>.Instance.RequestSessionToken();
	}

	void ShowLoginFail(byte result)
	{
		// The message is the localized failure text followed by the numeric code, such as "… (3)".
		SystemPopup.Create(SystemPopup.Type.OK, UnitySingleton<StringManager>.Instance.Get("LOGIN", "Default"),
			string.Format("{0} ({1})", UnitySingleton<StringManager>.Instance.Get("LOGIN_FAIL", "Default"), result), null);
	}

	/// <summary>
	/// Shared by both ID/password responses; failures stop here with a popup.
	/// </summary>
	void OnLogin(byte result, string sessionToken, byte[] cryptKey, byte[] cryptSeed, byte age, long serverTick)
	{
		if (result != PacketLib.ErrorCode.Success)
		{
			ShowLoginFail(result);
			return;
		}
		// Keys go into NetManager before the user-info request, because Post reads the session
		// token and key from it for the headers and encryption.
		UnitySingleton<NetManager>.Instance.UpdateKeys(sessionToken, cryptKey, cryptSeed);
		// The Session's existing UserKey is passed back in unchanged.
		UnitySingleton<Session>.Instance.OnLogin(AccountPlatform.FENRETO, sessionToken, age, UnitySingleton<Session>.Instance.UserKey, serverTick);
		RequestUserInfo();
	}

	void RequestUserInfo()
	{
		// MainLobbyScene reads this flag once to start the login guide and then clears it.
		UnitySingleton<Session>.Instance.IsFirstLogin = true;
		UnitySingleton<Session>.Instance.Request(RequestType.USER_INFO, new WebReqUserInfo());
	}

	/// <summary>
	/// When a packet fails to parse, the case ends without any popup.
	/// </summary>
	public override void OnResponse(ResponsePacket resPacket)
	{
		switch (resPacket.reqType)
		{
			case RequestType.LOGIN_CAYENNE:
			{
				WebResLoginCayenne res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResLoginCayenne>(resPacket);
				if (res != null)
					OnLogin(res.nResultCode, res.SessionToken, res.CryptKey, res.CryptSeed, res.Age, res.ServerTick);
				break;
			}
			case RequestType.LOGIN_MELMELIN:
			{
				WebResLoginMelmeLin res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResLoginMelmeLin>(resPacket);
				if (res != null)
					OnLogin(res.nResultCode, res.SessionToken, res.CryptKey, res.CryptSeed, res.Age, res.ServerTick);
				break;
			}
			case RequestType.GUEST_TOKEN:
			{
				WebResv2Token res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResv2Token>(resPacket);
				// A token failure ends here without a popup, so the user stays on the login
				// screen.
				if (res == null || res.nResultCode != PacketLib.ErrorCode.Success)
					break;
				// Missing keys are saved as empty base64 strings.
				UnitySingleton<Session>.Instance.SaveToken(res.SessionToken, System.Convert.ToBase64String(res.CryptKey ?? new byte[0]), System.Convert.ToBase64String(res.CryptSeed ?? new byte[0]));
				UnitySingleton<Session>.Instance.RequestGuestLogin();
				break;
			}
			case RequestType.GUEST_LOGIN:
			{
				WebResv2Login res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResv2Login>(resPacket);
				if (res == null)
					break;
				if (res.nResultCode != PacketLib.ErrorCode.Success)
				{
					// 토큰이 낡았으면 버리고 새로 받는다
					PlayerPrefs.DeleteKey(Session.GuestTokenString);
					ShowLoginFail(res.nResultCode);
					break;
				}
				UnitySingleton<Session>.Instance.OnGuestLogin();
				// TimeManager later adds the time elapsed since connecting to this tick to
				// estimate the server time.
				UnitySingleton<Session>.Instance.ServerTick = res.ServerTick;
				RequestUserInfo();
				break;
			}
			case RequestType.USER_INFO:
			{
				WebResUserInfo res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResUserInfo>(resPacket);
				if (res == null || res.nResultCode != PacketLib.ErrorCode.Success)
					break;
				UnitySingleton<Session>.Instance.OnResUserInfo(res);
				UnitySingleton<SceneManager>.Instance.Next("MainLobby", false);
				break;
			}
			case RequestType.ATTENDANCE:
			{
				WebResCheckAttendance res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResCheckAttendance>(resPacket);
				if (res == null || res.nResultCode != PacketLib.ErrorCode.Success)
					break;
				UnitySingleton<LoginGuideManager>.Instance.FirstVisit = res.firstVisit;
				// 출석부 팝업은 유저 정보가 아닌 출석 체크의 날, 연속, 연속 선물을 보인다
				UserInfo user = UnitySingleton<Session>.Instance.LoginUser;
				user.attendance = res.attendance;
				user.attendanceChain = res.attendanceChain;
				user.giftIdxForChain = res.giftIdxForChain;
				break;
			}
		}
	}
}
