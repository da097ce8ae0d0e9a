/*
 * Fills one defensive-roster slot widget with a batter card's name, position, grade,
 * speed/throwing/defense values, potentials, weather icons and veteran markers, and opens
 * potential tooltips from its buttons. SetInfo is the entry point: it first hides everything
 * through SetEmpty(true), then, if CardManager returns a card for the slot, restores the filled
 * layout and runs the per-section setters in turn. Awake creates one hidden veteran effect under
 * veteranEffectParent_, which SetVeteranInfo later shows only for Black-grade veterans. The stored
 * slotIndex lets the button handlers fetch the same card again.
 */
using UnityEngine;

public class BaseDefesePlayerObject : UnityBehaviour
{
	public UISprite gradeSprite_;
	public UILabel positionLabel_;
	public UILabel playerNameLabel_;
	public UISprite[] weather_;
	public UISprite weatherBG_;
	public UISprite blackCardBackSprite_;
	public UILabel backupValueLabel_;
	public UILabel speedValueLabel_;
	public UILabel throwingValueLabel_;
	public UILabel defenseValueLabel_;
	public GameObject[] potentialObj_;
	public UISprite[] potentialSprites_;
	public UILabel[] potentialLabel_;
	public UISprite[] veteranSprite_;
	public GameObject veteranEffectParent_;
	/// <summary>
	/// Instance of the Black veteran effect prefab, created by CreateEffects; null until Awake has
	/// run.
	/// </summary>
	private GameObject veteranBlackEffect;
	private Color colorPotentialDefault = Color.white;
	/// <summary>
	/// Yellow tint for potential row 0 once coach training on that potential is finished; otherwise
	/// colorPotentialDefault is used.
	/// </summary>
	private Color colorPotentialTraining = new Color(1f, 1f, 0f);

	/// <summary>
	/// Stays -1 until SetInfo receives a non-negative index; a negative index later leaves the
	/// previous value in place.
	/// </summary>
	public int slotIndex = -1;

	public void Awake()
	{
		CreateEffects();
	}

	private void CreateEffects()
	{
		// Guard so a second call does not create a second effect instance.
		if (veteranBlackEffect != null)
		{
			return;
		}
		veteranBlackEffect = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_Info_Veteran_Black_EF")) as GameObject;
		// Parenting and then resetting the local transform puts the effect at the parent's origin
		// with no rotation and unit scale.
		veteranBlackEffect.transform.parent = veteranEffectParent_.transform;
		veteranBlackEffect.transform.localPosition = Vector3.zero;
		veteranBlackEffect.transform.localRotation = Quaternion.identity;
		veteranBlackEffect.transform.localScale = Vector3.one;

		// Moves the parent and every child, including the new effect, to the UI_Effect_1 layer.
		GameObjectUtil.SetLayerRecursively(veteranEffectParent_, "UI_Effect_1");

		veteranBlackEffect.SetActive(false);
	}

	public void SetInfo(int index)
	{
		// Resetting to empty first means a negative index or an empty slot never shows the
		// previous card's data.
		SetEmpty(true);
		if (index < 0) return;
		slotIndex = index;

		BatterCard batter = CardManager.Instance.GetBatterCardFromSlotIndex(slotIndex);
		if (batter == null)
			return;

		// SetEmpty(false) only re-shows the shared labels; the grade sprite, weather background,
		// potential rows and veteran markers are left to the setters below.
		SetEmpty(false);
		SetBasicInfo(batter);
		SetAbility(batter);

		// Overloads are chosen by static type, so the cast sends prospect cards to the version
		// that gates the potential by growth level.
		if (batter is ProspectBatterCard)
		{
			SetPotentialInfo(batter as ProspectBatterCard);
		}
		else
		{
			SetPotentialInfo(batter);
		}

		SetWeather(batter);
		SetVeteranInfo(batter);

		backupValueLabel_.text = "0";
	}

	private void SetEmpty(bool value)
	{
		// Hidden in both branches; SetBasicInfo and SetWeather turn these on again when the card
		// has basic info.
		gradeSprite_.gameObject.SetActive(false);
		weatherBG_.gameObject.SetActive(false);

		if (value == false)
		{
			base.transform.FindChild("StatLabel").gameObject.SetActive(true);
			base.transform.FindChild("PlayerInfo").transform.FindChild("Backup").gameObject.SetActive(true);
			positionLabel_.gameObject.SetActive(true);
			weather_[0].gameObject.SetActive(true);
			weather_[1].gameObject.SetActive(true);
			speedValueLabel_.gameObject.SetActive(true);
			throwingValueLabel_.gameObject.SetActive(true);
			defenseValueLabel_.gameObject.SetActive(true);
			playerNameLabel_.gameObject.SetActive(true);
			veteranEffectParent_.SetActive(false);

			base.transform.FindChild("PlayerInfo").transform.FindChild("EmptySlotName").gameObject.SetActive(false);
		}
		else
		{

			base.transform.FindChild("StatLabel").gameObject.SetActive(false);
			base.transform.FindChild("PlayerInfo").transform.FindChild("Backup").gameObject.SetActive(false);
			// Sprite name is reset to the Normal grade even though the sprite stays hidden here.
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(Card.eGrade.Normal);
			positionLabel_.gameObject.SetActive(false);
			weather_[0].gameObject.SetActive(false);
			weather_[1].gameObject.SetActive(false);
			backupValueLabel_.gameObject.SetActive(false);
			speedValueLabel_.gameObject.SetActive(false);
			throwingValueLabel_.gameObject.SetActive(false);
			defenseValueLabel_.gameObject.SetActive(false);
			playerNameLabel_.gameObject.SetActive(false);
			potentialObj_[0].SetActive(false);
			potentialObj_[1].SetActive(false);
			blackCardBackSprite_.gameObject.SetActive(false);
			veteranEffectParent_.SetActive(false);
			for (int i = 0 ; i < veteranSprite_.Length ; ++i)
			{
				veteranSprite_[i].gameObject.SetActive(false);
			}

			base.transform.FindChild("PlayerInfo").transform.FindChild("EmptySlotName").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Row 0 shows the active potential when it is enabled, and row 1 shows potential2 for
	/// veterans; a card without basicInfo shows neither row and skips the coach-training tint.
	/// </summary>
	private void SetPotentialInfo(BatterCard batter)
	{
		potentialObj_[0].SetActive(false);
		potentialObj_[1].SetActive(false);

		if (batter.basicInfo == null)
		{
			return;
		}

		if (batter.isPotentialEnabled)
		{
			potentialObj_[0].SetActive(true);
			PotentialInfo info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(batter.GetActivePotenIndex());
			if (info != null)
			{
				potentialLabel_[0].text = info.name;
			}
		}

		if (batter.IsVeteran)
		{
			potentialObj_[1].SetActive(true);
			PotentialInfo info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(batter.basicInfo.potential2);
			if (info != null)
			{
				potentialLabel_[1].text = info.name;
			}
		}

		// Only row 0 is restyled, so the veteran row keeps its default look.
		CheckPotentialCoachTraining(batter.basicInfo.index, batter.coachTraining);
	}

	private void SetPotentialInfo(ProspectBatterCard batter)
	{
		potentialObj_[0].SetActive(false);
		potentialObj_[1].SetActive(false);

		// Prospects show row 0 only once AbilityUtil accepts their growth level, and they never
		// show row 1.
		if (AbilityUtil.IsProspectPotenEnableLV(batter.expandInfo.m_growthLv))
		{
			potentialObj_[0].SetActive(true);
			PotentialInfo info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(batter.basicInfo.potential[0]);
			if (info != null)
			{
				potentialLabel_[0].text = info.name;
			}
		}

		CheckPotentialCoachTraining(batter.basicInfo.index, batter.coachTraining);
	}

	/// <summary>
	/// Chooses row 0's sprite and label colour: the coach sprite and yellow text when
	/// IsTrainingFinishPoten is true, otherwise the default sprite and white text.
	/// </summary>
	private void CheckPotentialCoachTraining(int cardIndex, CoachTraining coachTraining)
	{
		bool isTraining = CoachTrainingUtil.IsTrainingFinishPoten(cardIndex, coachTraining);
		if (isTraining)
		{
			potentialSprites_[0].spriteName = "Defense_Potential_coach";
			potentialLabel_[0].color = colorPotentialTraining;
		}
		else
		{
			potentialSprites_[0].spriteName = "Defense_Potential_G";
			potentialLabel_[0].color = colorPotentialDefault;
		}
	}

	private void SetWeather(BatterCard batter)
	{
		weather_[0].gameObject.SetActive(false);
		weather_[1].gameObject.SetActive(false);
		weatherBG_.gameObject.SetActive(false);

		if (batter.basicInfo == null)
		{
			return;
		}

		weatherBG_.gameObject.SetActive(true);

		if (batter.IsVeteran)
		{
			weather_[0].gameObject.SetActive(true);
			weather_[1].gameObject.SetActive(true);

			weather_[0].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(0));
			weather_[0].MakePixelPerfect();
			weather_[1].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(1));
			weather_[1].MakePixelPerfect();

			// Two icons share a 52-wide background at its quarter and three-quarter points; with
			// the background at x = 100 they land at 113 and 139, and each keeps its own y and z.
			weatherBG_.width = 52;
			float x = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.25f;
			float y = weather_[0].transform.localPosition.y;
			float z = weather_[0].transform.localPosition.z;
			weather_[0].transform.localPosition = new Vector3(x, y, z);

			x = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.75f;
			y = weather_[1].transform.localPosition.y;
			z = weather_[1].transform.localPosition.z;
			weather_[1].transform.localPosition = new Vector3(x, y, z);
		}
		else
		{
			weather_[0].gameObject.SetActive(true);

			weather_[0].spriteName = TeamInfoManager.Instance.GetWeatherSpriteName(batter.Weather(0));
			weather_[0].MakePixelPerfect();

			// One icon sits at the middle of a 32-wide background: background x = 100 puts it at
			// 116.
			weatherBG_.width = 32;
			float x = weatherBG_.transform.localPosition.x + weatherBG_.width * 0.5f;
			float y = weather_[0].transform.localPosition.y;
			float z = weather_[0].transform.localPosition.z;
			weather_[0].transform.localPosition = new Vector3(x, y, z);
		}
	}

	private void SetAbility(BatterCard batter)
	{
		// Without basicInfo a default BatterStatus supplies the three values; each label's colour
		// comes from TeamInfoManager and depends on that value.
		BatterStatus status = null;
		if (batter.basicInfo != null)
		{
			status = AbilityUtil.GetBatterStatusForTabGan
			(
				batter.basicInfo.index,
				batter.slotIdx,
				batter.uniqueId,
				false
			);
		}
		else
		{
			status = new BatterStatus();
		}

		speedValueLabel_.text = status.speed.ToString();
		speedValueLabel_.color = TeamInfoManager.Instance.GetAbilTextLabelColor(status.speed);
		throwingValueLabel_.text = status.thro.ToString();
		throwingValueLabel_.color = TeamInfoManager.Instance.GetAbilTextLabelColor(status.thro);
		defenseValueLabel_.text = status.defense.ToString();
		defenseValueLabel_.color = TeamInfoManager.Instance.GetAbilTextLabelColor(status.defense);
	}

	private void SetBasicInfo(BatterCard batter)
	{
		if (batter.basicInfo != null)
		{
			playerNameLabel_.text = batter.basicInfo.name;
			// The lookup key is the current position's name plus "_SHORT", always read from the
			// English strings.
			positionLabel_.text = UnitySingleton<StringManager>.Instance.Get(batter.currentPosition.ToString() + "_SHORT", "English");
			// cardColor is indexed by the grade's integer value.
			positionLabel_.color = TeamInfoManager.Instance.cardColor[(int)batter.Grade];

			gradeSprite_.gameObject.SetActive(true);
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(batter.Grade);

			// Black cards get a 1-pixel dark brown outline on the position label plus the black
			// card back; every other grade has the outline removed.
			if (batter.Grade == Card.eGrade.Black)
			{
				positionLabel_.effectStyle = UILabel.Effect.Outline;
				positionLabel_.effectDistance = new Vector2(1f, 1f);
				positionLabel_.effectColor = new Color(111f / 255f, 78f / 255f, 23f / 255f, 1f);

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
			// Without basicInfo the name comes from the card table, the colour from cardColor[0],
			// and the grade sprite stays hidden from SetEmpty.
			playerNameLabel_.text = TableManager.Instance.GetCardName(batter.uniqueId, (int)batter.index, 0);
			positionLabel_.text = UnitySingleton<StringManager>.Instance.Get(batter.currentPosition.ToString() + "_SHORT", "English");
			positionLabel_.color = TeamInfoManager.Instance.cardColor[0];
			gradeSprite_.spriteName = TeamInfoManager.Instance.GetBatterGradeSpriteName(Card.eGrade.Normal);
			positionLabel_.effectStyle = UILabel.Effect.None;
			blackCardBackSprite_.gameObject.SetActive(false);
		}

		// Resizes both labels to fit their new text.
		playerNameLabel_.MakePixelPerfect();
		positionLabel_.MakePixelPerfect();
	}

	public void OnButtonPotential()
	{
		// The open sub-menu is closed before the tooltip is shown.
		TeamInfoManager.Instance.RosterRoot.CloseTopCommonSubMenu();
		OpenPotentialPopup(false);
	}

	public void OnButtonPotentialVeteran()
	{
		TeamInfoManager.Instance.RosterRoot.CloseTopCommonSubMenu();
		OpenPotentialPopup(true);
	}

	private void OpenPotentialPopup(bool isVeteran)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
		BatterCard batter = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(slotIndex);
		if (batter == null)
			return;

		// The potential index is picked in this order: Prospect uses potential[0], veteran uses
		// potential2, Changeable uses the active index, and potentialType 1 to 3 maps to
		// potential[type - 1] (type 2 gives potential[1]); any other case returns without a
		// tooltip, after the click sound has already played.
		int potenIndex = 0;
		if (batter.Grade == Card.eGrade.Prospect)
		{
			potenIndex = batter.basicInfo.potential[0];
		}
		else if (isVeteran)
		{
			potenIndex = batter.basicInfo.potential2;
		}
		else if (batter.Grade == Card.eGrade.Changeable)
		{
			potenIndex = batter.GetActivePotenIndex();
		}
		else if ((int)batter.potentialType != 0
				 && (int)batter.potentialType < 4)
		{
			potenIndex = batter.basicInfo.potential[(int)(batter.potentialType) - 1];
		}
		else
		{
			return;
		}

		// The veteran tooltip is anchored on row 1 and every other tooltip on row 0.
		if (isVeteran)
		{
			TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(
					potentialObj_[1].transform,
					(int)batter.index,
					potenIndex,
					(MaGuPacketLib.Enum.eCardGrade)batter.basicInfo.lv);
		}
		else
		{
			// When coach training is finished, the tooltip shows the basic, detail and exception
			// text of the potential that coachTrainingPotentialIndex points to, not the chosen
			// potential itself.
			bool isTraining = CoachTrainingUtil.IsTrainingFinishPoten((int)batter.index, batter.coachTraining);
			if (isTraining)
			{
				PotentialInfo pInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(potenIndex);
				PotentialInfo coachTrainingInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(pInfo.coachTrainingPotentialIndex);
				TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowBasicText(
					potentialObj_[0].transform,
					coachTrainingInfo.descBasic,
					coachTrainingInfo.descDetail,
					coachTrainingInfo.descException,
					true);
			}
			else
			{
				TeamInfoManager.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(
					potentialObj_[0].transform,
					(int)batter.index,
					potenIndex,
					(MaGuPacketLib.Enum.eCardGrade)batter.basicInfo.lv);
			}
		}
	}

	private void SetVeteranInfo(BatterCard batter)
	{
		// All markers are cleared first so a card that is not a veteran shows none.
		for (int i = 0 ; i < veteranSprite_.Length ; ++i)
		{
			veteranSprite_[i].gameObject.SetActive(false);
		}
		veteranEffectParent_.SetActive(false);

		if (batter == null)
		{
			return;
		}

		if (batter.basicInfo == null)
		{
			return;
		}

		if (!batter.IsVeteran)
		{
			return;
		}

		// The layer is applied to the whole subtree again only when the parent's own layer
		// differs.
		int layer = LayerMask.NameToLayer("UI_Effect_1");
		if (veteranEffectParent_.layer != layer)
		{
			GameObjectUtil.SetLayerRecursively(veteranEffectParent_, layer);
		}

		veteranEffectParent_.SetActive(true);
		// The effect starts hidden and only the Black branch turns it on; veterans of other grades
		// get an active parent with no marker shown.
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
			// Moves the effect to its fixed spot in the widget and starts its animation state by
			// name.
			veteranBlackEffect.transform.localPosition = new Vector3(11.62f, 47f, 0);
			veteranBlackEffect.GetComponent<Animator>().Play("Lobby_Info_Veteran_Black_EF_BetterDef_A");
		}
	}
}
