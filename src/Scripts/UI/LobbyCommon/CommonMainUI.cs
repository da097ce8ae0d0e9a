/*
 * Hosts the lobby's shared UI layer. Attach places this singleton under the scene's UIRoot, builds
 * the global menu once and re-parents the sliding user-info panel beneath it. SetButtonDelegate,
 * NewGift and HideGlobalMenuSub all reach through _globalMenu, so they need a prior Attach.
 * Destroy discards the menu and resets the panel, and the next Attach rebuilds both.
 */
using UnityEngine;
using MaGuPacketLib;

public class CommonMainUI : UnitySingleton<CommonMainUI>
{
	public delegate void ButtonClickDelegate();
	
	SlidingUserInfo _slidingUserInfo;
	GlobalMenu _globalMenu;
	bool _attached = false;

	public bool IsAttached { get { return _attached; } }

	public bool NewGift {set{_globalMenu.NewGift = value;}}

	public void Attach()
	{
		UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
		// With no UIRoot the object is hidden and Attach returns before building anything.
		if (uiRoot == null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		transform.localScale = uiRoot.transform.localScale;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;

		AttachGlobalMenu();

		_slidingUserInfo.Attach (this.gameObject);
		// Every Attach clears both button callbacks, so a scene registers its own with
		// SetButtonDelegate after attaching.
		_slidingUserInfo.onButtonDelegate = null;
        _globalMenu.onButtonDelegate = null;
		_globalMenu.OnAttached();

		_attached = true;
	}

	public void Detach()
	{
		_attached = false;
		gameObject.SetActive(false);
	}

	public void Destroy()
	{
		gameObject.SetActive(false);
		_slidingUserInfo.Reset();
		
		if (_globalMenu != null)
		{
			Destroy(_globalMenu.gameObject);
			_globalMenu = null;
		}
	}

	public void SetButtonDelegate(ButtonClickDelegate onButton)
	{
		_slidingUserInfo.onButtonDelegate = onButton;
        _globalMenu.onButtonDelegate = onButton;
	}

	public void HideGlobalMenuSub()
	{
		_globalMenu.HideSubMenu();
	}

	/// <summary>
	/// Builds only when no menu exists. A locked-scene entry named "Trade" selects the GlobalMenu
	/// prefab; without one, GlobalMenu_Trade is used.
	/// </summary>
	void AttachGlobalMenu()
	{
		if (_globalMenu == null)
		{
			bool isLockTrade = true;
			AppConfig.LockedScene[] lockedScenes = Singleton<AppManager>.Instance.Config.lockedScenes;
			for (int i=0; i<lockedScenes.Length; ++i)
			{
				if (lockedScenes[i].name.Equals("Trade"))
				{
					isLockTrade = false;
				}
			}
			GameObject prefab = null;
			if (isLockTrade)
			{
				prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/GlobalMenu_Trade");
			}
			else
			{
				prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/GlobalMenu");
			}
			GameObject obj = Instantiate(prefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(0.0f, -574.0f, 0.0f);
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			obj.SetLayerRecursively("UI_Popup");
			_globalMenu = obj.GetComponent<GlobalMenu>();	
		}
	}
	
	public void Awake()
	{
		base.Awake();
		_slidingUserInfo = Singleton<SlidingUserInfo>.Instance;
		
		// Lets the shared SlidingUserInfo receive the network responses handled in its OnResponse.
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(_slidingUserInfo);
	}

}
