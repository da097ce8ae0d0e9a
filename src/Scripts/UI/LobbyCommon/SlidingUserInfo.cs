/*
 * Manages the slide-out user-info panel shared by lobby scenes. It builds the panel prefab once,
 * re-parents it under CommonMainUI on later attaches, and opens or closes it from its top-bar
 * button. User-info responses fill a PannelData cache, and the toggle button stays hidden until
 * that cache exists. The view is redrawn only while the panel is open and the cache is marked
 * stale, so data that arrives while closed is drawn on the next open. Opening registers a back-key
 * listener and closing removes it.
 */
using UnityEngine;
using MaGuPacketLib;

public class SlidingUserInfo : Singleton<SlidingUserInfo>, IBackEventListener, IResponseReceiver
{
	public CommonMainUI.ButtonClickDelegate onButtonDelegate;

	GameObject _pannelObject;
	GameObject _slidingObject;
	GameObject _buttonObject;

	/// <summary>
	/// _updatedPannel means the view already shows the current cache; _hookBackEvent tracks
	/// registration with BackEventManager.
	/// </summary>
	bool _updatedPannel = false;
	bool _toggledPannel = false;
	bool _hookBackEvent = false;

	public class PannelData
	{
		public string teamName;
		
		public uint gameMoney;
    }

	PannelData _pannelData = null;

	/// <summary>
	/// Registers or unregisters only when the value changes, so repeated sets never register twice.
	/// </summary>
	bool HookBackEvent
	{
		get
		{
			return _hookBackEvent;
		}
		set
		{
			if (_hookBackEvent != value)
			{
				_hookBackEvent = value;
				if (value)
				{
					Singleton<BackEventManager>.Instance.Register(this);
				}
				else
				{
					Singleton<BackEventManager>.Instance.UnRegister(this);
				}
			}
		}
	}

    /// <summary>
    /// Setting true marks the cache stale so the next open redraws; setting false marks it current.
    /// </summary>
    public bool NeedPanelUpdate
    {
        set { _updatedPannel = !value; }
    }

	public GameObject Pannel { get { return _pannelObject; } }
	public GameObject SlidingObject { get { return _slidingObject; } }
	public bool ToggledPannel { get { return _toggledPannel; } }
	public bool IsAttached { get { return _pannelObject != null; } }

	/// <summary>
	/// An existing panel is only re-parented under parent; otherwise one is built. Either way the
	/// callback and back-key hook are cleared, while _toggledPannel keeps its value.
	/// </summary>
	public void Attach(GameObject parent)
	{
		if (IsAttached)
		{
			AttachPannel(parent);
		}
		else
		{
			CreatePannel(parent);
		}
		onButtonDelegate = null;
		HookBackEvent = false;
	}

	/// <summary>
	/// Keeps _pannelData, so a later Attach can show the cached info at once; Reset drops the data
	/// as well.
	/// </summary>
	public void Detach()
	{
		HookBackEvent = false;
		_buttonObject = null;

		if (_pannelObject != null)
		{
			GameObject.Destroy(_pannelObject);
			_pannelObject = null;
		}

		_updatedPannel = false;
		_toggledPannel = false;
	}

	public void Reset()
	{
		_pannelData = null;
		Detach();
	}
	
	void AttachPannel(GameObject parent)
	{
		_pannelObject.transform.parent = parent.transform;
		_pannelObject.transform.localScale = Vector3.one;
		_pannelObject.transform.localPosition = Vector3.zero;
		_pannelObject.transform.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// TopBar/Button and Back_All are found by global name, so exactly those objects must be the
	/// ones in the scene when this runs. With a UISlidingControl on the prefab the background
	/// collider is disabled; otherwise the background stays clickable and closes an open panel
	/// through OnButtonBackground.
	/// </summary>
	void CreatePannel(GameObject parent)
	{
		if (_pannelObject == null)
		{
			#region Create Panel

			GameObject prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/SlidingMenuPanel");
			_pannelObject = GameObject.Instantiate(prefab) as GameObject;

			AttachPannel(parent);

			_buttonObject = GameObject.Find("TopBar/Button");
			UIEventListener.Get(_buttonObject).onClick += OnToggle;
			
			UpdateToggleButton();
			#endregion
			
			UISlidingControl slidingMenu = _pannelObject.GetComponent<UISlidingControl>();

			if (slidingMenu != null)
			{
				GameObject goBackground = GameObject.Find("Back_All");
				goBackground.GetComponent<BoxCollider>().enabled = false;
			}
            else
			{
				GameObject goBackground = GameObject.Find("Back_All");
				goBackground.GetComponent<BoxCollider>().enabled = true;
				UIEventListener.Get(goBackground).onClick += OnButtonBackground;
			}
			
			_toggledPannel = false;
			_updatedPannel = false;
		}

		if (_slidingObject == null)
		{
			#region Create Sliding Objects
			
			GameObject prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/SlidingObjects");
			_slidingObject = NGUITools.AddChild(_pannelObject, prefab);
			_slidingObject.AddComponent<UITweenPositionControl>().Init();
			_slidingObject.GetComponent<SlidingUserInfoView>().Init();
			_slidingObject.transform.localPosition = _slidingObject.GetComponent<UITweenPositionControl>().originalTweenFrom;
			#endregion
			
			UISlidingControl slidingMenu = _pannelObject.GetComponent<UISlidingControl>();

			if (slidingMenu != null)
			{
				slidingMenu.moveTargetObject = _slidingObject;
			}

			// Draws only if the panel is open; a freshly built panel is closed, so nothing is
			// drawn yet.
			UpdatePannel();
		}
	}
	
	/// <summary>
	/// Redraws from the cache only when the panel is open and attached, holds data and is marked
	/// stale, then marks the cache current so later calls do nothing until new data arrives.
	/// </summary>
	void UpdatePannel()
	{
		if (_toggledPannel == false)
			return;

		if (IsAttached && _pannelData != null && _updatedPannel == false)
		{
			_slidingObject.GetComponent<SlidingUserInfoView>().UpdatePannel(_pannelData);
			_updatedPannel = true;
		}
	}

	void UpdateToggleButton()
	{
		// hide until loading complete
		if (_buttonObject != null)
		{
			// Hidden until the first user-info response fills the cache.
			_buttonObject.SetActive(_pannelData != null);
		}
	}
	
	/// <summary>
	/// State flips first, so UpdatePannel sees an opening panel and draws stale data before it
	/// slides in, and the back hook then follows the new state.
	/// </summary>
	void OnToggle(GameObject go)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);
		
		_toggledPannel = !_toggledPannel;
		
		if (onButtonDelegate != null)
            onButtonDelegate();

		UpdatePannel();
		SetSlidingMenu();
		HookBackEvent = _toggledPannel;
	}

	public void OnBackEvent()
	{
		Toggle();
	}
	
	void SetSlidingMenu(GameObject go = null)
	{
		UISlidingControl slidingMenu = _pannelObject.GetComponent<UISlidingControl>();
		
		if (slidingMenu != null)
		{
			slidingMenu.IsToggled = ToggledPannel;
		}
		
		_slidingObject.GetComponent<UITweenPositionControl>().OnTween(_toggledPannel, true);
		
		// Opening the panel also closes any open global-menu submenu.
		if (_toggledPannel)
        {
            CommonMainUI.Instance.HideGlobalMenuSub();
        }		
	}

	/// <summary>
	/// Used by the back key. It closes the panel by simulating a toggle-button press and returns
	/// the new state; when the panel is already closed it returns false and does nothing.
	/// </summary>
	public bool Toggle()
	{
		if (_toggledPannel == false)
			return false;
		
		_buttonObject.GetComponent<UIButton>().SendMessage("OnClick");
		return IsToggled();
    }
	
	public bool IsToggled()
	{
		return _toggledPannel;
    }

	public void OnSlidingBackground(GameObject go)
	{
		_buttonObject.GetComponent<UIButton>().SendMessage("OnClick");
	}

	/// <summary>
	/// Ignores background taps while the panel is closed.
	/// </summary>
	public void OnButtonBackground(GameObject gameObject)
	{
		if (_toggledPannel == false)
			return;

		_buttonObject.GetComponent<UIButton>().SendMessage("OnClick");
	}

	/// <summary>
	/// USER_INFO is handled only for a logged-in session: it creates or refreshes the cache, marks
	/// it stale, reveals the toggle button and redraws if the panel is open. A USER_SET_TITLE with
	/// result code 0 stores the new title index on the session user and redraws, because the view
	/// reads the title from there.
	/// </summary>
	public void OnResponse(ResponsePacket resPacket)
	{
		if (resPacket.reqType == RequestType.USER_INFO)
		{
            if (UnitySingleton<Session>.Instance.IsLogin)
            {
                WebResUserInfo res;
                res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResUserInfo>(resPacket);

                if (res == null)
                    return;

                if (_pannelData == null)
                {
                    _pannelData = new PannelData();
                }
                _pannelData.teamName = res.m_TeamName;
                _pannelData.gameMoney = res.m_gameMoney;

                _updatedPannel = false;
                UpdateToggleButton();
                UpdatePannel();
            }
		}
		else if (resPacket.reqType == RequestType.USER_SET_TITLE)
		{
			WebResUserSetTitle res;

			res = UnitySingleton<NetManager>.Instance.ParsePacket<WebResUserSetTitle>(resPacket);

			if (res == null)
				return;
			
			if (res.nResultCode != 0)
            {
				return;
            }

            UnitySingleton<Session>.Instance.LoginUser.titleList.CurTitle = res.titleIndex;
				
			_updatedPannel = false;
			UpdatePannel();
		}
	}
}
