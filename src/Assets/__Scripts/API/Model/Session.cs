/*
 * Holds the signed-in account state for the client and routes login, logout and request traffic
 * through NetManager. Most login entry points call Clear, build a platform-specific packet and
 * send it through Request, which silently drops attendance and gift requests while the platform is
 * GUEST. OnLogin or OnGuestLogin then fill the session fields, and OnResUserInfo builds UserInfo
 * from the stored age and starts card and attendance requests. Guest credentials persist in
 * PlayerPrefs under keys that change when AppManager.IsTaiwan is set. CardGradeCount is a separate
 * tally of cards by grade.
 */
using System;
using UnityEngine;
using MaGuPacketLib;
using PacketLib;
//using SmartLocalization;

public class Session : UnitySingleton<Session>
{
    
    /// <summary>
    /// Stays UNKNOWN until OnLogin or OnGuestLogin sets it; IsGuest, IsTestAccount and the guest
    /// filter in Request all read it.
    /// </summary>
    private AccountPlatform                 _platform                 = AccountPlatform.UNKNOWN;
    private bool                            _isLogin                  = false;

    private string                          _userKey                  = string.Empty;
    private String                          _sessionToken             = string.Empty;
    private string                          _teamName                 = string.Empty;
    /// <summary>
    /// Zero until a login path sets it (guest paths use 15); OnResUserInfo passes it into UserInfo.
    /// </summary>
    private byte                            _age                      = 0;
    
    /// <summary>
    /// Unix-based tick that TimeManager converts; only OnLogin and the setter change it, so guest
    /// login keeps the previous value.
    /// </summary>
    private long                            _serverTick               = 0;
    /// <summary>
    /// Local DateTime.UtcNow.Ticks taken at login, in .NET ticks, unlike the Unix-based server
    /// tick.
    /// </summary>
    private long                            _connectionTime           = 0;

    private bool                            _isFirstLogin             = false;
    private UserInfo                        _userInfo                 = null;
    private GameOptions                     _options                  = null;

    public bool IsLogin => _isLogin;
    public UserInfo LoginUser => _userInfo;

    public bool IsTestAccount => _platform == AccountPlatform.TEST;
    public bool IsGuest => _platform == AccountPlatform.GUEST;
    public string UserKey => _userKey;
    public GameOptions Options => _options;

    public long ServerTick
    {
        set
        {
            _serverTick = value;
        }
        get
        {
            return _serverTick;
        }
    }

    public DateTime ServerDateTime
    {
        get
        {
            return TimeManager.Instance.GetDotNetUTCTimeByUnixTick(_serverTick);
        }
    }

    public long ServerTickDotNet
    {
        get
        {
            // Converts the Unix-based tick to a DateTime and reads its .NET Ticks, so this value
            // differs from ServerTick in both epoch and unit.
            DateTime datetime = ServerDateTime;
            return datetime.Ticks;
        }
    }

    public long ConnectionTime
    {
        get
        {
            return _connectionTime;
        }
    }

    public bool IsFirstLogin
    {
        get
        {
            return _isFirstLogin;
        }
        set
        {
            _isFirstLogin = value;
        }
    }

    public void LoadOptions()
    {
        _options = GameOptions.Load();
    }

    public void Clear()
    {
        // Leaves _options, _serverTick, _connectionTime and _isFirstLogin as they were; only the
        // login identity and manager state are reset.
        NetManager.Instance.Disconnect();
        IndigatorManager.Instance.Clear();
        GiftManager.Instance.Clear();
        TableManager.Instance.Clear();
        PushService.Instance.Clear();

        _platform = AccountPlatform.UNKNOWN;
        _isLogin = false;
        _sessionToken = string.Empty;
        _userKey = string.Empty;
        _age = 0;
        _userInfo = null;
    }
    
    public void Logout()
    {        
        // OnLogout runs either as the platform sign-out callback or at once with a null result; it
        // never reads the result, so both paths behave the same.
        if (MobilePlatform.IsSigned() == true)
        {
            MobilePlatform.SignOut(OnLogout);
        }
        else
        {
            OnLogout(null);
        }
    }

    public void PlatformSignOut()
    {
        // Does nothing in the Taiwan build or when no platform account is signed in.
        if (AppManager.IsTaiwan == true)
            return;

        if (MobilePlatform.IsSigned() == true)
        {
            MobilePlatform.SignOut(OnSignOut);
        }
    }

    private void OnLogout(NMResult result)
    {
        // Resets the stored guest auto-login flag and the last-login record before rebooting to
        // the Intro scene; Clear is not called here.
        PlayerPrefs.SetInt("guest_autologin", 0);
        Singleton<AppManager>.Instance.Prefs.lastLogin.Clear();

        UnitySingleton<SceneManager>.Instance.ForceReboot("Intro"); // 인트로 씬
        IsFirstLogin = false;
    }

    private void OnSignOut(NMResult result)
    {
        // A failed sign-out keeps the last-login record and the session untouched.
        if (result.IsSuccess() == false)
            return;

        Singleton<AppManager>.Instance.Prefs.lastLogin.Clear();
        Clear();
    }

    public void RequestTestLogin(string userId)
    {
        // Builds the same SSO packet as RequestFenretoLogin, with Area, GameId and GameVer all
        // zero.
        Clear();

        WebReqLoginMirafenSso reqPacket = new WebReqLoginMirafenSso();
        reqPacket.m_Content.UserSSO = userId;
        reqPacket.m_Content.Area = 0;
        reqPacket.m_Content.GameId = 0;
        reqPacket.m_Content.GameVer = 0;
        Request(RequestType.LOGIN, reqPacket);
    }

    public void RequestSessionToken()
    {
        // Calls NetManager directly, so the guest filter in Request is not applied.
        NetManager.Instance.Request(RequestType.GUEST_TOKEN, new WebReqv2Token());
    }

    public static string GuestTokenString
    {
        get
        {
            // The "_tw" suffix keeps Taiwan and other guest credentials in separate PlayerPrefs
            // entries on the same device.
            return AppManager.IsTaiwan ? "guest_token_tw" : "guest_token";
        }
    }

    public static string GuestKeyString
    {
        get
        {
            return AppManager.IsTaiwan ? "guest_key_tw" : "guest_key";
        }
    }

    public static string GuestSeedString
    {
        get
        {
            return AppManager.IsTaiwan ? "guest_seed_tw" : "guest_seed";
        }
    }

    public void RequestGuestLogin() // 게스트 로그인
    {
        // Unlike the other login paths this does not call Clear, so the connection and the other
        // managers are not reset, only gift state.
        GiftManager.Instance.Clear();

        string saveToken = UnityEngine.PlayerPrefs.GetString(GuestTokenString); // 로컬에 저장된 토큰
        string saveKey = UnityEngine.PlayerPrefs.GetString(GuestKeyString); // 로컬에 저장된 키
        string saveSeed = UnityEngine.PlayerPrefs.GetString(GuestSeedString); // 로컬에 저장된 시드
        _userInfo = null; // 유저정보 초기화
        _sessionToken = saveToken;
        // Guests have no separate user key; the saved token serves as both.
        _userKey = saveToken;
        _age = 15;

        // Convert.FromBase64String throws FormatException on a malformed saved key or seed. Keys
        // must be installed and the sequence reset before the login packet is sent.
        NetManager.Instance.UpdateKeys(_sessionToken, Convert.FromBase64String(saveKey), Convert.FromBase64String(saveSeed)); // KeyInit
        NetManager.Instance.WebClient.InitSequence(); // 시퀀스초기화
        WebReqv2Login reqPacket = new WebReqv2Login();
        Request(RequestType.GUEST_LOGIN, reqPacket); // 게스트 로그인 호출
    }

    public void RequestFenretoLogin(string userKey)
    {
        Clear();

        WebReqLoginMirafenSso reqPacket = new WebReqLoginMirafenSso();
        reqPacket.m_Content.UserSSO = userKey;
        reqPacket.m_Content.Area = 0;
        reqPacket.m_Content.GameId = 0;
        reqPacket.m_Content.GameVer = 0;
        Request(RequestType.LOGIN, reqPacket);
    }

    public void RequestHangameLogin(string resText)
    {
        Clear();
        // Sends nothing: marks LOGIN as the current request, then feeds resText to
        // NetManager.OnResponse as a status-200 LOGIN response so the normal response handling
        // processes it.
        IndigatorManager.Instance.OnRequest(RequestType.LOGIN);                 // 현재 요청 type 변경
        NetManager.Instance.OnResponse(RequestType.LOGIN, 200, resText, 0);
    }

    public void RequestCayenneLogin(string id, string pw)
    {
        Clear();

        WebReqLoginCayenne reqPacket = new WebReqLoginCayenne();
        reqPacket.m_Content.Id          = id;
        reqPacket.m_Content.Pwd         = pw;
        reqPacket.m_Content.Area        = 0;
        reqPacket.m_Content.GameId      = 0;
        reqPacket.m_Content.GameVer     = 0;
        // Set after Clear emptied it; OnLogin later overwrites it with the key it is given.
        _userKey = id;
        Request(RequestType.LOGIN_CAYENNE, reqPacket);
    }

    public void RequestMelmelinLogin(string id, string pw)
    {
        Clear();

        WebReqLoginMelmeLin reqPacket = new WebReqLoginMelmeLin();
        reqPacket.m_Content.Id = id;
        reqPacket.m_Content.Pwd = pw;
        reqPacket.m_Content.Area = 0;
        reqPacket.m_Content.GameId = 0;
        reqPacket.m_Content.GameVer = 0;
        _userKey = id;
        Request(RequestType.LOGIN_MELMELIN, reqPacket);
    }

    /// <summary>
    /// 리퀘스트 Wrapper
    /// -게스트 로그인 상태에서는 출석, 선물 관련 요청을 보내지 않음.
    /// </summary>
    public void Request(RequestType reqType, PacketLib.WebRequestBase reqPacket)
    {
        // The check only applies to guests; the five blocked types return without any callback or
        // error.
        if(IsGuest == true)
        {
            // 게스트 로그인일 경우 패스, 요청하지 않음
            if(reqType == RequestType.ATTENDANCE)
            {
                return;
            }

            if(reqType == RequestType.GIFT_CHECK)
            {
                return;
            }

            if(reqType == RequestType.GIFT_INFO)
            {
                return;
            }

            if(reqType == RequestType.GIFT_RECEIVE)
            {
                return;
            }

            if(reqType == RequestType.GIFT_BLOCK)
            {
                return;
            }
        }

        NetManager.Instance.Request(reqType, reqPacket);
    }

    public void OnLogin(AccountPlatform platform, String sessionToken, byte age, String userKey, long serverTick)
    {
        // The crash reporter is tagged with the user key before any other state changes.
        NMCrash.SetUserKey(userKey);
        _platform = platform;
        _sessionToken = sessionToken;
        _age = age;
        _userKey = userKey;
        // Options are reloaded on every login, replacing any earlier LoadOptions result.
        _options = GameOptions.Load();
        _userInfo = null;
        _serverTick = serverTick;
        _connectionTime = DateTime.UtcNow.Ticks;
        _isLogin = true;
    }

    public void OnGuestLogin() // 게스트 로그인 처리
    {
        // Reads the token from PlayerPrefs rather than taking it as a parameter, so SaveToken must
        // already have stored it.
        _sessionToken   = UnityEngine.PlayerPrefs.GetString(GuestTokenString); // 로컬에 저장된 토큰
        NMCrash.SetUserKey(_sessionToken);
        _platform       = AccountPlatform.GUEST; // 게스트로그인
        _userKey        = _sessionToken;
        _age            = 15;
        _options        = GameOptions.Load();
        _userInfo       = null;
        _connectionTime = DateTime.UtcNow.Ticks;
        _isLogin        = true;
    }

    public void SaveToken(string sessionToken, string cryptKey, string cryptSeed)
    {
        // Writes token, key and seed under the region-specific names that RequestGuestLogin reads
        // back; Save then flushes them.
        UnityEngine.PlayerPrefs.SetString(GuestTokenString, sessionToken); // 게스트 토큰 값
        UnityEngine.PlayerPrefs.SetString(GuestKeyString, cryptKey); // 게스트 키 값
        UnityEngine.PlayerPrefs.SetString(GuestSeedString, cryptSeed); // 게스트 시드 값

        UnityEngine.PlayerPrefs.Save(); // 로컬 저장
    }

    public void OnResUserInfo(WebResUserInfo resUserInfo)
    {
        // Uses _age as last set by a login path, such as 15 for guests.
        _userInfo = new UserInfo(resUserInfo, _age);

        CardManager.Instance.RequestCardInfo(0);
        CardManager.Instance.RequestInvenInfo();
        CardManager.Instance.RequestReserveInfo(0);

        // Goes through Request, so a guest session skips the attendance check while the card
        // requests are still sent.
        Request(RequestType.ATTENDANCE, new WebReqCheckAttendance());
    }
}

public struct CardGradeCount
{
    public int      normal;
    public int      special;
    public int      changeable;
    public int      rare;
    public int      legend;
    public int      elite;
    public int      black;
    public int      prospectBatter;
    public int      prospectPitcher;

    /// <summary>
    /// Adds all nine counts; prospect is a subset already included. E.g. normal 3, prospectBatter
    /// 1, prospectPitcher 2 gives sum 6 and prospect 3.
    /// </summary>
    public int sum { get { return normal + special + changeable + rare + legend + elite + black + prospectBatter + prospectPitcher; } }
    public int prospect { get { return prospectBatter + prospectPitcher; } }

    /// <summary>
    /// Zeros every count; as this is a struct, calling it on a copy leaves the original unchanged.
    /// </summary>
    public void Clear()
    {
        normal              = 0;
        special             = 0;
        changeable          = 0;
        rare                = 0;
        legend              = 0;
        elite               = 0;
        black               = 0;
        prospectBatter      = 0;
        prospectPitcher     = 0;
    }
}
