/*
 * Fills one row of the team-info roster list with a batter card's data. RefreshScrollViewBatter is
 * the entry point for each scroll index: it resolves the slot index, looks up the card and
 * switches between the empty-slot view and the filled view. It then fills base info, weather and
 * veteran marks, plus the one tab section picked by the DEPTH_3 category. The batting-order graph
 * draws each row's lines toward the points of the row above, taken from the list view, so that
 * row's points must already be placed. The popup and click handlers look the card up again through
 * slotIndex, so they show the card from the latest refresh.
 */
using UnityEngine;
//using MaGuPacketLib.Protocol;
using MaGuPacketLib.Enum;

public class TeamInfoPlayerListBatterViewParent : UnityBehaviour
{
	/// <summary>
	/// X position returned for any stat below _graphStartScore, and the origin that
	/// GetBattingOrderGraphX adds its offset to.
	/// </summary>
	private const double _graphAreaX = 40;
	/// <summary>
	/// Stat value where the batting-order graph starts moving right of _graphAreaX.
	/// </summary>
	private const float _graphStartScore = 60;
	private const float _graphStartX = 40;
	private const float _graphEndX = 330;
	/// <summary>
	/// One panel per tab; ShowCurrentInfo matches each element's position against the selected
	/// DEPTH_3 category index.
	/// </summary>
	public Transform[] infoParent_;
	public GameObject emptySlotParent_;
	public GameObject info_ViewCommonParent_;
	public UILabel slotNumberLabel_;
	//BaseInfo
	public UISprite gradeSprite_;
	public UILabel positionLabel_;
	public UISprite[] weatherSprite_;
	public UISprite weatherBG_;
	public UISprite blackCardBackSprite_;
	public UILabel playerNameLabel_;
	public UILabel playerLevelLabel_;
	public UISprite scoutSprite_;
	public GameObject prospectLevelLabelParent_;
	//Ability
	public UILabel[] statValueLabel_;
	//Potential
	public GameObject[] potentialObj_;
	public UISprite[] potentialSprites_;
	public UILabel[] potentialLabel_;
	//BattingOrder
	public Transform[] point_;
	public Transform[] line_;
	public UISprite[] lineSprite_;
	/// <summary>
	/// Cached point transforms of the row above, filled on first use in SetBattingOrderInfo.
	/// </summary>
	public Transform[] frontObj;
	/// <summary>
	/// Only disY gets an initializer: 80 is the fixed vertical gap used between this row's points
	/// and those of the row above; disX is recomputed per stat.
	/// </summary>
	private float disX, disY = 80;
	private float radius;
	private float degree;
	private float scaleX;
	private int _graphMultiple;
	private double _graphOneScoreX;
	/// <summary>
	/// Scroll-view index of this row; 0 marks the first row, which draws no lines.
	/// </summary>
	private int _myObjectIndex;

	/// <summary>
	/// Read by the row below to decide whether to draw lines up to this row.
	/// </summary>
	public bool _isEmpty = false;
	/// <summary>
	/// Kept so the popup and click handlers can fetch the same card again.
	/// </summary>
	public int slotIndex = -1;

	// Veteran
	private Vector3 weatherNormalPos = new Vector3(-232f, 0f, 0f);
	private Vector3 weatherElitePos0 = new Vector3(-232f, 15f, 0f);
	private Vector3 weatherElitePos1 = new Vector3(-232f, -10f, 0f);
	public UISprite[] veteranSprite_;
	public GameObject veteranEffectParent_;
	/// <summary>
	/// Created once by CreateEffects and shown only for Black-grade veterans.
	/// </summary>
	private GameObject veteranBlackEffect;

	//CoachTraining
	public GameObject[] coachTraining_;
	public UILabel[] coachTrainingLabel_;

	//PotentialColor
	private Color colorPotentialDefault = Color.white;
	/// <summary>
	/// Yellow, used for potentials gained through coach training.
	/// </summary>
	private Color colorPotentialTraining = new Color(1f, 1f, 0f);

	/// <summary>
	/// Builds the effect before any refresh can need it, and wires the click on the second
	/// coach-training object, which must carry a UIButton.
	/// </summary>
	public void Awake()
	{
		CreateEffects();

		NGUIUtil.SetEventOnClick(this, "OnClickCoachTraining", coachTraining_[1].GetComponent<UIButton>());
	}

	/// <summary>
	/// The null guard makes repeat calls do nothing; the layer is set on the whole parent after the
	/// instance is attached, so the effect gets it too.
	/// </summary>
	void CreateEffects()	// 베테랑 검은색 EF 생성해서 저장해두고 UI_Effect_1 레이어로 설정해두기
	{
		if (veteranBlackEffect != null) return;

		veteranBlackEffect = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_Info_Veteran_Black_EF")) as GameObject;
		veteranBlackEffect.transform.parent = veteranEffectParent_.transform;
		veteranBlackEffect.transform.localPosition = Vector3.zero;
		veteranBlackEffect.transform.localRotation = Quaternion.identity;
		veteranBlackEffect.transform.localScale = Vector3.one;
		veteranBlackEffect.SetActive(false);

		// 베테랑 효과레이어 설정
		GameObjectUtil.SetLayerRecursively(veteranEffectParent_, "UI_Effect_1");
	}

	/// <summary>
	/// Returns the card's slotIdx, or -1 for an empty slot. slotIndex has to be set before
	/// SetPlayerListNumber and SetEmpty, which read it, and SetEmpty runs before the fill steps so
	/// the selected tab panel is already on.
	/// </summary>
	public int RefreshScrollViewBatter(int index)
	{
		_myObjectIndex = index;
		_isEmpty = false;

		slotIndex = TeamInfoManager.Instance.GetSlotIndexFromScrollViewIndex((TeamInfoManager.eRosterCategory1)TeamInfoManager.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1]
				, TeamInfoManager.eRosterCategory2.BATTER, index);
		BatterCard batter = CardManager.Instance.GetBatterCardFromSlotIndex(slotIndex);
		if (batter == null) _isEmpty = true;

		SetPlayerListNumber(index);
		SetEmpty(_isEmpty);

		if (_isEmpty)
			return -1;

		// The cast makes the compiler pick the prospect overload; with the static type BatterCard
		// the base overload would always be called.
		if (!(batter is ProspectBatterCard))
			SetBasicInfo(batter);
		else
			SetBasicInfo(batter as ProspectBatterCard);

		SetWeather(batter);
		SetVeteranInfo(batter);


		// Tab indices: 0 ability, 1 potential, 2 manager training, 3 batting order; 4 has no
		// section to fill.
		switch (TeamInfoManager.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory])
		{
			case 0:
				SetAbility(batter);
				break;
			case 1:
				SetPotentialInfo(batter);
				break;
			case 3:
				SetBattingOrderInfo(batter);
				break;
			case 4:
				break;
			case 2:
				SetManagerTraining(batter);
				break;
		}

		return batter.slotIdx;
	}

	/// <summary>
	/// Places three graph points by stat and links each to the matching point of the row above with
	/// a rotated, stretched line.
	/// </summary>
	private void SetBattingOrderInfo(BatterCard batter)
	{
		if (_isEmpty) return;

		// The header text appears only on the first row.
		if (_myObjectIndex == 0)
			infoParent_[(int)TeamInfoManager.eCategory3.BATTING_ORDER].transform.Find("BattringOrderAbilText").gameObject.SetActive(true);
		else
			infoParent_[(int)TeamInfoManager.eCategory3.BATTING_ORDER].transform.Find("BattringOrderAbilText").gameObject.SetActive(false);

		// Non-regular slots have no place in the batting order, so every tab panel is hidden and
		// nothing is drawn.
		if(!SetdeckUtil.IsSlotIndexForRegularBatter(batter.slotIdx))
		{
			for (int i = 0; i < infoParent_.Length; i++)
				infoParent_[i].gameObject.SetActive(false);
			return;
		}
		//=========================================================================
		BatterStatus batterStatus = null;
		if (batter.basicInfo != null)
			batterStatus = AbilityUtil.GetBatterStatusForTabGan(batter.basicInfo.index, batter.slotIdx, batter.uniqueId, false);
		else
			batterStatus = new BatterStatus();
		//=========================================================================

		for (int i = 0; i < 3; i++)
		{
			int param = 0;
			if (i == 0)
				param = batterStatus.power;
			else if (i == 1)
				param = batterStatus.contact;
			else
				param = batterStatus.speed;

			// Points sit on a row-local x axis; GetBattingOrderGraphX turns the stat into that x.
			point_[i].localPosition = new Vector3(GetBattingOrderGraphX(param), 0, 0);

			// 첫 포인트가 아닐 경우 라인 설정			
			// 전 타석 비어있다면 라인 삭제
			if (_myObjectIndex <= 0)
			{
				line_[i].gameObject.SetActive(false);
				continue;
			}
			else
			{
				if (frontObj[i] == null)
				{
					// Fetched from the list item one index up and cached, so later refreshes of
					// this object reuse the cached transform.
					frontObj[i] = TeamInfoManager.Instance.PlayerListPanel.listView[0].GetItem(_myObjectIndex - 1).GetComponent<TeamInfoPlayerListBatterViewParent>().point_[i];
				}
			}

			// 각도 설정
			disX = point_[i].localPosition.x - frontObj[i].localPosition.x;
			// Atan2(80, disX) gives radians, which are turned into degrees with 3.14 and negated.
			// Example: disX 0 gives about 1.5708 rad and a rotation of about -90.05 degrees, a
			// straight vertical line.
			radius = Mathf.Atan2(disY, disX);
			degree = -(radius * 180) / 3.14f;
			line_[i].localRotation = Quaternion.Euler(0f, 0f, degree);

			// 길이 설정
			scaleX = Mathf.Sqrt(disX * disX + disY * disY);
			lineSprite_[i].width = (int)scaleX;

			GameObject item = TeamInfoManager.Instance.PlayerListPanel.listView[0].GetItem(_myObjectIndex - 1);

			// With no item above, the line keeps whatever active state it already had.
			if (item == null)
				continue;

			// An empty row above has no points worth joining, so the line is hidden.
			if (item.GetComponent<TeamInfoPlayerListBatterViewParent>()._isEmpty)
				line_[i].gameObject.SetActive(false);
			else
				line_[i].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Both potential groups are hidden first, so a reused row shows no stale potentials.
	/// </summary>
	private void SetPotentialInfo(BatterCard batter)
	{
		if (_isEmpty) return;

		// 포텐셜 그룹 초기화
		potentialObj_[0].SetActive(false);
		potentialObj_[1].SetActive(false);

		if (batter.basicInfo == null) return;


		// Group 0 holds the active potential; group 1 holds the veteran's second potential.
		if (batter.isPotentialEnabled)
		{
			potentialObj_[0].SetActive(true);
			PotentialInfo potenInfo = TableManager.Instance.GetPotentialInfo(batter.GetActivePotenIndex());
			if (potenInfo != null)
				potentialLabel_[0].text = potenInfo.name;
		}

		if (batter.IsVeteran)
		{
			potentialObj_[1].SetActive(true);
			PotentialInfo potenInfo = TableManager.Instance.GetPotentialInfo(batter.basicInfo.potential2);
			if (potenInfo != null)
				potentialLabel_[1].text = potenInfo.name;
		}

		// Runs whenever basicInfo exists, even if group 0 stayed hidden.
		CheckPotentialCoachTraining(batter.basicInfo.index, batter.coachTraining);
	}

	/// <summary>
	/// Touches only group 0's sprite and label color.
	/// </summary>
	void CheckPotentialCoachTraining(int cardIndex, CoachTraining coachTraining)	// 포텐 코칭스텝으로 얻은 포텐이면 텍스트 색 다르게 표시
	{
		bool isCoachTraining = CoachTrainingUtil.IsTrainingFinishPoten(cardIndex, coachTraining);

		if (isCoachTraining == true)
		{
			potentialSprites_[0].spriteName = "Defense_Potential_coach";
			potentialLabel_[0].color = colorPotentialTraining;		// 코칭스텝 얻은 포텐 : 노랑색 (1f, 1f, 0f)
		}
		else
		{
			potentialSprites_[0].spriteName = "Defense_Potential_G";
			potentialLabel_[0].color = colorPotentialDefault;		// 기본텍스트 색상 : 흰색 (Color.white)
		}
	}

	/// <summary>
	/// Writes power, contact, speed, throwing and defense into the five labels in that order, each
	/// colored by the manager from its value.
	/// </summary>
	private void SetAbility(BatterCard batter)
	{
		if (_isEmpty) return;

		BatterStatus batterStatus = null;
		if (batter.basicInfo != null)
			batterStatus = AbilityUtil.GetBatterStatusForTeamInfo(batter.basicInfo.index, batter.slotIdx, batter.uniqueId);
		else
			batterStatus = new BatterStatus();

		statValueLabel_[0].text = batterStatus.power.ToString();
		statValueLabel_[0].color = TeamInfoManager.Instance.GetAbilTextLabelColor(batterStatus.power);
		statValueLabel_[1].text = batterStatus.contact.ToString();
		statValueLabel_[1].color = TeamInfoManager.Instance.GetAbilTextLabelColor(batterStatus.contact);
		statValueLabel_[2].text = batterStatus.speed.ToString();
		statValueLabel_[2].color = TeamInfoManager.Instance.GetAbilTextLabelColor(batterStatus.speed);
		statValueLabel_[3].text = batterStatus.thro.ToString();
		statValueLabel_[3].color = TeamInfoManager.Instance.GetAbilTextLabelColor(batterStatus.thro);
		statValueLabel_[4].text = batterStatus.defense.ToString();
		statValueLabel_[4].color = TeamInfoManager.Instance.GetAbilTextLabelColor(batterStatus.defense);
	}

	/// <summary>
	/// Veterans show two weather icons on a 52-high background; normal cards show one on a 32-high
	/// background.
	/// </summary>
	private void SetWeather(BatterCard batter)
	{
		if (_isEmpty) return;
		if (batter.basicInfo == null)
		{
			weatherSprite_[0].gameObject.SetActive(false);
			weatherSprite_[1].gameObject.SetActive(false);
			weatherBG_.gameObject.SetActive(false);
			return;
		}
		weatherBG_.gameObject.SetActive(true);

		if (batter.IsVeteran)
		{
			weatherSprite_[1].gameObject.SetActive(true);
			weatherSprite_[0].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(0));
			weatherSprite_[0].MakePixelPerfect();
			weatherSprite_[1].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(1));
			weatherSprite_[1].MakePixelPerfect();

			weatherSprite_[0].transform.localPosition = weatherElitePos0;
			weatherSprite_[1].transform.localPosition = weatherElitePos1;

			weatherBG_.height = 52;

			float weatherSpriteX = weatherSprite_[0].transform.localPosition.x;
			// Icons sit a quarter of the background height from its center. Example: background at
			// y 0 with height 52 puts them at 13 and -13.
			float weatherBGY_Up = weatherBG_.transform.localPosition.y + weatherBG_.height * 0.25f;
			float weatherBGZ = weatherSprite_[0].transform.localPosition.z;
			weatherSprite_[0].transform.localPosition = new Vector3(weatherSpriteX, weatherBGY_Up, weatherBGZ);

			weatherSpriteX = weatherSprite_[1].transform.localPosition.x;
			float weatherBGY_Down = weatherBG_.transform.localPosition.y - weatherBG_.height * 0.25f;
			weatherBGZ = weatherSprite_[1].transform.localPosition.z;
			weatherSprite_[1].transform.localPosition = new Vector3(weatherSpriteX, weatherBGY_Down, weatherBGZ);
		}
		else
		{
			weatherSprite_[1].gameObject.SetActive(false);
			weatherSprite_[0].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(0));
			weatherSprite_[0].MakePixelPerfect();

			weatherSprite_[0].transform.localPosition = weatherNormalPos;

			weatherBG_.height = 32;

			float weatherSpriteX = weatherSprite_[0].transform.localPosition.x;
			float weatherBGY = weatherBG_.transform.localPosition.y;
			float weatherBGZ = weatherSprite_[0].transform.localPosition.z;
			weatherSprite_[0].transform.localPosition = new Vector3(weatherSpriteX, weatherBGY, weatherBGZ);
		}
	}


	/// <summary>
	/// Regular slots show the card's current position; other slots show its base position from the
	/// table, or nothing when there is no basicInfo.
	/// </summary>
	private void SetBasicInfo(BatterCard batter)
	{
		if (_isEmpty) return;

		prospectLevelLabelParent_.SetActive(false);

		//=================================================
		if (SetdeckUtil.IsSlotIndexForRegularBatter(batter.slotIdx))
			positionLabel_.text = CheckCorrectBatterPosition(batter.currentPosition);
		else
			positionLabel_.text = batter.basicInfo != null ? CheckCorrectBatterPosition((eCardPosition)batter.basicInfo.position) : string.Empty;

		//=================================================
		scoutSprite_.gameObject.SetActive(true);
		if (batter.isRecruitSuccess)
			scoutSprite_.spriteName = "Table_List_Scout_On";
		else
			scoutSprite_.spriteName = "Table_List_Scout_Off";

		if (batter.basicInfo != null)
		{
			playerLevelLabel_.text = batter.enchant.level.ToString();
			playerNameLabel_.text = batter.basicInfo.name;
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(batter.Grade);
			// Position text color is indexed by grade in the manager's cardColor list.
			positionLabel_.color = TeamInfoManager.Instance.cardColor[(int)batter.Grade];

			// Black grade gets an outlined position label and the black back sprite; other grades
			// clear both.
			if (batter.Grade == Card.eGrade.Black)
			{
				positionLabel_.effectStyle = UILabel.Effect.Outline;
				positionLabel_.effectDistance = new Vector2(1f, 1f);
				positionLabel_.effectColor = new Color(0.43529412f, 0.30588236f, 0.09019608f, 1f);
				blackCardBackSprite_.gameObject.SetActive(true);
			}
			else
			{
				positionLabel_.effectStyle = UILabel.Effect.None;
				blackCardBackSprite_.gameObject.SetActive(false);
			}
		}
		else
		{
			// Without basicInfo the row shows level 0, a table name and Normal grade styling.
			playerLevelLabel_.text = "0";
			playerNameLabel_.text = TableManager.Instance.GetCardName(batter.uniqueId, (int)batter.index, 0);
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(Card.eGrade.Normal);
			positionLabel_.color = TeamInfoManager.Instance.cardColor[0];

			positionLabel_.effectStyle = UILabel.Effect.None;
			blackCardBackSprite_.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Prospect version: hides the scout and black back sprites, shows the perfect count, and uses
	/// growth level instead of enchant level.
	/// </summary>
	private void SetBasicInfo(ProspectBatterCard batter)
	{
		if (_isEmpty) return;

		scoutSprite_.gameObject.SetActive(false);
		blackCardBackSprite_.gameObject.SetActive(false);


		//=================================================
		if (SetdeckUtil.IsSlotIndexForRegularBatter(batter.slotIdx))
			positionLabel_.text = CheckCorrectBatterPosition(batter.currentPosition);
		else
			positionLabel_.text = batter.basicInfo != null ? CheckCorrectBatterPosition((eCardPosition)batter.basicInfo.position) : string.Empty;

		//=================================================
		prospectLevelLabelParent_.SetActive(true);
		UILabel prospectLevelLabel = prospectLevelLabelParent_.GetComponentInChildren<UILabel>();
		prospectLevelLabel.text = batter.GetPerfectCount().ToString();

		playerLevelLabel_.text = batter.expandInfo.m_growthLv.ToString();
		if (batter.basicInfo != null)
		{
			playerNameLabel_.text = batter.basicInfo.name;
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(batter.Grade);
			positionLabel_.color = TeamInfoManager.Instance.cardColor[(int)batter.Grade];

			positionLabel_.effectStyle = UILabel.Effect.None;
		}
		else
		{
			playerNameLabel_.text = TableManager.Instance.GetCardName(batter.uniqueId, (int)batter.index, 0);
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(Card.eGrade.Prospect);
			// Without basicInfo, Prospect grade styling with color entry 7.
			positionLabel_.color = TeamInfoManager.Instance.cardColor[7];

			positionLabel_.effectStyle = UILabel.Effect.None;
		}
	}

	/// <summary>
	/// Shows the manager name when both the ability info and its manager info are found; the
	/// ability name shows only while no training is running.
	/// </summary>
	private void SetManagerTraining(BatterCard batter)
	{
		if (_isEmpty) return;

		coachTraining_[0].SetActive(false);
		coachTraining_[1].SetActive(false);

		if (batter.basicInfo == null) return;

		CoachTraining coachTraining = batter.coachTraining;		// 매니저 코칭 스텝

		CoachTrainingAbilInfo cta = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)coachTraining.TrainingIndex);
		if (cta == null) return;
		CoachTrainingInfo ct = CoachTrainingUtil.GetCoachTrainingInfo(cta.managerIndex);

		if (ct == null) return;

		coachTraining_[0].SetActive(true);
		coachTrainingLabel_[0].text = CoachTrainingUtil.GetCoachTrainingName(ct.index);

		if (coachTraining.IsTrainingNow == false)
		{
			coachTraining_[1].SetActive(true);
			coachTrainingLabel_[1].text = cta.name;
		}
	}

	/// <summary>
	/// Turns on only the panel for the selected tab; SetBattingOrderInfo may later hide all of them
	/// for non-regular slots.
	/// </summary>
	private void ShowCurrentInfo()
	{
		if (_isEmpty) return;

		for (int i = 0; i < infoParent_.Length; i++)
		{
			if (i == TeamInfoManager.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory])
				infoParent_[i].gameObject.SetActive(true);
			else
				infoParent_[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Empty slots hide every info panel and the veteran effect, then label the slot; filled slots
	/// show the common view and the selected tab.
	/// </summary>
	private void SetEmpty(bool isEmpty)
	{
		if (isEmpty)
		{
			emptySlotParent_.SetActive(true);
			info_ViewCommonParent_.SetActive(false);
			veteranEffectParent_.SetActive(false);					// SetEmpty 때 Veteran Effect off

			for (int i = 0; i < infoParent_.Length; i++)
				infoParent_[i].gameObject.SetActive(false);

			UILabel cardSlotLabel = emptySlotParent_.transform.FindChild("Label_Name").GetComponent<UILabel>();
			if (cardSlotLabel == null) return;

			cardSlotLabel.multiLine = false;
			// Expansion slots read differently depending on whether the roster expansion item is
			// in use.
			if (TableManager.IsExpansionSlot(slotIndex))
			{
				if (LobbyUtil.IsUsingRosterExpansionItem())
					cardSlotLabel.text = "EXPANSION CARD SLOT";
				else
					cardSlotLabel.text = "EXPIRED EXPANSION CARD SLOT";
			}
			else
				cardSlotLabel.text = "CARD SLOT";
		}
		else
		{
			emptySlotParent_.SetActive(false);
			info_ViewCommonParent_.SetActive(true);
			ShowCurrentInfo();
		}
	}

	private void SetPlayerListNumber(int index)
	{
		// Roster categories 3 and above show no slot number.
		if (TeamInfoManager.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] >= 3)
		{
			slotNumberLabel_.gameObject.SetActive(false);
			return;
		}
		slotNumberLabel_.gameObject.SetActive(true);
		slotNumberLabel_.text = TeamInfoManager.Instance.GetSlotNumberTextFromSlotIndex(slotIndex);
		slotNumberLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
	}

	/// <summary>
	/// Clamps the stat to the table maximum; values below 60 return 40, others 40 plus 7.25 per
	/// point above 60. Example: stat 80 gives 40 + 7.25 × 20 = 185.
	/// </summary>
	private float GetBattingOrderGraphX(int param)
	{
		int abilMaxValue = param > TableManager.Instance.BATTER_TABGAN_GRAPH_ABIL_MAX ? TableManager.Instance.BATTER_TABGAN_GRAPH_ABIL_MAX : param;

		if (abilMaxValue < _graphStartScore) return (float)_graphAreaX;

		_graphOneScoreX = 7.25;
		_graphMultiple = abilMaxValue - 60;

		return (float)(_graphAreaX + _graphOneScoreX * _graphMultiple);
	}

	/// <summary>
	/// Closes the roster's open submenu before showing the first potential's tooltip.
	/// </summary>
	public void OnButtonPotential()
	{		
		TeamInfoManager.Instance.RosterRoot.CloseTopCommonSubMenu();
		OpenPotentialPopup(false);
	}

	/// <summary>
	/// Same as OnButtonPotential, for the veteran's second potential.
	/// </summary>
	public void OnButtonPotentialVeteran()
	{
		TeamInfoManager.Instance.RosterRoot.CloseTopCommonSubMenu();
		OpenPotentialPopup(true);
	}


	/// <summary>
	/// Picks the potential by case: Prospect uses its first potential, veteran uses potential2,
	/// Changeable uses the active one, and potentialType 1 to 3 uses potential[type - 1]. Example:
	/// type 2 reads potential[1]. Any other case shows no tooltip.
	/// </summary>
	void OpenPotentialPopup(bool isVeteran)
	{
		AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		BatterCard batter = CardManager.Instance.GetBatterCardFromSlotIndex(slotIndex);
		if (batter == null) return;

		int potentialIndex = 0;

		if (batter.Grade == Card.eGrade.Prospect)
		{
			potentialIndex = batter.basicInfo.potential[0];
		}
		else if (isVeteran)
		{
			potentialIndex = batter.basicInfo.potential2;
		}
		else if (batter.Grade == Card.eGrade.Changeable)
		{
			potentialIndex = batter.GetActivePotenIndex();
		}
		else if ((int)batter.potentialType != 0 && (int)batter.potentialType < 4)
		{
			potentialIndex = batter.basicInfo.potential[(int)batter.potentialType - 1];
		}
		else
		{
			return;
		}


		if (isVeteran) {
			TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(potentialObj_[1].transform, (int)batter.index, potentialIndex, (eCardGrade)batter.basicInfo.lv);
		
		} else {

			// When coach training is finished, the tooltip shows the potential that the current
			// one's coachTrainingPotentialIndex points to, not the current one.
			bool isCoachTraining = CoachTrainingUtil.IsTrainingFinishPoten((int)batter.index, batter.coachTraining);

			if (isCoachTraining == true) {

				PotentialInfo potenInfo = TableManager.Instance.GetPotentialInfo(potentialIndex);

				int nextPotenIndex = potenInfo.coachTrainingPotentialIndex;

				PotentialInfo nextPotenInfo = TableManager.Instance.GetPotentialInfo(nextPotenIndex);

				TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowBasicText(potentialObj_[0].transform, nextPotenInfo.descBasic, nextPotenInfo.descDetail, nextPotenInfo.descException, true);
			
			} else {
				
				TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(potentialObj_[0].transform, (int)batter.index, potentialIndex, (eCardGrade)batter.basicInfo.lv);
			}
		}

	}

	/// <summary>
	/// Everything is switched off first; only veteran cards with basicInfo turn marks back on.
	/// Rare, Legend and Elite use sprites 0, 1 and 2; Black plays the animated effect; other grades
	/// show nothing.
	/// </summary>
	private void SetVeteranInfo(BatterCard batter)
	{
		for (int i = 0; i < veteranSprite_.Length; i++)		// 일단 다끄고 시작
			veteranSprite_[i].gameObject.SetActive(false);

		veteranEffectParent_.SetActive(false);

		if (batter == null) return;
		if (batter.basicInfo == null) return;
		if (batter.IsVeteran == false) return;

		// Veteran에서 Highlight 카메라로 이펙트가 노출되서 UI_Effect_1 레이어로 변경
		int uiEffect1Layer = LayerMask.NameToLayer("UI_Effect_1");
		// The recursive layer change runs only when the parent is not already on that layer.
		if (veteranEffectParent_.layer != uiEffect1Layer)
			GameObjectUtil.SetLayerRecursively(veteranEffectParent_, uiEffect1Layer);

		veteranEffectParent_.SetActive(true);
		veteranBlackEffect.SetActive(false);

		if (batter.Grade == Card.eGrade.Rare)
		{
			veteranSprite_[0].gameObject.SetActive(true);
		}
		else if (batter.Grade == Card.eGrade.Legend)
		{
			veteranSprite_[1].gameObject.SetActive(true);
		}
		else if (batter.Grade == Card.eGrade.Elite)
		{
			veteranSprite_[2].gameObject.SetActive(true);
		}
		else if (batter.Grade == Card.eGrade.Black)
		{
			veteranBlackEffect.SetActive(true);
			veteranBlackEffect.transform.localPosition = new Vector3(-168f, 2f, 0f);
			veteranBlackEffect.GetComponent<Animator>().Play("Lobby_Info_Veteran_Black_EF_A");
		}
	}

	/// <summary>
	/// Position values 1 to 9 map to the string key of the enum name plus "_SHORT"; any other value
	/// gives an empty string.
	/// </summary>
	private string CheckCorrectBatterPosition(eCardPosition curPos)
	{
		if (1 <= (int)curPos && (int)curPos <= 9)
			return UnitySingleton<StringManager>.Instance.Get(curPos.ToString() + "_SHORT");
		else
			return string.Empty;
	}	

	/// <summary>
	/// Shows the coach-training ability descriptions in a tooltip anchored at the clicked object.
	/// </summary>
	void OnClickCoachTraining(GameObject go)	// 코칭스텝 "매니저 특훈"
	{
		AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		BatterCard batter = CardManager.Instance.GetBatterCardFromSlotIndex(slotIndex);
		if (batter == null) return;

		CoachTraining coachTraining = batter.coachTraining;

		CoachTrainingAbilInfo cta = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)coachTraining.TrainingIndex);
		if (cta == null) return;

		TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowBasicText(go.transform, cta.descBasic, cta.descDetail, cta.descException, true);
	}
}
