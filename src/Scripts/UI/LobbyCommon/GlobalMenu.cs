/*
 * Drives the lobby's bottom menu bar. Awake wires every UIButton beneath it to OnPressButton,
 * which closes the sliding user panel and fires the host's callback, then dispatches on the
 * button's GameObject name to a scene change, a popup or a submenu toggle. The TeamInfo and Etc
 * submenus are kept in a dictionary keyed by child name. Opening one closes the other and
 * registers this menu with BackEventManager, so the back key can close it. Background taps, the
 * back key and HideSubMenu all close a submenu by sending OnClick to its bar button, so every
 * close passes through the same press path.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalMenu : UnityBehaviour, IBackEventListener 
{
	public CommonMainUI.ButtonClickDelegate onButtonDelegate;

	UnityEngine.GameObject _giftNewIcon;
	/// <summary>
	/// The child paths Buttons/GiftBox/Sprite_New, SubMenu_TeamInfo and SubMenu_Etc must exist in
	/// the prefab, or these lookups throw; the dictionary keys equal the SUBMENU_ constants.
	/// </summary>
	public void Awake()
	{
		_giftNewIcon = gameObject.transform.Find("Buttons").Find("GiftBox").Find("Sprite_New").gameObject;

		InitButton();

		_dicSubMenus.Add("SubMenu_TeamInfo", transform.FindChild("SubMenu_TeamInfo").gameObject);
		_dicSubMenus.Add("SubMenu_Etc", transform.FindChild("SubMenu_Etc").gameObject);
		AddColliderToSubMenu();
	}

	public bool NewGift {set{_giftNewIcon.SetActive(value);}}

	/// <summary>
	/// Reads GiftManager each time the menu is shown, so a gift change made while it was hidden
	/// appears when it returns.
	/// </summary>
	public void OnEnable()
	{
		NewGift = UnitySingleton<GiftManager>.Instance.IsShowNewIcon;
	}
	
	public void OnDestroy()
	{
		_dicSubMenus.Clear();
		_dicSubMenus = null;
	}
	
	/// <summary>
	/// Closes whichever submenu is open, checking TeamInfo first; with neither open the back event
	/// does nothing here.
	/// </summary>
	public void OnBackEvent()
	{
		if (_dicSubMenus[SUBMENU_TEAMINFO].activeInHierarchy)
		{
			OnButtonBackgroundTeamInfo(null);
		}
		else if (_dicSubMenus[SUBMENU_ETC].activeInHierarchy)
		{
			OnButtonBackgroundETC(null);
		}
	}
	
	/// <summary>
	/// Shows Back when SceneManager reports a previous scene and Home otherwise, then closes any
	/// submenu left open.
	/// </summary>
	public void OnAttached()
	{
		bool isActiveBackBtn = UnitySingleton<SceneManager>.Instance.IsCanPrev;
		backButton_.SetActive(isActiveBackBtn);
		homeButton_.SetActive(!isActiveBackBtn);
		
		HideSubMenu();
	}
	
	/// <summary>
	/// Each button gets its own EventDelegate whose two parameters are bound to that button's
	/// GameObject and UIButton, matching OnPressButton's signature, so one handler serves all
	/// buttons. Passing true includes inactive children, so buttons inside closed submenus are
	/// wired too.
	/// </summary>
	void InitButton()
	{
		UIButton[] uiButtons = transform.GetComponentsInChildren<UIButton>(true);
		for (int i = 0 ; i < uiButtons.Length ; ++i)
		{
			EventDelegate dele = new EventDelegate(this, "OnPressButton");
			dele.parameters[0] = MakeParameter(uiButtons[i].gameObject, typeof(GameObject));
			dele.parameters[1] = MakeParameter(uiButtons[i], typeof(UIButton));
			EventDelegate.Add(uiButtons[i].onClick, dele);
			// For guest sessions the attendance button's labels switch to the update key, in line
			// with OnPressButton showing the update board instead of the attendance popup for
			// guests.
			if (uiButtons[i].gameObject.name == BTN_SUBMENU_ATTDENDE && UnitySingleton<Session>.Instance.IsGuest)
			{
				UILocalize[] childs = uiButtons[i].gameObject.GetComponentsInChildren<UILocalize>(true);
				for (int ci=0; ci<childs.Length; ++ci)
				{
					childs[ci].key = "GLOBALMENU_UPDATE";
				}
			}
		}
	}

	/// <summary>
	/// Gives each submenu a 1440 by 2560 box collider centred on it, reusing one if present, so a
	/// tap on the submenu's background reaches the handler that closes it.
	/// </summary>
	void AddColliderToSubMenu()
	{
		// on teaminfo
		GameObject teaminfoSubMenu = transform.FindChild("SubMenu_TeamInfo").gameObject;
		
		BoxCollider co = teaminfoSubMenu.GetComponent<BoxCollider>();
		if(co == null)
		{
			co = teaminfoSubMenu.AddComponent<BoxCollider>();
		}
		co.size = new Vector3(1440, 2560, 0);
		co.center = new Vector3(0, 0, 0);
		
		UIEventListener.Get(teaminfoSubMenu).onClick += OnButtonBackgroundTeamInfo;
		
		// on etc
		GameObject etcSubMenu = transform.FindChild("SubMenu_Etc").gameObject;
		
		co = etcSubMenu.GetComponent<BoxCollider>();
		if(co == null)
		{
			co = etcSubMenu.AddComponent<BoxCollider>();
		}
		co.size = new Vector3(1440, 2560, 0);
		co.center = new Vector3(0, 0, 0);
		
		UIEventListener.Get(etcSubMenu).onClick += OnButtonBackgroundETC;
	}

	/// <summary>
	/// Flips the named submenu, forces every other one off, then registers or unregisters the back
	/// listener from the result, so at most one submenu stays open. Example: with Etc open,
	/// pressing TeamInfo opens TeamInfo, closes Etc and keeps the menu registered.
	/// </summary>
	void ToggleSubMenu(string name)
	{
		_dicSubMenus[name].SetActive(!_dicSubMenus[name].activeInHierarchy);
		
		// 다른 서브 메뉴를 끈다.
		foreach (KeyValuePair<string, GameObject> pair in _dicSubMenus)
		{
			if (pair.Key != name)
				pair.Value.SetActive(false);
		}

		if (_dicSubMenus[name].activeInHierarchy)
		{
			Singleton<BackEventManager>.Instance.Register(this);
		}
		else
		{
			Singleton<BackEventManager>.Instance.UnRegister(this);
		}
	}

	/// <summary>
	/// Simulates a press of the TeamInfo bar button, which toggles the submenu through
	/// OnPressButton; callers reach it while the submenu is open, so the effect is to close it.
	/// </summary>
	public void OnButtonBackgroundTeamInfo(GameObject button)
	{
		transform.FindChild("Buttons").FindChild("TeamInfo").SendMessage("OnClick");
	}
	
	public void OnButtonBackgroundETC(GameObject button)
	{
		transform.FindChild("Buttons").FindChild("Etc").SendMessage("OnClick");
	}

	/// <summary>
	/// Every press closes the sliding panel if it is open and calls the host callback, even for
	/// names the switch ignores. Names containing "SubMenu" belong to buttons inside a submenu, and
	/// pressing one drops the back-key registration.
	/// </summary>
	void OnPressButton(GameObject gameObject, UIButton button)
	{
		CloseSlidingMenu();
		
		if (onButtonDelegate != null)
			onButtonDelegate();

		if (gameObject.name.IndexOf("SubMenu") >= 0)
		{
			Singleton<BackEventManager>.Instance.UnRegister(this);
		}
		
		// A submenu button that leads to the scene already shown only closes its submenu.
		if (ExceptionProgressSubMenuButton(gameObject))
			return;
		
		// Dispatch is by GameObject name, so a button renamed in the prefab matches no case and
		// does nothing.
		switch (gameObject.name)
		{
		case BTN_BACK:
			UnitySingleton<SceneManager>.Instance.Prev();
			break;
		
		case BTN_HOME:
			UnitySingleton<SceneManager>.Instance.Next("MainLobby", true);
			break;
			
		case BTN_TEAMINFO:
			ToggleSubMenu(SUBMENU_TEAMINFO);
			break;
			
		case BTN_TRADE:
			UnitySingleton<SceneManager>.Instance.Next("Trade", true);
			break;

		case BTN_SHOP:
			UnitySingleton<SceneManager>.Instance.Next("Shop", true);
			break;
			
		case BTN_GIFT:
			UnitySingleton<SceneManager>.Instance.Next("GiftBox", true);
			break;
			
		case BTN_ETC:
			ToggleSubMenu(SUBMENU_ETC);
			break;
			
		case BTN_SUBMENU_ROSTER:
			UnitySingleton<CardManager>.Instance.EnterRosterScene();
			break;
			
		case BTN_SUBMENU_ITEM:
			UnitySingleton<CardManager>.Instance.EnterItemScene();
			break;
			
		case BTN_SUBMENU_FUSION:
			UnitySingleton<CardManager>.Instance.EnterFusionScene();
			break;

		case BTN_SUBMENU_NOTICE:
			Singleton<AppManager>.Instance.ShowNoticeView(true);
			break;

		case BTN_SUBMENU_ATTDENDE:
			if(UnitySingleton<Session>.Instance.IsGuest)
			{
				Singleton<AppManager>.Instance.ShowUpdateBoard();
			}
			else
			{
				ShowAttendancePopup();
			}
			break;
            
        case BTN_SUBMENU_RECORD:
            UnitySingleton<SceneManager>.Instance.Next("Records", true);
            break;
			
		case BTN_SUBMENU_RATING:
			ShowRatingInfoPopup();
			break;
			
		case BTN_SUBMENU_OPTION:
			ShowOptionPopup();
			break;
			
		case BTN_SUBMENU_EXIT:
			ShowQuitPopup();
			break;
		}
	}
	
	/// <summary>
	/// Returns true and closes the submenu when the pressed button leads to the current scene:
	/// Roster in TeamInfoRoster, Item in TeamInfoItem, Fusion in TeamInfoFusion, or Record in
	/// Records. Record sits under Etc, so it closes that submenu instead.
	/// </summary>
	bool ExceptionProgressSubMenuButton(GameObject caller)
	{
		// 로스터 게임씬인데 로스터 버튼이면
		if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoRoster" &&
		    caller.name == BTN_SUBMENU_ROSTER)
		{
			// 서브 메뉴 닫고
			OnButtonBackgroundTeamInfo(null);
			// 아무일도 하지 않음
			return true;
		}
		
		// 아이템 게임씬인데 아이템 버튼이면
		if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoItem" &&
		    caller.name == BTN_SUBMENU_ITEM)
		{
			// 서브 메뉴 닫고
			OnButtonBackgroundTeamInfo(null);
			// 아무일도 하지 않음
			return true;
		}
		
		// 합성 게임씬인데 합성 버튼이면
		if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoFusion" &&
		    caller.name == BTN_SUBMENU_FUSION)
		{
			// 서브 메뉴 닫고
			OnButtonBackgroundTeamInfo(null);
			// 아무일도 하지 않음
			return true;
		}
        
        // 레코드 게임찐ㄴ데 레코드 버튼이면
        if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "Records" &&
            caller.name == BTN_SUBMENU_RECORD)
        {
            // 서브 메뉴 닫고
            OnButtonBackgroundETC(null);
            // 아무일도 하지 않음
            return true;
        }
		
		return false;
	}
	
	/// <summary>
	/// Sends OnClick to the bar button of each open submenu, so the toggle, the shutdown of the
	/// other submenu and back-listener unregistration run as for a real press.
	/// </summary>
	public void HideSubMenu()
	{
		var teaminfo_sub = gameObject.transform.FindChild("SubMenu_TeamInfo");
		var etc_sub = gameObject.transform.FindChild("SubMenu_Etc");
		var teaminfo_btn = gameObject.transform.FindChild("Buttons").FindChild("TeamInfo");
		var etc_btn = gameObject.transform.FindChild("Buttons").FindChild("Etc");
		
		if (teaminfo_sub.gameObject.activeInHierarchy)
			teaminfo_btn.SendMessage("OnClick");
		
		if (etc_sub.gameObject.activeInHierarchy)
			etc_btn.SendMessage("OnClick");
	}
	
	/// <summary>
	/// Does nothing while the sliding panel is closed. Otherwise it presses the panel's
	/// TopBar/Button so that SlidingUserInfo.OnToggle closes it.
	/// </summary>
	void CloseSlidingMenu()
	{
		if (Singleton<SlidingUserInfo>.Instance.ToggledPannel == false)
			return;
		
		GameObject pannel = Singleton<SlidingUserInfo>.Instance.Pannel;
		
		if (pannel != null)
		{
			Transform btnToggle = pannel.transform.FindChild("TopBar").FindChild("Button");
			btnToggle.gameObject.SendMessage("OnClick");
		}
	}
	
	void ShowAttendancePopup()
	{
		UnitySingleton<PopupControl>.Instance.Open<AttendancePopup>("AttendancePopup");
	}
	
	void ShowOptionPopup()
	{
		UnitySingleton<PopupControl>.Instance.Open<OptionPopup>("OptionPopup");
	}
	
	void ShowRatingInfoPopup()
	{
		UnitySingleton<PopupControl>.Instance.Open<RatingInfoPopup>("RatingInfoPopup");
	}
	
	void ShowQuitPopup()
	{
		UnitySingleton<PopupControl>.Instance.Open<QuitPopup>("QuitPopup");
	}

	/// <summary>
	/// Binds an EventDelegate parameter to a fixed object, with the type the target method expects
	/// at that position.
	/// </summary>
	EventDelegate.Parameter MakeParameter(UnityEngine.Object obj, System.Type type)
	{
		return new EventDelegate.Parameter{ obj = obj, expectedType = type };
	}
	
	/// <summary>
	/// These mirror child names in the prefab: SUBMENU_ values are dictionary keys and BTN_ values
	/// are the names OnPressButton switches on.
	/// </summary>
	const string SUBMENU_TEAMINFO = "SubMenu_TeamInfo";
	const string SUBMENU_ETC = "SubMenu_Etc";
	
	const string BTN_BACK = "Back";
	const string BTN_HOME = "Home";
	const string BTN_TEAMINFO = "TeamInfo";
	const string BTN_GIFT = "GiftBox";
	const string BTN_TRADE = "Trade";
	const string BTN_SHOP = "Shop";
	const string BTN_ETC = "Etc";
	const string BTN_SUBMENU_ROSTER = "SubMenuButton_Roster";
	const string BTN_SUBMENU_ITEM = "SubMenuButton_Item";
	const string BTN_SUBMENU_FUSION = "SubMenuButton_Fusion";
	const string BTN_SUBMENU_NOTICE = "SubMenuButton_Notice";
	const string BTN_SUBMENU_ATTDENDE = "SubMenuButton_Attendance";
    const string BTN_SUBMENU_RECORD = "SubMenuButton_Record";
	const string BTN_SUBMENU_RATING = "SubMenuButton_RatingInfo";
	const string BTN_SUBMENU_OPTION = "SubMenuButton_Option";
	const string BTN_SUBMENU_EXIT = "SubMenuButton_EXIT";
	
	/// <summary>
	/// Filled with the two submenu panels in Awake and set to null in OnDestroy.
	/// </summary>
	Dictionary<string, GameObject> _dicSubMenus = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// Set in the inspector; OnAttached shows exactly one of these two.
	/// </summary>
	public UnityEngine.GameObject backButton_;
	public UnityEngine.GameObject homeButton_;
	public UILabel exitLabel_;
}
