/*
 * Draws the enchant panel for one card and plays its small effects for an EnchantUIController.
 * InitEnchantUIViewer must run first, because stuff names and effect endings go back through the
 * stored controller. UpdateEnchantGauge fills the level label, the two stuff names and the two
 * point gauges, and starts a level-up effect when the shown level rises. That effect blocks
 * touches through dontTouchPanel_ and then calls the controller's LevelUpUIEffectEnd.
 * ShowTryEffect opens a LevelUpProgressBar, and when its animation ends the controller refreshes
 * the whole panel.
 */
using System.Collections;
using UnityEngine;

public class EnchantUIViewer : UnityBehaviour
{
	/// <summary>
	/// Active only while ShowLevelUpEffect runs, to block touches on the panel.
	/// </summary>
	public GameObject  dontTouchPanel_				= null;

	public UILabel     cardLvLbl_					= null;

	public UILabel     enchantSubject0_				= null;
	public UILabel     enchantSubject1_				= null;

	public UILabel     enchantValue0_				= null;
	public UILabel     enchantValue1_				= null;

	public UILabel     availableTryLbl_				= null;

	/// <summary>
	/// One sprite per gauge slot; SetGauge shows points as active slots.
	/// </summary>
	public UISprite[]  enchant0Gauge_				= null;
	public UISprite[]  enchant1Gauge_ 				= null;

	public UIButton    btnItemUse_					= null;
	public UISprite    sprItemUse_					= null;
	public UILabel	   lblItemUse_					= null;

	public UIButton    btnClear_					= null;
	public UISprite    sprClear_					= null;
	public UILabel	   lblClear_					= null;
	public UILabel	   lvUpClearItemCountLbl_		= null;
	public UISprite	   lvUpClearItemCountSpr_		= null;

	public UIButton    btnTry_						= null;
	public UISprite    sprTry_						= null;
	public UILabel	   lblTry_						= null;

	private EnchantUIController _UIController		= null;

	/// <summary>
	/// Count text color used while the clear button is enabled.
	/// </summary>
	private Color32 countColor32					= new Color32(0xDF, 0x8E, 0x00, 0xff);

	public void InitEnchantUIViewer(EnchantUIController uiController)
	{
		_UIController = uiController;
		dontTouchPanel_.SetActive(false);
	}

	public void ReleaseEnchantUIViewer()
	{
		_UIController = null;
	}

	public void UpdateEnchantGauge(PlayerCard playerCard)
	{
		string cardLevel = string.Empty;
		string subject0 = string.Empty;
		string subject1 = string.Empty;

		int curPoint_0 = 0;
		int curPoint_1 = 0;
		int nextPoint_0 = 0;
		int nextPoint_1 = 0;

		bool isPossible = false;

		// With a null card, everything below shows empty text and both gauges are drawn with zero
		// points.
		if(playerCard != null)
		{
			cardLevel = playerCard.enchant.level.ToString();
			subject0 = _UIController.GetStuffName(0);
			subject1 = _UIController.GetStuffName(1);

			curPoint_0 = playerCard.enchant.abilityPlusPoint[0];
			curPoint_1 = playerCard.enchant.abilityPlusPoint[1];

			nextPoint_0 = playerCard.enchant.abilityNextPoint[0];
			nextPoint_1 = playerCard.enchant.abilityNextPoint[1];

			isPossible = playerCard.isEnchantPossible;
		}

		int priorCardLv;
		// The label still holds the previous level at this point. The effect plays only when that
		// text parses as a number lower than the new level, for example shown 3 and new level 4.
		// An empty or non-numeric label plays no effect.
		if(int.TryParse(cardLvLbl_.text, out priorCardLv) && playerCard != null && priorCardLv < playerCard.enchant.level)
		{
			StartCoroutine(ShowLevelUpEffect(cardLvLbl_.transform));
		}

		cardLvLbl_.text = cardLevel;
		cardLvLbl_.MakePixelPerfect();
		
		enchantSubject0_.text = subject0;
		enchantSubject1_.text = subject1;

		enchantSubject0_.MakePixelPerfect();
		enchantSubject1_.MakePixelPerfect();

		// The first gauge uses the A point sprite and the second uses the B point sprite.
		SetGauge(isPossible, true, curPoint_0, nextPoint_0, enchant0Gauge_, enchantValue0_);
		SetGauge(isPossible, false, curPoint_1, nextPoint_1, enchant1Gauge_, enchantValue1_);
	}

	public void UpdateAvailableTryLabel(PlayerCard playerCard)
	{
		string tryCount = string.Empty;

		if(playerCard != null)
		{
			int count = playerCard.EnchantAvailableCount;

			// Zero or fewer remaining tries shows a fixed localized message instead of the count.
			if(count > 0)
			{
				tryCount = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_ENCHANT_COUNT"), count);
			}
			else
			{
				tryCount = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_ENCHANT_NOT_LEVELUP");
			}
		}

		availableTryLbl_.text = tryCount; 
		availableTryLbl_.MakePixelPerfect();
	}

	public void UpdateItemUseEnableButton(bool enable)
	{
		UpdateButtonEnable(enable, btnItemUse_);
	}
	
	public void UpdateClearEnableButton(bool enable, int itemCount)
	{
		string strItemCount = string.Empty;
		
		// Counts above 99 show a localized text instead of the number.
		if(itemCount > 99)	// 소지 한도 초과 ( 99개 )
		{
			strItemCount = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_RESERVE");
		}
		else
		{
			strItemCount = itemCount.ToString();
		}

		lvUpClearItemCountLbl_.text = strItemCount;
		lvUpClearItemCountLbl_.MakePixelPerfect();

		UpdateClearButtonEnable(enable, btnClear_);
	}

	public void UpdateEnchantTryButton(bool enable)
	{
		UpdateButtonEnable(enable, btnTry_);
	}

	/// <summary>
	/// 기운 받기에 성공연출
	/// </summary>
	/// <param name="isSuccess"></param>
	/// <param name="isHighCoupon"></param>
	public void ShowTryEffect(bool isSuccess, bool isHighCoupon)
	{
		// The second argument reaches LevelUpProgressBar as its purple flag. EnchantUIController
		// passes true after the one-shot item and false after a normal try.
		LevelUpProgressBar pop = UnitySingleton<PopupControl>.Instance.Open<LevelUpProgressBar>("LevelUpProgressBar") as LevelUpProgressBar;
		pop.SetEffectData(Del_TryEffectEnd, isSuccess, isHighCoupon);
	}

	private void Del_TryEffectEnd(bool isSuccess)
	{
		// The success flag is not used here; the controller rereads the card and redraws the
		// panel.
		_UIController.LevelupTryEffectEnd();
	}

	/// <summary>
	/// 게이지 셋 해주는 부분
	/// </summary>
	/// <param name="isPossible"></param>
	/// <param name="isFirst"></param>
	/// <param name="curPoint"></param>
	/// <param name="nextPoint"></param>
	/// <param name="gauge"></param>
	/// <param name="plusEnchant"></param>
	private void SetGauge(bool isPossible, bool isFirst, int curPoint, int nextPoint, UISprite[] gauge, UILabel plusEnchant)
	{
		string strNotConfirm = string.Empty;	// First = Exp / Second = Agi
		string strNotConfirmNext = "Team_Buildup_lv_pointN";

		strNotConfirm = isFirst ? "Team_Buildup_lv_pointA" : "Team_Buildup_lv_pointB";

		// Confirm
		bool isActive = false;
		// Pass one marks the first curPoint slots as confirmed and hides the rest. A point effect
		// plays on a slot that becomes confirmed while it was hidden or still showed the preview
		// sprite. This works only because the old state is read before this loop overwrites it.
		for(int i = 0; i < gauge.Length; i++)
		{
			isActive = curPoint > i;
			if(isActive)
			{
				if(!gauge[i].gameObject.activeSelf || gauge[i].spriteName.Equals(strNotConfirmNext))
				{
					StartCoroutine(ShowGaugePointEffect(gauge[i].transform));
				}
			}

			gauge[i].gameObject.SetActive(isActive);
			gauge[i].spriteName = strNotConfirm;
			gauge[i].MakePixelPerfect();
		}

		plusEnchant.text = string.Format("+{0}", curPoint);
		plusEnchant.MakePixelPerfect();

		// NotConfirm
		if(!isPossible)
		{
			// Cards that cannot be enchanted get no preview slots.
			return;
		}

		// Pass two shows the next nextPoint slots after the confirmed ones with the preview
		// sprite, stopping at the end of the gauge. With 10 slots, curPoint 3 and nextPoint 2,
		// slots 0 to 2 are confirmed, 3 and 4 show the preview and 5 to 9 are hidden. With
		// curPoint 9, only slot 9 shows the preview.
		for(int i = curPoint; i < (curPoint + nextPoint); i++)
		{
			if(i >= gauge.Length)
			{
				break;
			}

			gauge[i].gameObject.SetActive(true);
			gauge[i].spriteName = strNotConfirmNext;
			gauge[i].MakePixelPerfect();
		}
	}

	private void UpdateButtonEnable(bool enable, UIButton btn)
	{
		NGUIUtil.SetUIButtonEnable(btn.transform, enable);
	}

	/// <summary>
	/// Unlike the other buttons, the clear button greys its own sprite, label and item count
	/// directly.
	/// </summary>
	private void UpdateClearButtonEnable(bool enable, UIButton btn)
	{
		btn.isEnabled = enable;
		if(enable)
		{
			sprClear_.color = Color.white;
			lblClear_.color = Color.white;

			lvUpClearItemCountLbl_.color = countColor32;
			lvUpClearItemCountSpr_.color = Color.white;

		}
		else
		{
			sprClear_.color = Color.grey;
			lblClear_.color = Color.grey;

			lvUpClearItemCountLbl_.color = Color.grey;
			lvUpClearItemCountSpr_.color = Color.grey;
		}
	}

	/// <summary>
	/// 게이지에 포인터 관련 연출 부분 이펙트
	/// </summary>
	/// <param name="target"></param>
	/// <returns></returns>
	private IEnumerator ShowGaugePointEffect(Transform target)
	{
		GameObject obj = null;

		obj = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_Gauge_EF");
		obj = Instantiate(obj) as GameObject;

		// The effect is parented to the viewer but placed at the slot's world position, and it is
		// destroyed after half a second.
		Transform parent = transform;
		obj.transform.parent = parent;

		Vector3 pos = target.position;
		obj.transform.position =  pos;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		GameObjectUtil.SetLayerRecursively(obj, "UI_Effect_2");
		obj.SetActive(false);
		obj.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		Destroy(obj);
	}
	

	/// <summary>
	/// 카드 강화 레벨 업 연출 나왔다가 팝업 뜸
	/// </summary>
	/// <returns></returns>
	private IEnumerator ShowLevelUpEffect(Transform target)
	{
		// 연출기간 동안 이미지, 텍스트 사용불가능하게 하기
		dontTouchPanel_.SetActive(true);

		GameObject obj = null;

		// The effect lasts 0.8 seconds; after that the controller is notified and touches are
		// allowed again.
		obj = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Enchant_Level_Up_Give_EF");
		obj = Instantiate(obj) as GameObject;

		Transform parent = transform;
		obj.transform.parent = parent;
		
		Vector3 pos = target.position;
		obj.transform.position =  pos;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		GameObjectUtil.SetLayerRecursively(obj, "UI_Effect_2");
		obj.SetActive(false);
		obj.SetActive(true);

		yield return new WaitForSeconds(0.8f);

		Destroy(obj);
		
		// 연출끝  - UI업데이트
		_UIController.LevelUpUIEffectEnd();
		dontTouchPanel_.SetActive(false);
	}
}
