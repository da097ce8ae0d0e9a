using System;
using System.Collections.Generic;
using UnityEngine;

public class AppManager : Singleton<AppManager> {
	private AppVersion		_appVersion = new AppVersion();
	private AppPrefs		_appPrefs;
	private AppConfig		_appConfig;
	private ContentsSetup	_contents;
	private eRingerMode		_ringerMode;
	private string _systemLanguage = "Korean"; 

	public AppManager() {
		IsQuit = false;
	}
	
	public AppConfig Config {
		get { return _appConfig; }
		set { _appConfig = value; }
	}
	
	public AppVersion Version {
		get { return _appVersion; }
	}

	public AppPrefs Prefs {
		get { return _appPrefs; }
	}

	public ContentsSetup Contents {
		get { return _contents; }
		set { _contents = value; }
	}
	
	public static bool IsQuit {
		get; private set;
	}
	
	public static bool IsTaiwan {
		get {
#if SERVICE_RELEASE
			return false;
#else
			return true;
#endif
		}
	}
	
	public bool IsAndroid {
		get { return (Application.platform == RuntimePlatform.Android); }
	}
	
	public string SystemLanguage {
		get { return _systemLanguage; }
	}
	
	public eRingerMode RingerMode {
		get { return _ringerMode; }
	}

	public void ShowExitView() {
		if (!IsTaiwan) {
			MobilePlatform.ShowExit();
		} else {
			Application.Quit();
		}
	}

	public void ShowNoticeView(bool fromButton) {
		if (!IsTaiwan) {
			if (!Config.marblePop.notice) {
				return;
			}

			int locType = fromButton ? 2 : 1;		// 로컬팝뷰 위치 타입값 (1:하단, 2:팝업)
			var param = new Dictionary<string, object>();
			param.Add("locType", locType);
			MobilePlatform.CreateNoticeView(param, OnCreatedWebView);
		} else {
			// After the market-ified, no need to use old style notice mechanism.
			if (fromButton) {
				Singleton<AppManager>.Instance.OpenURL( Singleton<AppManager>.Instance.Config.noticeUrl );
			}
		}
	}
	
	public void ShowMainView() {
		if (!Config.marblePop.main) {
			return;
		}

		int locType = 1;			// 로컬팝뷰 위치 타입값 (1:하단, 2:팝업)
		int isPopup = 0;			// 닫기버튼 팝업 [1:팝업, 0:일반]
		int isBlackStyle = 0;		// 닫기버튼 검은색 [1:검은색, 0:흰색]
		var param = new Dictionary<string, object>();
		param.Add("locType", locType);		
		param.Add("isPopup", isPopup);		
		param.Add("isBlackStyle", isBlackStyle);		
		MobilePlatform.CreatePopupView(param, OnCreatedWebView);
	}
	
	public void ShowSupportView() {
		if (!IsTaiwan) {
			MobilePlatform.ShowCustomerSupport(NMCustomerSupportPage.HOME, OnShowCustomerSupport);
		} else {
			OpenURL(Config.supportUrl);			
		}
	}
  
	public void ShowHomepage() {
		OpenURL(Config.homepageUrl);
	}

	public void ShowAccessTermsPage() {
		OpenURL(Config.accessTermsUrl);
	}

	public void ShowPersonalDataPage() {
		OpenURL(Config.personalDataUrl);
	}
	    
  public void ShowUpdateBoard() {    
    OpenURL(string.Format("http://ma9.fenreto.net/news/update/BbsListView.Asp"));	// 2013-04-05 update board hardcoded
  }
	
	public void OpenURL(string url) {
		Application.OpenURL(url);
	}
	
	/////////////////////////////////////////////////////////////////////////////
	private void OnCreatedWebView(NMViewState viewState) {
	}
	
	private void OnShowCustomerSupport(NMResult result) {
		if (!result.IsSuccess()) {
			OpenURL("http://ma9.fenreto.net/Support/faq.asp");
		}
	}
	
	public void OnRingerMode(eRingerMode ringerMode) {
		_ringerMode = ringerMode;
	}

	public void OnVibrate(long milliSeconds) {
		if (UnitySingleton<Session>.Instance.Options.vibrate) {
			UnitySingleton<PluginManager>.Instance.Vibrate(milliSeconds);
		}
	}

	private int ReadAppVersion() {
		TextAsset versionText = Resources.Load<TextAsset>("version");

		if (versionText) {
			AppVersion appVersion = JsonObject.Parse<AppVersion>(versionText.text);
			if (appVersion != null) {
				_appVersion = appVersion;
			}
		}

		_appVersion.setup = string.Format(_appVersion.setup, Application.dataPath, _appVersion.code, _appVersion.name);
		return _appVersion.code;
	}

	private void ReadPreference(int appVersion) {
		try {
			_appPrefs = JsonFile.Read<AppPrefs>("prefs-tw", null);
		} catch {
			_appPrefs = new AppPrefs();
		}
		
		if (_appPrefs.appVersion != appVersion) {
			_appPrefs.appVersion = appVersion;
      _appPrefs.agreedTerms = false;    // 신규버전에도 약관동의 여부 확인
			_appPrefs.Deploy();
		}
	}
	
	public void UpdateRingerMode() {
		 UnitySingleton<PluginManager>.Instance.GetRingerMode(OnRingerMode);
	}
	
	public void Init() {
		int appVersion = ReadAppVersion();
		
		ReadPreference(appVersion);
		
		UpdateRingerMode();
		
		if(IsTaiwan) {
			_systemLanguage = SupportedLanguages.ChineseTraditional;
		} else {
			_systemLanguage = SupportedLanguages.Korean;
		}
		
		// Force to support language temporally
		if (!SupportedLanguages.IsSupported(_systemLanguage)) {
			_systemLanguage = SupportedLanguages.Korean;
		}
	}
	
	public void OnAppQuit() {
		IsQuit = true;
	}
}
