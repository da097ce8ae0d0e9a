/*
 * Shows the derby pause screen: the current batter and pitcher cards with their ability grades,
 * two tables of homerun records, the points won and a vibration toggle. Awake loads five grade
 * strings. InitPanel creates the two cards, fills both record tables once and then marks the panel
 * ready. After that, each OnEnable refreshes the points, both cards, their ability labels and the
 * toggle sprite without recreating the cards.
 */
using UnityEngine;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;

/// <summary>
/// Derby pause panel.
/// </summary>
public class DerbyPausePanel : UnityBehaviour {

	public DerbyUIRoot derbyUIRoot_;
	public Transform batterCardParent_;
	public UILabel batterTypeLabel_;
	public UILabel[] bAbilitySubject_;
	public UILabel[] bAbilityValue_;
	public Transform pitcherCardParent_;
	public UILabel pitcherTypeLabel_;
	public UILabel[] pAbilitySubject_;
	public UILabel[] pAbilityValue_;
	public UILabel[] leftHomerunCount_;
	public UILabel[] leftDistanceValue_;
	public UILabel[] rightHomerunCount_;
	public UILabel[] rightDistanceValue_;
	public UILabel takeWinPoint_;
	public UISprite vibrateSprite_;

    private CardObjectBase _batterCardClass;
    private CardObjectBase _pitcherCardClass;
	/// <summary>
	/// Set at the end of InitPanel; until then OnEnable does nothing.
	/// </summary>
	private bool _initComplete = false;
	private Vector3 _cardScale = new Vector3(1.4f, 1.4f, 1.0f);
	/// <summary>
	/// Five grade texts loaded in Awake; GetStatDescriptionByStat picks one of them.
	/// </summary>
	string[] statDesc;

	public void OnDestroy() {

		derbyUIRoot_ = null;
	}

	public void Awake(){
		statDesc = new string[]
		{
			UnitySingleton<StringManager>.Instance.Get("ABILITY_1",StringManager.Category.Default),
			UnitySingleton<StringManager>.Instance.Get("ABILITY_2",StringManager.Category.Default),
			UnitySingleton<StringManager>.Instance.Get("ABILITY_3",StringManager.Category.Default),
			UnitySingleton<StringManager>.Instance.Get("ABILITY_4",StringManager.Category.Default),
			UnitySingleton<StringManager>.Instance.Get("ABILITY_5",StringManager.Category.Default)
		};
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	public void OnEnable() {

		// The SetActive(true) in InitPanel can fire OnEnable before the cards exist, so this guard
		// returns early; the first refresh comes on a later enable.
		if (!_initComplete)
			return;

		//값만 갱신해 주어서 카드 텍스쳐를 건드리지 않게 한다.

		takeWinPoint_.text = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.totalPoint.ToString();
		takeWinPoint_.MakePixelPerfect();

		// The record tables are not refreshed here; InitPanel filled them once.
		this.RefreshBatterSlot();
		this.RefreshPitcherSlot();
		RefreshVibrateBtn();
	}

	public void ClickVibrateBtn(){
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);

		// Flips the session's vibrate option, then redraws the toggle from the new value.
		UnitySingleton<Session>.Instance.Options.vibrate = !UnitySingleton<Session>.Instance.Options.vibrate;

		RefreshVibrateBtn();
	}

	/// <summary>
	/// Inits the panel.
	/// </summary>
	public void InitPanel() {

		gameObject.SetActive(true);

		this.CreatePlayerCard();

		this.RefreshLeftSlot();
		this.RefreshRightSlot();

		_initComplete = true;
	}

	public void RefreshBatterSlot() {
		
		var info = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo;

		_batterCardClass.gameObject.SetActive(true);
        _batterCardClass.SlotIndex = info.batterCard.slotIdx;

		SetAbilityInfoBatter();
	}

	public void RefreshPitcherSlot() {

		var info = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo;

		_pitcherCardClass.gameObject.SetActive(true);

		// Once homerunCount reaches DerbyFuncs.PITCHER_CHANGE_COUNT the second pitcher is shown,
		// otherwise the first.
		if (UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount >= 
			    DerbyFuncs.PITCHER_CHANGE_COUNT) {
			
			_pitcherCardClass.CardIndex = info.pitcherCard2.basic.index;
		}
		else {
			_pitcherCardClass.CardIndex = info.pitcherCard.basic.index;
		}

		// Must follow the CardIndex assignment, because the pitcher abilities are looked up from
		// _pitcherCardClass.CardIndex.
		SetAbilityInfoPitcher();
	}

	public void RefreshLeftSlot() {

		// Labels are zeroed first, so they read 0 when no record info exists and in any row past
		// the third.
		this.SetEmptySlotLeft();

		if (UnitySingleton<DerbyDataManager>.Instance.CheckNullDerbyTotalRecordInfo())
			return;

		DERBY_INFO info = UnitySingleton<DerbyDataManager>.Instance.TotalRecordInfo;
		
		for (int i = 0; i < leftHomerunCount_.Length; ++i) {
         
			// Row 0 shows the first total record, row 1 the first season record and row 2 the
			// first homerun record. "n0" formats with group separators and no decimals; for
			// example, 12345.6 becomes 12,346 in a comma-grouping culture.
			switch (i) {
			case 0:
				leftHomerunCount_[i].text = info.total_record[0].HomerunCount.ToString();
				leftDistanceValue_[i].text = info.total_record[0].FlyDistance.ToString("n0");
				break;
			case 1:
				leftHomerunCount_[i].text = info.season_record[0].HomerunCount.ToString();
				leftDistanceValue_[i].text = info.season_record[0].FlyDistance.ToString("n0");
				break;
			case 2:
				leftHomerunCount_[i].text = info.hr_record[0].HomerunCount.ToString();
				leftDistanceValue_[i].text = info.hr_record[0].FlyDistance.ToString("n0");
				break;
			}
            
			leftHomerunCount_[i].MakePixelPerfect();
			leftDistanceValue_[i].MakePixelPerfect();
		}
	}

	public void RefreshRightSlot() {

		this.SetEmptySlotRight();

		DERBY_CAREER_INFO info = UnitySingleton<DerbyDataManager>.Instance.MyRecordInfo;
		
		for (int i = 0; i < rightHomerunCount_.Length; ++i) {
         
			switch (i) {
			case 0:
				rightHomerunCount_[i].text = info.mTotalHR.ToString();
				rightDistanceValue_[i].text = info.mTotalFlydis_Dis.ToString("n0");
				break;
			case 1:
				rightHomerunCount_[i].text = info.mSeasonHR.ToString();
				rightDistanceValue_[i].text = info.mSeasonFlydis_Dis.ToString("n0");
				break;
			case 2:
				rightHomerunCount_[i].text = info.mSeasonHR.ToString();
				rightDistanceValue_[i].text = info.mSeasonFlydis_Dis.ToString("n0");
				break;					
			}
            
			rightHomerunCount_[i].MakePixelPerfect();
			rightDistanceValue_[i].MakePixelPerfect();
		}
	}

	private void SetAbilityInfoBatter() {

		// Every batter label is cleared first, so abilities skipped below stay blank.
		ClearAbilityText(true);
		var index = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard;

		if (index == null)
			return;

		// Each ability keeps a fixed label slot in this order, from POW in slot 0 to DEF in slot
		// 4, because SetSingleAbility advances the slot even for a zero value.
		int curTextTallyIndex = 0;
		SetSingleAbility(ref curTextTallyIndex, ePlayerAbility.PlayerAbil_POW, index.status.power);
		SetSingleAbility(ref curTextTallyIndex, ePlayerAbility.PlayerAbil_CON, index.status.contact);
		SetSingleAbility(ref curTextTallyIndex, ePlayerAbility.PlayerAbil_SPD, index.status.speed);
		SetSingleAbility(ref curTextTallyIndex, ePlayerAbility.PlayerAbil_THRO, index.status.thro);
		SetSingleAbility(ref curTextTallyIndex, ePlayerAbility.PlayerAbil_DEF, index.status.defense);

		// The batter type shows subBats then mainBats, with each enum name used as a string key.
		batterTypeLabel_.text = string.Format("{0} / {1}", 
			UnitySingleton<StringManager>.Instance.Get(((eCardBats)index.basicInfo.subBats).ToString(), StringManager.Category.Default),
			UnitySingleton<StringManager>.Instance.Get(((eCardBats)index.basicInfo.mainBats).ToString(), StringManager.Category.Default));
	}

	private void SetSingleAbility(ref int objectIndex, ePlayerAbility abil, int abilPoint) {
		// A zero ability leaves its slot empty but still moves on. Example: speed 0 leaves slot 2
		// blank, and throwing goes to slot 3.
		if (abilPoint == 0) {
			++objectIndex;
			return;
		}

		bAbilitySubject_[objectIndex].text = AbilityUtil.GetAbilityString(abil);
		bAbilityValue_[objectIndex].text = GetStatDescriptionByStat(abilPoint);
		bAbilityValue_[objectIndex].color = AbilityUtil.GetAbilityTextColor(abilPoint);

		bAbilitySubject_[objectIndex].MakePixelPerfect();
		bAbilityValue_[objectIndex].MakePixelPerfect();

		++objectIndex;
	}

	private void SetAbilityInfoPitcher() {

		ClearAbilityText();

		// Pitcher data comes from the card table, using the card index set in RefreshPitcherSlot,
		// not from game info.
		var	pitcherInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(_pitcherCardClass.CardIndex, 0);

		for (int i = 0; i < pAbilitySubject_.Length; ++i) {

			if (i == 0)	{
				pAbilitySubject_[i].text = AbilityUtil.GetAbilityString(ePlayerAbility.PlayerAbil_STA);

				pAbilityValue_[i].text = GetStatDescriptionByStat(pitcherInfo.pitcher.stamina);
				pAbilityValue_[i].color = AbilityUtil.GetAbilityTextColor(pitcherInfo.pitcher.stamina);
			}
			else if (i == 1) {
				pAbilitySubject_[i].text = AbilityUtil.GetAbilityString(ePlayerAbility.PlayerAbil_CONT);

				pAbilityValue_[i].text = GetStatDescriptionByStat(pitcherInfo.pitcher.cont);
				pAbilityValue_[i].color = AbilityUtil.GetAbilityTextColor(pitcherInfo.pitcher.cont);
			}
			else {

				// Slots from 2 on map to pitcher.stuff[i - 2], which needs at least
				// pAbilitySubject_.Length - 2 entries. An entry with status 0 or less is skipped,
				// so its slot stays blank from ClearAbilityText.
				if (pitcherInfo.pitcher.stuff[i - 2].status <= 0)
					continue;

				pAbilitySubject_[i].text = AbilityUtil.GetAbilityString((ePlayerAbility)pitcherInfo.pitcher.stuff[i - 2].index);

				pAbilityValue_[i].text = GetStatDescriptionByStat(pitcherInfo.pitcher.stuff[i - 2].status);
				pAbilityValue_[i].color = AbilityUtil.GetAbilityTextColor(pitcherInfo.pitcher.stuff[i - 2].status);
			}

			pAbilitySubject_[i].MakePixelPerfect();
			pAbilityValue_[i].MakePixelPerfect();
		}
        
		// The pitcher type lists mainBats first, the reverse of the batter label.
		pitcherTypeLabel_.text = string.Format("{0} / {1}", 
			UnitySingleton<StringManager>.Instance.Get(((eCardBats)pitcherInfo.basic.mainBats).ToString(), StringManager.Category.Default), 
			UnitySingleton<StringManager>.Instance.Get(((eCardBats)pitcherInfo.basic.subBats).ToString(), StringManager.Category.Default)
		);
	}

	/// <summary>
	/// With the default false, the pitcher labels are cleared; with true, the batter labels.
	/// </summary>
	private void ClearAbilityText(bool isBatter = false) {

		if (isBatter) {
			for (int i = 0; i < bAbilitySubject_.Length; ++i) {
				bAbilitySubject_[i].text = string.Empty;
				bAbilityValue_[i].text = string.Empty;
			}
		}
		else {
			for (int i = 0; i < pAbilitySubject_.Length; ++i) {
				pAbilitySubject_[i].text = string.Empty;
				pAbilityValue_[i].text = string.Empty;
			}
		}
	}

    private void RefreshVibrateBtn() {

        if (UnitySingleton<Session>.Instance.Options.vibrate) {

            vibrateSprite_.spriteName = "hrdb_vib_toggle_on";
        }
        else {

            vibrateSprite_.spriteName =  "hrdb_vib_toggle_off";
        }
    }

    private void CreatePlayerCard() {
    
        GameObject prefab = derbyUIRoot_.GetCardObjectBase;
        GameObject tempObj = null;

        tempObj = Instantiate(prefab) as GameObject;
        tempObj.transform.parent = batterCardParent_;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localRotation = Quaternion.identity;
        tempObj.transform.localScale = Vector3.one;
        // The 1.4 scale goes on the parent, leaving the card itself at scale one; the layer calls
        // give the cards this panel's layer.
        batterCardParent_.localScale = _cardScale;
        _batterCardClass = tempObj.GetComponent<CardObjectBase>();

		//change layer
		GameObjectUtil.SetLayerRecursively(batterCardParent_.gameObject, gameObject.layer);

        tempObj = null;
        tempObj = Instantiate(prefab) as GameObject;

        tempObj.transform.parent = pitcherCardParent_;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localRotation = Quaternion.identity;
        tempObj.transform.localScale = Vector3.one;
        pitcherCardParent_.localScale = _cardScale;
        _pitcherCardClass = tempObj.GetComponent<CardObjectBase>();

		//change layer
		GameObjectUtil.SetLayerRecursively(_pitcherCardClass.gameObject, gameObject.layer);
    }

	/// <summary>
	/// Sets the empty slot left.
	/// </summary>
	private void SetEmptySlotLeft() {
	
		for (int i = 0; i < leftHomerunCount_.Length; ++i) {
			leftHomerunCount_[i].text = "0";
			leftDistanceValue_[i].text = "0";
			leftHomerunCount_[i].MakePixelPerfect();
			leftDistanceValue_[i].MakePixelPerfect();
		}
	}

	/// <summary>
	/// Sets the empty slot right.
	/// </summary>
	private void SetEmptySlotRight() {
	
		for (int i = 0; i < rightHomerunCount_.Length; ++i) {
			rightHomerunCount_[i].text = "0";
			rightDistanceValue_[i].text = "0";
			rightHomerunCount_[i].MakePixelPerfect();
			rightDistanceValue_[i].MakePixelPerfect();
		}
	}

	private string GetStatDescriptionByStat(int stat) {
		// Thresholds pick one of the five grade texts: up to 70 gives index 0, 71 to 80 index 1,
		// 81 to 90 index 2, 91 to 99 index 3, and 100 or more index 4. Example: 85 gives
		// statDesc[2].
		if(stat <= 70)
			return statDesc[0];
		if(stat <= 80)
			return statDesc[1];
		if(stat <= 90)
			return statDesc[2];
		if(stat <= 99)
			return statDesc[3];

		return statDesc[4];
	}
}
