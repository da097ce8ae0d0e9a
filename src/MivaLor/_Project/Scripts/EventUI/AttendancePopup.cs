/*
 * Shows a 15-day attendance calendar and a three-step chain strip, fills them from the logged-in
 * user's session counters and reward tables, then plays stamp effects in order. Awake builds the
 * slot grid and the chain reward card once. OnOpenedPopup reads the day counts into shared fields
 * and clamps them, refreshes the calendar and the chain strip, creates the effects and starts the
 * coroutine that animates them. Closing unregisters the back-key handler and stops that coroutine,
 * and both the OK button and the back key close the popup through the popup controller.
 */
using UnityEngine;
using System.Collections;

public class AttendancePopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	/// <summary>
	/// Number of calendar slots that CreateCalendar builds and RefreshCalendar fills; the user's
	/// attendance count is clamped to this value.
	/// </summary>
	const int MAX_CALENDAR_COUNT = 15;

	public UILabel resetTitleDate_ = null;

	/// <summary>
	/// RefreshChainSlot indexes the text and light arrays with the same index as
	/// chainSlotComplete_, so they need at least as many entries as that array.
	/// </summary>
	public GameObject[] chainSlotTextObj_ = null;
	public GameObject[] chainSlotLight_ = null;
	public UISprite[] chainSlotComplete_ = null;
	public UISprite[] chainSlotArrow_ = null;

	public Transform chainItemCardParent_ = null;
	public GameObject chainItemCountObj_ = null;
	public UILabel chainItemCountLabel_ = null;
	public GameObject chainItemDisableObj_ = null;

	public Transform slotParent_ = null;
	/// <summary>
	/// Template slot that CreateCalendar clones 15 times and then destroys, so it is null after
	/// Awake.
	/// </summary>
	public GameObject baseSlot_ = null;

	/// <summary>
	/// Created in CreateEffect; each one stays null if its prefab fails to load.
	/// </summary>
	GameObject _effTodayStamp = null;
	GameObject _effChainStamp = null;
	GameObject _effChainGiftItem = null;

	/// <summary>
	/// Cached half-second wait, reused as the first delay of the effect coroutine.
	/// </summary>
	WaitForSeconds _effDelayTime = new WaitForSeconds(0.5f);

	AttendanceBaseSlot[] _baseSlotClass = null;
	CardObjectBase _chainItemCardClass = null;

	/// <summary>
	/// _curAttDay is clamped to 0..15 and _curChainDay to 0..3 when the popup opens, and both
	/// decide which slots show as complete and where the effects land.
	/// </summary>
	int _curAttDay = 0;
	int _curChainDay = 0;
	int _curChainItemIdx = 0;

	public void Awake()
	{
		CreateCalendar();
	}

	public void OnOpenedPopup(GameObject popup)
	{
		// 백키 처리 등록
		Singleton<BackEventManager>.Instance.Register(this);

		ContentsOptionInfo infoContents = UnitySingleton<TableManager>.Instance.GetContentsOption("ATTENDACE_NOTICE_APP");
		if (infoContents != null)
		{
			// The first option string of the contents entry becomes the reset notice; the label is
			// left unchanged when the entry is missing.
			resetTitleDate_.text = infoContents.options[0];

			resetTitleDate_.MakePixelPerfect();
		}

		_curAttDay = UnitySingleton<Session>.Instance.LoginUser.attendance;
		_curChainDay = UnitySingleton<Session>.Instance.LoginUser.attendanceChain;
		_curChainItemIdx = UnitySingleton<Session>.Instance.LoginUser.giftIdxForChain;

		// An attendance count of 20 becomes 15 and a chain count of 5 becomes 3, so the later
		// loops never mark more slots than exist.
		_curAttDay = Mathf.Clamp(_curAttDay, 0, MAX_CALENDAR_COUNT);
		_curChainDay = Mathf.Clamp(_curChainDay, 0, 3);

		RefreshCalendar();

		RefreshChainSlot();

		CreateEffect();

		// Started by name so that OnClosedPopup can stop it with the same string.
		StartCoroutine("ShowPopupTotalEffect");
	}

	public bool OnClosedPopup()
	{
		// 백키 처리 등록해제
		Singleton<BackEventManager>.Instance.UnRegister(this);

		// Stops the effect sequence if the popup closes before it finishes.
		StopCoroutine("ShowPopupTotalEffect");

		return true;
	}

	// 백키를 누를경우
	public void OnBackEvent()
	{
		// 확인 처리
		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	public void ClickOkBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);

		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	void RefreshCalendar()
	{
		AttendanceAccrueInfo infoAccrue = null;
		bool isHidden = false;
		bool isComplete = false;

		for (int i = 0; i < MAX_CALENDAR_COUNT; i++)
		{
			// Slots 6 and 14 (days 7 and 15) are passed to the slot as hidden.
			if (i == 6 || i == 14)
			{
				isHidden = true;
			}
			else
			{
				isHidden = false;
			}

			infoAccrue = UnitySingleton<TableManager>.Instance.GetAttendanceAccrueInfo(i + 1);
			// A missing table row for any day closes the popup at once, leaving later slots and
			// the chain card unset.
			if (infoAccrue == null)
			{
				ClickOkBtn();
				return;
			}

			// Days before the current count are complete; with _curAttDay 3, slots 0 to 2 (days 1
			// to 3) are marked.
			if (i < _curAttDay)
			{
				isComplete = true;
			}
			else
			{
				isComplete = false;
			}

			_baseSlotClass[i].InitSlot(i + 1, _curAttDay, infoAccrue.reward, infoAccrue.count, infoAccrue.dayCount, infoAccrue.guny, isComplete, isHidden);
		}

		AttendanceChainInfo infoChain = UnitySingleton<TableManager>.Instance.GetAttendanceChainInfo(_curChainItemIdx);
		// A nonzero reward shows the card with that index and an "xN" count label. Otherwise a
		// positive guny amount shows the card without a count, and if neither is set the popup
		// closes.
		if (infoChain.reward != 0)
		{
			chainItemCountObj_.SetActive(true);
			_chainItemCardClass.gameObject.SetActive(true);

			_chainItemCardClass.CardIndex = infoChain.reward;
			chainItemCountLabel_.text = string.Format("x{0}", infoChain.count);

			chainItemCountLabel_.MakePixelPerfect();
		}
		else
		{
			if (infoChain.guny > 0)
			{
				chainItemCountObj_.SetActive(false);
				_chainItemCardClass.gameObject.SetActive(true);

				_chainItemCardClass.Guny = infoChain.guny;
			}
			else
			{
				ClickOkBtn();
			}
		}
	}

	void RefreshChainSlot()
	{
		bool isComplete = false;
		// Only the latest completed chain slot is full white and lit, and earlier completed slots
		// are dimmed grey. With _curChainDay 2, slot 0 is grey, slot 1 is white and lit, and slot
		// 2 shows its text.
		for (int i = 0; i < chainSlotComplete_.Length; i++)
		{
			if (i < _curChainDay)
			{
				isComplete = true;

				if (i == _curChainDay - 1)
				{
					chainSlotComplete_[i].color = new Color32(255, 255, 255, 255);
				}
				else
				{
					chainSlotComplete_[i].color = new Color32(150, 150, 150, 255);
				}
			}
			else
			{
				isComplete = false;
			}

			// 체인 정보
			chainSlotTextObj_[i].SetActive(!isComplete);
			chainSlotComplete_[i].gameObject.SetActive(isComplete);

			// 오늘 정보
			if (i == (_curChainDay - 1))
			{
				chainSlotLight_[i].SetActive(true);
			}
			else
			{
				chainSlotLight_[i].SetActive(false);
			}
		}

		// Arrow i changes to the next sprite when _curChainDay is at least i + 2; with chain day
		// 3, arrows 0 and 1 both change.
		for (int i = 0; i < chainSlotArrow_.Length; i++)
		{
			if ((_curChainDay - 1) > i)
			{
				chainSlotArrow_[i].spriteName = "attendance_3day_slot_next";
			}
			else
			{
				chainSlotArrow_[i].spriteName = "attendance_3day_slot_un";
			}
		}
	}

	IEnumerator ShowPopupTotalEffect()
	{
		// These index the last completed day and chain slot; a count of 0 gives -1, which the
		// clamps below raise to 0.
		int todayIndex = _curAttDay - 1;
		int chainIndex = _curChainDay - 1;
		// True when _curChainDay is 0 or 3, the only multiples of 3 in its clamped range.
		bool isChainCompleted = ((_curChainDay % 3) == 0);

		todayIndex = Mathf.Clamp(todayIndex, 0, _baseSlotClass.Length);
		chainIndex = Mathf.Clamp(chainIndex, 0, chainSlotComplete_.Length);

		yield return _effDelayTime;

		// 출첵 이펙트
		_effTodayStamp.SetActive(false);
		// The stamp is switched off, moved onto the today slot's completion position and switched
		// on again, so its animation replays there.
		_effTodayStamp.transform.position = _baseSlotClass[todayIndex].GetCompleteWolrdPos();
		_effTodayStamp.SetActive(true);

		yield return new WaitForSeconds(0.6f);

		// 연속상자 이펙트
		_effChainStamp.SetActive(false);
		_effChainStamp.transform.position = chainSlotComplete_[chainIndex].transform.position;
		_effChainStamp.SetActive(true);

		// 연속 보상
		if (isChainCompleted)
		{
			yield return new WaitForSeconds(0.5f);

			// Hides the disabled overlay on the chain reward and replays the gift particles at its
			// position.
			chainItemDisableObj_.SetActive(false);
			_effChainGiftItem.transform.position = chainItemDisableObj_.transform.position;
			_effChainGiftItem.SetActive(false);
			_effChainGiftItem.SetActive(true);
		}
	}

	void CreateCalendar()
	{
		_baseSlotClass = new AttendanceBaseSlot[MAX_CALENDAR_COUNT];

		int posIdx = 0;
		Vector3 pointPos = Vector3.zero;

		GameObject newSlotObject = null;

		for (int i = 0; i < MAX_CALENDAR_COUNT; i++)
		{
			// Slots sit on a six-column grid starting at cell 2, and slots after index 6 skip one
			// more cell. Slot 0 goes to cell 2 at (-55, 357), slot 6 to cell 8 at (-55, 172), and
			// slot 7 to cell 10 at (169, 172).
			posIdx = (i + 2);

			if (i > 6)
			{
				posIdx = posIdx + 1;
			}

			pointPos = new Vector3
				(
					-279f + (posIdx % 6) * 112f, // 위치
					357f - (posIdx / 6) * 185f,
					0f
				);

			newSlotObject = Instantiate(baseSlot_) as GameObject;
			newSlotObject.transform.parent = slotParent_;
			newSlotObject.transform.localPosition = pointPos;
			newSlotObject.transform.localRotation = Quaternion.identity;
			newSlotObject.transform.localScale = Vector3.one;

			_baseSlotClass[i] = newSlotObject.GetComponent<AttendanceBaseSlot>();
		}

		// Moves the cloned slots onto the popup UI layer.
		GameObjectUtil.SetLayerRecursively(slotParent_.gameObject, "UI_Popup");

		// 원본 삭제
		Destroy(baseSlot_);
		// Because the template is destroyed after cloning, the grid can be built only once per
		// popup instance.
		baseSlot_ = null;

		// 연속 선물 로딩
		GameObject objFilePrefabCardInfo = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		// If the card prefab fails to load, the popup closes and _chainItemCardClass stays null.
		if (objFilePrefabCardInfo == null)
		{
			ClickOkBtn();
			return;
		}

		GameObject newCardObject = newCardObject = Instantiate(objFilePrefabCardInfo) as GameObject;
		newCardObject.transform.parent = chainItemCardParent_;
		newCardObject.transform.localPosition = Vector3.zero;
		newCardObject.transform.localRotation = Quaternion.identity;
		newCardObject.transform.localScale = Vector3.one;

		_chainItemCardClass = newCardObject.GetComponent<CardObjectBase>();

		GameObjectUtil.SetLayerRecursively(chainItemCardParent_.gameObject, "UI_Popup");
	}

	/// <summary>
	/// Each effect is created under the popup, hidden and put on the effect layer, ready for the
	/// coroutine to move and replay it.
	/// </summary>
	void CreateEffect()
	{
		GameObject objPrefab = null;

		// 출첵 이펙트
		objPrefab = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_attendance_stamp_daliy_EF");
		if (objPrefab != null)
		{
			_effTodayStamp = Instantiate(objPrefab) as GameObject;
			_effTodayStamp.transform.parent = transform;
			_effTodayStamp.transform.localPosition = Vector3.zero;
			_effTodayStamp.transform.localRotation = Quaternion.identity;
			_effTodayStamp.transform.localScale = Vector3.one;
			_effTodayStamp.SetActive(false);

			GameObjectUtil.SetLayerRecursively(_effTodayStamp, "UI_Effect_2");
		}

		// 체인 이펙트
		objPrefab = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_attendance_stamp_3day_EF");
		if (objPrefab != null)
		{
			_effChainStamp = Instantiate(objPrefab) as GameObject;
			_effChainStamp.transform.parent = transform;
			_effChainStamp.transform.localPosition = Vector3.zero;
			_effChainStamp.transform.localRotation = Quaternion.identity;
			_effChainStamp.transform.localScale = Vector3.one;
			_effChainStamp.SetActive(false);

			GameObjectUtil.SetLayerRecursively(_effChainStamp, "UI_Effect_2");
		}

		// 연속 선물 이펙트
		objPrefab = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_attendance_gift_daliy_particle_EF");
		if (objPrefab != null)
		{
			_effChainGiftItem = Instantiate(objPrefab) as GameObject;
			_effChainGiftItem.transform.parent = transform;
			_effChainGiftItem.transform.position = Vector3.zero;
			_effChainGiftItem.transform.localRotation = Quaternion.identity;
			_effChainGiftItem.transform.localScale = Vector3.one;
			_effChainGiftItem.SetActive(false);

			GameObjectUtil.SetLayerRecursively(_effChainGiftItem, "UI_Effect_2");
		}
	}
}
