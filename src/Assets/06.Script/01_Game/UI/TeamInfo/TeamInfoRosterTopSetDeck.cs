/*
 * Fills the top roster panel with the set deck of the team category chosen in the shared
 * TeamInfoManager singleton: the set deck name, its stat bonuses, a full set icon and color, and a
 * count of cards per grade. Start and UpdateInfo run SetTopSetDeckInfo and then SetCardCount. Both
 * read selectCategryIndex[1], and the stat part also reads selectCategryIndex[2], so the labels
 * change only when UpdateInfo runs again after the selection changes. Set deck rows come from
 * TableManager's setdeckTable, using indices that SetdeckUtil derives from the category.
 * CloseDetailPanel and ClickRightToggleBtn handle clicks that close the detail view or the sub
 * menu.
 */
using UnityEngine;


public class TeamInfoRosterTopSetDeck : UnityBehaviour {
	public UILabel						setDeckName_ = null;

	/// <summary>
	/// Slot i shows one grade, in this order: changeable, special, prospect, rare, legend, elite,
	/// black; any slot past the seventh stays "0".
	/// </summary>
	public UILabel[]					gradeCardCount_ = null;

	public UISprite						fullSetDeckEffectIconSprite_ = null;
	public UILabel						fullSetDeckEffectTextLabel_ = null;
	
	/// <summary>
	/// Kind and value labels are paired by index and filled from slot 0 upward, one slot per
	/// positive stat. There are up to eight such stats, so each array needs as many entries as can
	/// be positive at once, or the write throws IndexOutOfRangeException.
	/// </summary>
	public UILabel[]					detailStatKindLabel_ = null;
	public UILabel[]					detailStatValueLabel_ = null;

	public GameObject					detailSetDeckPanel_ = null;
	public GameObject					detailSetDeckInfo_ = null;

	public GameObject[]					toggleOnOff_ = null;

	/// <summary>
	/// CloseDetailPanel simulates a click on this object, so its own click handler does the
	/// closing.
	/// </summary>
	public GameObject					showDetailButton_ = null;
	public UIToggle						showDetailButtonToggle_ = null;
	

	/// <summary>
	/// Unity calls this once before the first frame, so the panel is filled the first time it is
	/// shown.
	/// </summary>
	public void Start() {
		UpdateInfo();
	}
	
	/// <summary>
	/// Plays the button sound, closes the roster's top sub menu, then closes the player list panel
	/// by passing null as the click source.
	/// </summary>
	public void ClickRightToggleBtn() {
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1.0f);
		UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();

		UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.ClickToggleCloseBtn(null);
	}
	
	
	/// <summary>
	/// Sends the click only while the toggle is on, so calling this on an already closed panel does
	/// not open it again.
	/// </summary>
	public void CloseDetailPanel() {
		if(showDetailButtonToggle_.value == true) {
			showDetailButton_.SendMessage("OnClick");
		}
	}
	
	/// <summary>
	/// The stat part runs first and the card counts second; the two do not depend on each other's
	/// labels.
	/// </summary>
	public void UpdateInfo() {
		SetTopSetDeckInfo();
		SetCardCount();
	}
	
	
	/// <summary>
	/// True hides the detail section and shows the "none" name string. False shows the section and
	/// clears the name so the caller can write the real one.
	/// </summary>
	private void SetSetdeckEmpty(bool value) {
		if(value == true) {
			detailSetDeckInfo_.SetActive(false);
			setDeckName_.text = UnitySingleton<StringManager>.Instance.Get( "SETDECK_NAME_NONE" );
		}
		else {
			detailSetDeckInfo_.SetActive(true);
			setDeckName_.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Starts in the empty state, so any early return still leaves a consistent "no set deck" or
	/// blank display.
	/// </summary>
	private void SetTopSetDeckInfo() {
		SetSetdeckEmpty(true);
		
		// A category index above 2 has no set deck; for example, 3 returns here and the name stays
		// "none".
		if(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] > 2)
			return;
		
		SetSetdeckEmpty(false);
		
		// The alt and staff indices depend only on the category, and the full index combines the
		// category with both of them.
		int altIndex = SetdeckUtil.GetSetdeckIndex( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] );
		int staffIndex = SetdeckUtil.GetStaffSetdeckIndex( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] );
		int fullIndex = SetdeckUtil.GetFullSetdeckIndex( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1], altIndex, staffIndex );
		
		// Any lookup may give null. Each branch below checks only the row it needs before use.
		SetdeckInfoBase altSetdeckInfo = UnitySingleton<TableManager>.Instance.setdeckTable.GetSetdeckInfo(altIndex);
		SetdeckInfoBase staffSetdeckInfo = UnitySingleton<TableManager>.Instance.setdeckTable.GetSetdeckInfo(staffIndex);
		SetdeckInfoBase fullSetdeckInfo = UnitySingleton<TableManager>.Instance.setdeckTable.GetSetdeckInfo(fullIndex);
		
		// Clears every stat label, so stats from an earlier selection do not remain when the new
		// set deck has fewer of them.
		for(int i = 0; i < detailStatKindLabel_.Length; i++) {
			detailStatKindLabel_[i].text = string.Empty;
		}
		for(int i = 0; i < detailStatValueLabel_.Length; i++) {
			detailStatValueLabel_[i].text = string.Empty;
		}
		
		
		// 세트덱 효과 텍스트
		fullSetDeckEffectTextLabel_.text = UnitySingleton<StringManager>.Instance.Get( "TEAMINFO_ROSTER_SET_DECK_BONUS" );
		
		// The icon and color follow a priority: an all-star full set wins, then a custom full set,
		// and otherwise gray. This runs before the null checks below, so the icon is set even when
		// the stats stay blank.
		if(SetdeckUtil.GetFullSetdeckIndexTeamAllStar(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1], altIndex, staffIndex) > 0) {
			fullSetDeckEffectIconSprite_.spriteName = "TopSet_Detail_Icon_FullSetDeck_org";
			fullSetDeckEffectTextLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor( 81 );
		}
		else if(SetdeckUtil.GetFullSetdeckIndexTeamCustom(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1], altIndex, staffIndex) > 0) {
			fullSetDeckEffectIconSprite_.spriteName = "TopSet_Detail_Icon_FullSetDeck_blue";
			fullSetDeckEffectTextLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor( 71 );
		}
		else {
			fullSetDeckEffectIconSprite_.spriteName = "TopSet_Detail_Icon_FullSetDeck_gray";
			fullSetDeckEffectTextLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor( 61 );
		}
		
		// 세트덱 수치
		if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[2] != 2 ) {
			if(altSetdeckInfo == null) {
				// Returning here leaves the detail section visible with an empty name and blank
				// stat labels.
				return;
			}
			setDeckName_.text = altSetdeckInfo.teamName;

			// With a full set row present, a stat is shown when either row has it above zero, and
			// the shown value is the sum. For example, alt power 3 plus full power 2 shows "5",
			// and alt 0 plus full 4 shows "4".
			if(fullSetdeckInfo != null) {
				int statLabelIndex = 0;
				// Stats are always checked in the same fixed order, so a stat's slot depends on
				// how many stats before it were positive.
				if(altSetdeckInfo.power > 0 || fullSetdeckInfo.power > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_POW.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.power + fullSetdeckInfo.power).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.contact > 0 || fullSetdeckInfo.contact > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CON.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.contact + fullSetdeckInfo.contact).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.speed > 0 || fullSetdeckInfo.speed > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_SPD.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.speed + fullSetdeckInfo.speed).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.thro > 0 || fullSetdeckInfo.thro > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_THRO.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.thro + fullSetdeckInfo.thro).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.defense > 0 || fullSetdeckInfo.defense > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_DEF.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.defense + fullSetdeckInfo.defense).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.control > 0 || fullSetdeckInfo.control > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CONT.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.control + fullSetdeckInfo.control).ToString();
					++statLabelIndex;
				}

				if(altSetdeckInfo.fastball > 0 || fullSetdeckInfo.fastball > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.fastball + fullSetdeckInfo.fastball).ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.curvball > 0 || fullSetdeckInfo.curvball > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL.ToString() );
					detailStatValueLabel_[statLabelIndex].text = (altSetdeckInfo.curvball + fullSetdeckInfo.curvball).ToString();
					++statLabelIndex;
				}
			}
			else {
				// Without a full set row, only the alt row's positive stats are shown, in the same
				// order.
				int statLabelIndex = 0;
				if(altSetdeckInfo.power > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_POW.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.power.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.contact > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CON.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.contact.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.speed > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_SPD.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.speed.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.thro > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_THRO.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.thro.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.defense > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_DEF.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.defense.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.control > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CONT.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.control.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.fastball > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.fastball.ToString();
					++statLabelIndex;
				}
				
				if(altSetdeckInfo.curvball > 0) {
					detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL.ToString() );
					detailStatValueLabel_[statLabelIndex].text = altSetdeckInfo.curvball.ToString();
					++statLabelIndex;
				}
			}
		}
		// 스태프 세트덱
		else {
			// Staff path: the name comes from the staff row, but every stat value comes from the
			// full set row alone.
			if(fullSetdeckInfo == null) {
				return;
			}
			setDeckName_.text = staffSetdeckInfo.teamName;

			// Uses the same slot order and positive-only rule as the other paths.
			int statLabelIndex = 0;
			if(fullSetdeckInfo.power > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_POW.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.power.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.contact > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CON.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.contact.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.speed > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_SPD.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.speed.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.thro > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_THRO.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.thro.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.defense > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_DEF.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.defense.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.control > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_CONT.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.control.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.fastball > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.fastball.ToString();
				++statLabelIndex;
			}

			if(fullSetdeckInfo.curvball > 0) {
				detailStatKindLabel_[statLabelIndex].text = UnitySingleton<StringManager>.Instance.Get( ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL.ToString() );
				detailStatValueLabel_[statLabelIndex].text = fullSetdeckInfo.curvball.ToString();
				++statLabelIndex;
			}
		}
	}
	
	/// <summary>
	/// Counts are taken for the same category index that SetTopSetDeckInfo uses.
	/// </summary>
	private void SetCardCount() {
		CardGradeCount cardGradeCount = SetdeckUtil.GetCardCount( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] );
		
		for(int i = 0; i < gradeCardCount_.Length; i++) {
			// The reset to "0" matters only for slots past index 6; the lower slots are
			// overwritten right below.
			gradeCardCount_[i].text = "0";
			
			if(i == 0) gradeCardCount_[0].text = cardGradeCount.changeable.ToString();
			if(i == 1) gradeCardCount_[1].text = cardGradeCount.special.ToString();
			if(i == 2) gradeCardCount_[2].text = cardGradeCount.prospect.ToString();
			if(i == 3) gradeCardCount_[3].text = cardGradeCount.rare.ToString();
			if(i == 4) gradeCardCount_[4].text = cardGradeCount.legend.ToString();
			if(i == 5) gradeCardCount_[5].text = cardGradeCount.elite.ToString();
			if(i == 6) gradeCardCount_[6].text = cardGradeCount.black.ToString();

			// Resizes the label to fit its new text.
			gradeCardCount_[i].MakePixelPerfect();
		}
	}
}
