/*
 * Plays the enchant gauge animation in a popup and reports the result when it ends. SetEffectData
 * must be called after the popup opens: it loads new effect instances, stores the end callback and
 * the success and purple flags, and starts GaugeAnimation. The coroutine fills the gauge from
 * _startValue to _endValue over about _playTime seconds, shows the success or fail effect, waits,
 * calls the callback and then closes the popup. Until then the back key does nothing and
 * OnClosedPopup returns false.
 */
using System.Collections;
using UnityEngine;

public class LevelUpProgressBar : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public GameObject	sprObjects_		= null;
	
	public Transform	effParent_		= null;
	
	public UIProgressBar gauge_			= null;
	public UISprite		gaugeSpr_		= null;

	/// <summary>
	/// Seconds the gauge takes to fill; GaugeAnimation divides the fill distance by this value.
	/// </summary>
	public float		_playTime		= 3.0f;	// 연출 시간

	private float		_ratio			= 0f;
	private float		_velocity		= 0f;

	private float		_startValue		= 0.075f;
	private float 		_endValue		= 0.923f; 
	
	private float 		startTime		= 0f;
	private float 		endTime			= 0f;
	
	private GameObject	_effA;
	private GameObject	_effB;
	
	private GameObject	_effLow;
	private GameObject	_effHigh;
	
	private GameObject	_effSuccess;
	private GameObject	_effFail;
	
	private bool		_isSuccees		= false;
	private bool		_isPurple		= false;

	/// <summary>
	/// Set only at the end of GaugeAnimation. OnClosedPopup returns it, and unregisters from back
	/// events only once it is true.
	/// </summary>
	private bool		_isEffEnd		= false;
	
	#region E--->>> Callback
	public delegate void DelEffectEnd(bool isSuccess);
	private DelEffectEnd Del_EffectEnd = null;
	#endregion

	#region E--->>> Popup Window Method
	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);
	}

	public bool OnClosedPopup()
	{
		if(_isEffEnd)
		{
			Singleton<BackEventManager>.Instance.UnRegister(this);
		}
		return _isEffEnd;
	}

	public void OnBackEvent()
	{
		// 연출 팝업은 Back 눌러지지 않게
	}
	#endregion

	/// <summary>
	/// 팝업에 들어갈 데이타들 초기화
	/// </summary>
	/// <param name="del"></param>
	/// <param name="isSuccees"></param>
	/// <param name="isPurple"></param>
	public void SetEffectData(DelEffectEnd del, bool isSuccees, bool isPurple)
	{
		CreateEffect();
		
		Del_EffectEnd = del;
		
		_isSuccees = isSuccees;
		_isPurple = isPurple;

		_isEffEnd = false;

		StartAnimation();
	}

	#region Gauge Animation method
	/// <summary>
	/// 일반화 시키려 했다가
	/// 실패 / 성공 각각 다를 경우도 생겨서
	/// 애니메이션은 일반화 미
	/// </summary>
	public void StartAnimation()
	{
		// Stopping first makes a second call restart the animation rather than run two at once.
		// Both calls name the coroutine by string, which StopCoroutine needs in order to find it.
		StopCoroutine("GaugeAnimation");
		StartCoroutine("GaugeAnimation");
	}
	

	private IEnumerator GaugeAnimation()
	{
		// With the defaults, the gauge must move 0.923 - 0.075 = 0.848 in 3 seconds, about 0.283
		// per second. Each frame adds that rate times Time.deltaTime, so the fill time follows
		// real time rather than frame rate.
		startTime = Time.time;
		
		// 현재 지점 - 마지막 지점
		_ratio = (_endValue - _startValue) / _playTime;
		_ratio = _ratio / 1f;
		
		sprObjects_.SetActive(true);
		
		_effSuccess.SetActive(false);
		_effFail.SetActive(false);
		
		_effA.SetActive(false);
		_effB.SetActive(false);
		
		_effLow.SetActive(false);
		_effHigh.SetActive(false);

		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff29");
		// The purple flag selects the high-level and B effects with the _P gauge sprite; otherwise
		// the low-level and A effects with the plain sprite are used.
		if(_isPurple)
		{
			_effHigh.SetActive(true);
			_effB.SetActive(true);

			gaugeSpr_.spriteName = "Vetran_lvUP_Gage_full_P";
		}
		else
		{
			_effLow.SetActive(true);
			_effA.SetActive(true);

			gaugeSpr_.spriteName = "Vetran_lvUP_Gage_full";
		}
		gauge_.value = _startValue;

		// The last frame can push the value slightly past _endValue before the loop exits.
		while(gauge_.value < _endValue)
		{
			_velocity = _ratio * (Time.deltaTime / 1f);
			gauge_.value += _velocity;

			yield return null;
		}
		
		endTime = Time.time;	

		// 똑같은 걸 또 갖는 이유
		// 골드 기운을 받을 때 anim이 돌고 있을 때
		// Gold용 Finsih 이펙트만 보이면서 SetActive_True 처리 되는 문제가 있었음
		_effLow.SetActive(false);
		_effHigh.SetActive(false);
		
		_effA.SetActive(false);
		_effB.SetActive(false);
		
		sprObjects_.SetActive(false);
		if(_isSuccees)
		{
			// Turning the effect off and on again restarts it even if it was already active.
			_effSuccess.SetActive(false);
			_effSuccess.SetActive(true);

			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff30");
		}
		else
		{
			_effFail.SetActive(false);
			_effFail.SetActive(true);

			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff31");
		}

		yield return new WaitForSeconds(1.166f);

		_effSuccess.SetActive(false);
		_effFail.SetActive(false);

		// The callback runs before the popup closes, and _isEffEnd is set just before Close so
		// that OnClosedPopup allows the close.
		if(null != Del_EffectEnd)
		{
			Del_EffectEnd(_isSuccees);
		}

		_isEffEnd = true;
		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	/// <summary>
	/// 이펙트들 팝업에 플레이에 셋
	/// 각각 GameObject에 있는 Animator.enable 설정해서
	/// 불필요하게 이펙트가 재생되는 경우 방지
	/// SetActive 시점을 이용할 부분
	/// </summary>
	private void CreateEffect()
	{
		// Every call loads new instances, all parented under effParent_.
		_effA = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_A_EF");
		_effB = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_B_EF");

		_effLow = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_LowLv_EF");
		_effHigh = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_HighLv_EF");

		_effSuccess = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_Success_EF");
		_effFail = GetInstance("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_Fail_EF");
	}

	private GameObject GetInstance(string path)
	{
		GameObject load = ResourceLoader.Load<GameObject>(path);

		GameObject obj = null;
		// When the prefab fails to load, null is returned. Otherwise the instance starts inactive
		// with its Animator enabled, so it plays only when GaugeAnimation activates it.
		if(null != load)
		{
			obj = Instantiate(load) as GameObject;

			obj.transform.parent = effParent_;

			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;

			(obj.GetComponent<Animator>()).enabled = true;

			obj.SetActive(false);

			GameObjectUtil.SetLayerRecursively(obj, "UI_Effect_2");
		}
		return obj;
	}
	#endregion
}
