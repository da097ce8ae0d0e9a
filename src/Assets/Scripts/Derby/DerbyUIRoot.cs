/*
 * Runs the derby mode's UI. It holds the serialized panel and HUD references and turns on the one
 * panel whose array position matches a UIPanelKind value. Button clicks go to the DerbyManager
 * singleton, and every button except swing plays a click sound first. Awake places the camera
 * prefab beside this object, and Start hides the black loading cover. The pitch-type popup is
 * filled from the current pitcher, anchored by InitBallTypeInfo for the batter's side, and hidden
 * by a coroutine one second after the latest pitch.
 */
using UnityEngine;
using System.Collections;

public class DerbyUIRoot : UnityBehaviour
{
	public GameObject loadingBlack_;
	/// <summary>
	/// The order must follow the UIPanelKind numeric values, because SwitchPanel compares the enum
	/// cast to int with the array index.
	/// </summary>
	public GameObject[] panels_;
	public DerbyIntroPanel derbyIntroPanel_;
	public DerbyMatchUpPanel derbyMatchPanel_;
	public DerbyDefaultPanel derbyDefaultPanel_;
	public DerbyResultPanel derbyResultPanel_;
	public DerbyEffectPanel derbyEffectPanel_;
	public DerbyLoadingPanel derbyLoadingPanel_;
	public DerbyPausePanel derbyPausePanel_;

	public GameObject ballTypearent_;
	public UISprite ballTypeBG_;
	public UILabel ballTypeLabel_;
	public UILabel ballSpeedLabel_;
	
	private GameObject _cardObjectBase;
	/// <summary>
	/// Loads the card base prefab on first access and caches it; if the load returns null, the next
	/// access tries again.
	/// </summary>
	public GameObject GetCardObjectBase
	{
		get
		{
			if(_cardObjectBase == null)
			{
				_cardObjectBase = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
			}
			return _cardObjectBase;
		}
	}

	/// <summary>
	/// One instance is shared by every ballTypeAutoClose run instead of a new one per pitch.
	/// </summary>
	private WaitForSeconds _ballTypeShowTime = new WaitForSeconds(1f);

	#region unity
	public void OnDestroy()
	{
		loadingBlack_ = null;
		for(int i=0; i<panels_.Length; i++)
		{
			panels_[i] = null;
		}
		derbyIntroPanel_ = null;
		derbyMatchPanel_ = null;
		derbyDefaultPanel_ = null;
		derbyResultPanel_ = null;
		derbyEffectPanel_ = null;
		derbyLoadingPanel_ = null;
		derbyPausePanel_ = null;
	}

	public void Awake()
	{
		#region set_stadium_camera
		// If the camera prefab fails to load, Awake does nothing else.
		GameObject camRes = ResourceLoader.Load<GameObject>("BaseResourcesForRelease/Prefabs/Cameras");
		if(camRes != null)
		{
			GameObject camObj = Instantiate(camRes) as GameObject;
			// The cameras become a sibling of this UI root under the same parent, with an identity
			// local position, rotation and scale.
			camObj.transform.parent = transform.parent;
			camObj.transform.localPosition = Vector3.zero;
			camObj.transform.localRotation = Quaternion.identity;
			camObj.transform.localScale = Vector3.one;
			Transform camTr = camObj.transform.FindChild("Camera");
			Camera cam = null;
			if(camTr != null)
			{
				cam = camTr.GetComponent<Camera>();
			}
		}
		#endregion
	}

	public void Start()
	{
		ShowLoadingBlack(false);
	}
    #endregion
    
    #region public_method

    #region ballInfo
    /// <summary>
    /// The speed uses the "n1" format with one decimal place, so 142.37 becomes "142.4 Km/h"; the
    /// stuff name comes from the static DerbyManager.pitcher.
    /// </summary>
    public void ShowBallTypeInfo(float speed)
	{
		ballTypeBG_.spriteName = "hrdb_ballType_S";
		ballTypeBG_.MakePixelPerfect();
		ballTypeLabel_.text = DerbyManager.pitcher.GetStuffInfo.stuffName;
		ballTypeLabel_.MakePixelPerfect();
		ballSpeedLabel_.text = string.Format("{0} Km/h", speed.ToString("n1"));
		ballSpeedLabel_.MakePixelPerfect();
		
		// Stopping by name restarts the one-second timer, so quick repeat pitches keep the popup
		// up until one second after the last call; the by-name stop only works because the start
		// is also by name.
		StopCoroutine("ballTypeAutoClose");
		StartCoroutine("ballTypeAutoClose");
	}

	#endregion

	/// <summary>
	/// For example, kind 2 activates panels_[2] and deactivates all the others; a value outside the
	/// array range leaves every panel inactive.
	/// </summary>
	public void SwitchPanel(UIPanelKind state)
	{
		int kind = (int)state;
		for(int i=0; i<panels_.Length; i++)
		{
			if(kind == i)
				panels_[i].SetActive(true);
			else
				panels_[i].SetActive(false);
		}
	}

	#region ui_input
	public void ClickQuitBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickQuitBtn();
	}

	public void ClickPitchBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickPitchBtn();
	}

	public void ClickResetBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickResetBtn();
	}

	/// <summary>
	/// The swing is the only button here without a click sound.
	/// </summary>
	public void ClickSwingBtn()
	{
		UnitySingleton<DerbyManager>.Instance.ClickSwingBtn();
	}

	public void ClickMatchUpOKBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickMatchUpOKBtn();
	}

	public void ClickPauseBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickPauseBtn();
	}

	public void ClickResumeBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickResumeBtn();
	}

	public void ClickExitBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		UnitySingleton<DerbyManager>.Instance.ClickExitBtn();
	}

	public void ClickResultOKBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		// While the result panel reports that cards are still untaken, the press goes to
		// AllTakeRewardCard; DerbyManager hears of it only once CheckTakeRewardCard returns true.
		if(derbyResultPanel_.CheckTakeRewardCard())
		{
			UnitySingleton<DerbyManager>.Instance.ClickResultOKBtn();
		}
		else
		{
			derbyResultPanel_.AllTakeRewardCard();
		}
	}
	#endregion

	public void ShowLoadingBlack(bool isOn)
	{
		// The null check lets scenes without a loading cover call this safely.
		if(loadingBlack_ != null)
		{
			loadingBlack_.SetActive(isOn);
		}
	}

	#endregion

	#region private_method

	#region coroutine

	private IEnumerator ballTypeAutoClose()
	{
		ballTypearent_.SetActive(true);
		yield return _ballTypeShowTime;
		ballTypearent_.SetActive(false);
	}

	#endregion

	public void InitBallTypeInfo()
	{
		UIWidget ballTypeBGWidget = ballTypearent_.GetComponent<UIWidget>();
		float value = 0;
		// Right-handed batters get a left anchor offset of +350 and others get -350; the other
		// three anchor offsets are fixed.
		if(DerbyManager.batter.isRightHand)
		{
			value = 350;
		}
		else
		{
			value = -350;
		}
		ballTypeBGWidget.leftAnchor.absolute = (int)value;
		ballTypeBGWidget.rightAnchor.absolute = 0;
		ballTypeBGWidget.topAnchor.absolute = 350;
		ballTypeBGWidget.bottomAnchor.absolute = 0;
	}
	public void SetUIConstrained()
	{
		// Expects an NGUI UIRoot on the parent and silently does nothing without one; it then
		// scales to a constrained 1280x720 frame that fits both width and height.
		UIRoot root = transform.parent.GetComponent<UIRoot>();
		if(root == null)
		{
			return;
		}
		root.scalingStyle = UIRoot.Scaling.Constrained;
		root.manualWidth = 1280;
		root.manualHeight = 720;
		root.fitWidth = true;
		root.fitHeight = true;
	}

	#endregion
}
