/// <summary>
/// Fills one roster scroll-view row for a staff slot. RefreshScrollViewStaff maps the scroll index
/// to a slot index through TeamInfoManager, fetches the StaffCard from CardManager, then runs the
/// private setters in a fixed order. The _isEmpty flag it sets is shared state: SetEmpty swaps to
/// the empty layout, and SetBasicInfo, SetLeadershipInfo and SetCheerLeaderInfo return early while
/// it is true. Cheer cards get bonus ability labels, while other staff get up to three leadership
/// badges whose buttons open a tooltip through OpenLeadershipPopup, which looks the card up again
/// from the stored slotIndex.
/// </summary>
public class TeamInfoPlayerListStaffViewParent : UnityBehaviour
{
	/// <summary>
	/// One child per DEPTH_3 team-info category; ShowCurrentInfo keeps only the selected one
	/// active.
	/// </summary>
	public UnityEngine.Transform[] infoParent_;
	/// <summary>
	/// Index 0 is the non-cheer layout and index 1 the cheer layout, so at least two entries are
	/// required.
	/// </summary>
	public UnityEngine.Transform[] kindParent_;

	public UILabel slotNumberLabel_;			// 슬롯 번호
	public UISprite gradeSprite_;			// 카드 등급
	public UILabel positionLabel_;			// 포지션
	public UILabel playerNameLabel_;		// 플레이어 이름	
	public UILabel playerLevelLabel_;		// 코치 레벨

	public UnityEngine.GameObject emptySlotParent_;			// 카드가 없을 때 부모 GameObject
	public UnityEngine.GameObject info_ViewCommonParent_;	// 카드가 있을 때 부모 GameObject
	
	/// <summary>
	/// Indexed 0 to 2, matching the card's leadership array and the three leadership buttons, so it
	/// needs at least three entries, as does leaderShipLabel_.
	/// </summary>
	public UnityEngine.GameObject[] leaderShipObject_;		// 리더쉽 활성/비활성화
	public UILabel[] leaderShipLabel_;						// 리더쉽 텍스트 배열

	/// <summary>
	/// Filled in parallel by SetCheerAbilText, so cheerAbilName_ needs at least as many entries as
	/// this array.
	/// </summary>
	public UILabel[] cheerAbilValue_;					// 코치능력치 텍스트 배열
	public UILabel[] cheerAbilName_;					// 코치능력치의 이름 배열

	/// <summary>
	/// Stays -1 until RefreshScrollViewStaff runs; OpenLeadershipPopup reads it to find the card
	/// again.
	/// </summary>
	public int	   slotIndex = -1;

	/// <summary>
	/// Set by RefreshScrollViewStaff when the slot has no card; the setters check it before
	/// touching card data.
	/// </summary>
	bool			_isEmpty = false;
	

	void SetEmpty(bool isEmpty)
	{		

		if (isEmpty)
		{
			emptySlotParent_.SetActive(true);
			info_ViewCommonParent_.SetActive(false);

			// Every info child is hidden here; in the non-empty branch ShowCurrentInfo re-enables
			// only the selected one.
			for( int i = 0; i < infoParent_.Length; i++ )
			{
				infoParent_[i].gameObject.SetActive( false );
			}
		}
		else
		{
			emptySlotParent_.SetActive(false);
			info_ViewCommonParent_.SetActive(true);

			ShowCurrentInfo();
		}

	}


	// 응원단 능력치에 대한 설정
	void SetCheerLeaderInfo(StaffCard staff)
	{
		if (_isEmpty)
			return;

		// 모든 능력치 & 이름을 관리하는 레이블을 비활성화 시킨다.
		for (int i = 0; i < cheerAbilValue_.Length; i++)
		{
			cheerAbilValue_[i].gameObject.SetActive(false);
			cheerAbilName_[i].gameObject.SetActive(false);
		}
		
		if (staff.basicInfo == null)
			return;

		if (TableManager.IsCheerCard(staff.basicInfo.index) == false)
			return;

		PlayerCardInfo playerInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(staff.basicInfo.index);
		if (playerInfo == null)
			return;

		// 값이 들어간 보너스 능력치만 출력해준다.

		int index = 0;
		switch (playerInfo.basic.position)
		{
		case 19:
		case 20:
		case 23:
			{
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_POW, playerInfo.cheer.batterBonus.power);
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_CON, playerInfo.cheer.batterBonus.contact);

				// The speed flag picks which speed labels use batterBonus.speed: 1 base running, 2
				// fielding, 3 both with the same value.
				if (playerInfo.cheer.speed == 1)
					SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_BaseRunnung_SPD, playerInfo.cheer.batterBonus.speed);
				else if (playerInfo.cheer.speed == 2)
					SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_Fielding_SPD, playerInfo.cheer.batterBonus.speed);
				else if (playerInfo.cheer.speed == 3)
				{
					SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_BaseRunnung_SPD, playerInfo.cheer.batterBonus.speed);
					SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_Fielding_SPD, playerInfo.cheer.batterBonus.speed);
				}
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_THRO, playerInfo.cheer.batterBonus.thro);
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_DEF, playerInfo.cheer.batterBonus.defense);
			}
			break;
		case 21:
		case 22:
		case 24:
			{
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_STA, playerInfo.cheer.pitcherBonus.stamina);
				SetCheerAbilText(ref index, ePlayerAbility.PlayerAbil_CONT, playerInfo.cheer.pitcherBonus.cont);

				for (int i = 0; i < playerInfo.cheer.pitcherBonus.stuff.Length; i++)
				{					
					// Each stuff entry's index is cast straight to ePlayerAbility; entries with
					// index 0 or status 0 are skipped by SetCheerAbilText.
					SetCheerAbilText(ref index, (ePlayerAbility)playerInfo.cheer.pitcherBonus.stuff[i].index, playerInfo.cheer.pitcherBonus.stuff[i].status);
				}				
			}
			break;
		}
		 
	}

	void SetCheerAbilText(ref int index, ePlayerAbility cheerAbil, int value)
	{
		// Once every label is used, further abilities are dropped without error.
		if (index >= cheerAbilValue_.Length)
			return;

		if ( cheerAbil == 0 )
			return;

		if (value == 0)
			return;

		// 텍스트를 활성화 시키고 해당 텍스트 이름/값을 설정한다.
		cheerAbilName_[index].gameObject.SetActive(true);
		cheerAbilName_[index].text = AbilityUtil.GetAbilityString(cheerAbil);
		cheerAbilValue_[index].gameObject.SetActive(true);
		cheerAbilValue_[index].text = value.ToString();
		cheerAbilValue_[index].MakePixelPerfect();

		// Any value of 2 or more gets GetAbilTextLabelColor(90), and anything lower gets
		// GetAbilTextLabelColor(0). Example: 3 uses the 90 colour and 1 uses the 0 colour.
		if (value >= 2)
			cheerAbilValue_[index].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(90);
		else
			cheerAbilValue_[index].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(0);

		// 이름 인덱스를 증가시킨다.
		index++;	
	}

	// 리더쉽의 활성화 & 비활성화를 설정하는 함수
	void SetLeadershipInfo(StaffCard staff)
	{
		if (_isEmpty)
			return;

		// 리더쉽을 모두 비활성화 한다.
		for (int i = 0; i < leaderShipObject_.Length; i++)
		{
			leaderShipObject_[i].SetActive(false);
		}

		if (staff.basicInfo == null)
			return;

		// 현재 선택된 카드가 응원단일 경우 리턴
		if (TableManager.IsCheerCard(staff.basicInfo.index) == true)
			return;

		// 카드 정보를 가져와서 리더쉽이 있는지 검사한다.
		PlayerCardInfo playerInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(staff.basicInfo.index);
		if (playerInfo == null)
			return;

		// 첫 번째 리더쉽 정보가 있는지 검사 후 리더쉽에 대한 값을 셋팅한다.
		LeadershipInfo leadershipInfo0 = UnitySingleton<TableManager>.Instance.GetLeadershipInfo(playerInfo.staff.leadership[0]);
		if (leadershipInfo0 != null)
		{
			leaderShipObject_[0].SetActive(true);
			leaderShipLabel_[0].text = leadershipInfo0.name;
		}

		// 두 번째 리더쉽 정보가 있는지 검사 후 리더쉽에 대한 값을 셋팅한다.
		LeadershipInfo leadershipInfo1 = UnitySingleton<TableManager>.Instance.GetLeadershipInfo(playerInfo.staff.leadership[1]);
		if (leadershipInfo1 != null && ((CoachCard)staff).leadershipType1)
		{
			leaderShipObject_[1].SetActive(true);
			leaderShipLabel_[1].text = leadershipInfo1.name;
		}

		// 세 번째 리더쉽 정보가 있는지 검사 후 리더쉽에 대한 값을 셋팅한다.
		LeadershipInfo leadershipInfo2 = UnitySingleton<TableManager>.Instance.GetLeadershipInfo(playerInfo.staff.leadership[2]);
		if (leadershipInfo2 != null && ((CoachCard)staff).leadershipType2)
		{
			leaderShipObject_[2].SetActive(true);
			leaderShipLabel_[2].text = leadershipInfo2.name;
		}
	}


	void SwitchStaffKindParent( StaffCard staff )
	{
		// Uses staff.index, while the leadership and cheer setters look cards up by
		// basicInfo.index.
		if( TableManager.IsCheerCard( ( int )staff.index ) == false )
		{
			kindParent_[0].gameObject.SetActive( true );
			kindParent_[1].gameObject.SetActive( false );
		}
		else
		{
			kindParent_[0].gameObject.SetActive( false );
			kindParent_[1].gameObject.SetActive( true );
		}
	}

	void ShowCurrentInfo()
	{		
		for( int i = 0; i < infoParent_.Length; i++ )
		{
			// The DEPTH_3 selection index is compared directly with the child position, so
			// infoParent_ order must follow the category order.
			if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory] == i )
			{
				infoParent_[i].gameObject.SetActive( true );				
			}
			else
			{
				infoParent_[i].gameObject.SetActive( false );				
			}
		}
	}

	
	void SetBasicInfo( StaffCard staff )
	{
		if (_isEmpty)
			return;

		//레벨정보
		if (TableManager.IsCheerCard((int)staff.index) == true)
			playerLevelLabel_.gameObject.SetActive(false);
		else
		{
			playerLevelLabel_.gameObject.SetActive(true);
			playerLevelLabel_.text = ( (CoachCard)staff ).enchant.level.ToString();
		}

		// 이름 정보
		if (staff.basicInfo != null)
		{
			playerNameLabel_.text = staff.basicInfo.name;

			// 카드 등급이 프로모션 카드일 경우
			if (staff.basicInfo != null && staff.basicInfo.lv == 10)
			{
				// Level 10 forces the rare sprite and rare colour whatever staff.Grade says.
				gradeSprite_.spriteName = "Table_List_Grade_Rare";
				positionLabel_.color = (UnityEngine.Color)UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE];
			}
			else
			{
				gradeSprite_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetBatterGradeSpriteName(staff.Grade);
				positionLabel_.color = (UnityEngine.Color)UnitySingleton<TeamInfoManager>.Instance.cardColor[(int)staff.Grade];
			}
			// The string key is the eCardPosition enum name plus "_SHORT", read from the "English"
			// table.
			positionLabel_.text = UnitySingleton<StringManager>.Instance.Get( ( ( MaGuPacketLib.Enum.eCardPosition )staff.basicInfo.position ).ToString() + "_SHORT", "English" );
		}
		else
		{
			// Without basicInfo the row shows the unknown-card name, the Normal grade sprite and
			// an empty position.
			playerNameLabel_.text = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
			gradeSprite_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetBatterGradeSpriteName(Card.eGrade.Normal);
			positionLabel_.text = string.Empty;
		}
		

		gradeSprite_.MakePixelPerfect();
		playerLevelLabel_.MakePixelPerfect();
	}


	void SetPlayerListNumber()
	{
		// 응원단 일 경우에만 슬롯 번호를 표시해준다.
		if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] >= (int)TeamInfoManager.eRosterCategory1.RESERVE)
		{
			slotNumberLabel_.gameObject.SetActive(false);
			return;
		}

		string text = UnitySingleton<TeamInfoManager>.Instance.GetSlotNumberTextFromSlotIndex(slotIndex);

		slotNumberLabel_.gameObject.SetActive(true);
		slotNumberLabel_.text = text;
		// ShrinkContent scales long slot text down to fit the label.
		slotNumberLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
	}


	// 스크롤 뷰를 초기화 시키는 함수 
	public int RefreshScrollViewStaff(int index)
	{
		// Reset first because this component may be refreshed again for another slot.
		_isEmpty = false;
		slotIndex = UnitySingleton<TeamInfoManager>.Instance.GetSlotIndexFromScrollViewIndex((TeamInfoManager.eRosterCategory1)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1],TeamInfoManager.eRosterCategory2.STAFF,index);
		StaffCard currentStaffCard = UnitySingleton<CardManager>.Instance.GetStaffCardFromSlotIndex(slotIndex);

		if (currentStaffCard == null)
		{
			_isEmpty = true;			
		}
		// 선수 슬롯 번호 활성화 / 비활성화 및 값 셋팅
		SetPlayerListNumber();

		// 활성화 / 비활성화
		SetEmpty(_isEmpty);
		
		// 기존의 사용자가 존재하지 않으면 리턴
		if (_isEmpty)
			return -1;		

		// 지원단이 활성화 / 비활성화 결정
		SwitchStaffKindParent(currentStaffCard);
		// 기본 정보 활성화
		SetBasicInfo(currentStaffCard);

		// 응원단이 아닐때만 리더쉽을 활성화 시킨다.
		if( TableManager.IsCheerCard( ( int )currentStaffCard.index ) == false )
		{
			SetLeadershipInfo(currentStaffCard);
		}
		// 응원단의 능력치를 셋팅한다.
		else
		{
			SetCheerLeaderInfo(currentStaffCard);
		}

		return currentStaffCard.slotIdx;
	}

	public void OnButtonLeadership1()
	{
		OpenLeadershipPopup(0);
	}

	public void OnButtonLeadership2()
	{
		OpenLeadershipPopup(1);
	}

	public void OnButtonLeadership3()
	{
		OpenLeadershipPopup(2);
	}

	void OpenLeadershipPopup(int arrayIndex)
	{
		// 버튼 클릭 사운드 플레이
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		// The card is fetched again by slotIndex, so a click reflects the slot's current card
		// rather than the one shown at refresh time.
		StaffCard staff = UnitySingleton<CardManager>.Instance.GetStaffCardFromSlotIndex(slotIndex);
		if (staff == null)
			return;

		PlayerCardInfo playerInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)staff.index);
		if (playerInfo == null)
			return;

		// Keeps arrayIndex inside the three leadership entries and leaderShipObject_.
		if (arrayIndex > 2 || arrayIndex < 0)
			return;

		int leaderShipIndex = playerInfo.staff.leadership[arrayIndex];
	
		// 리더쉽 툴팁을 표시한다.
		UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ShowPotentialText(leaderShipObject_[arrayIndex].transform, (int)staff.index, leaderShipIndex, (MaGuPacketLib.Enum.eCardGrade)staff.basicInfo.lv);
	}
}
