using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

// 스텝카드 UI 컨트롤러
public class StaffCardDetailInfo : UnityBehaviour 
{

	//현재 팝업창
	public CardDetailInfoPopup cardDetailInfoPopup_;

	//매니저, 코치 카드 LABEL
	public UILabel      positionBtnLabel_;                     // 매니저, 코치 카드일때 전문 분야

	//리더쉽 LABEL
	public UILabel		leaderShipLevelLabel_;				 // 리더쉽 Level

	public GameObject[] leaderShipObj_;                      // 리더쉽 Bg
	public GameObject[] leaderShipActiveObj_;				 // 리더쉽 FrameBg

	public UILabel[]    leaderShipNameLabel_;                 // 리더쉽 명 라벨

	//치얼고용 개인 보너스 라벨
	public UILabel[]    abilitySubjectLabel_;                 // 치얼리더 개인 보너스 항목명
	public UILabel[]    abilityValueLabel_;                   // 치얼리더 개인 보너스 수치


	//COMMON
	private eCardCategory _cardCategory;					//입력된 카테고리
	private StaffCard _staffCard;							//입력된 카드

	private PlayerCardInfo _playerCardInfo;					//_staffCard에 설정된 캐릭터에 대한 테이블 정보


	//리더쉽
	private int _tempCallIndex;                           // 리더쉽에서 입력한 값
	private int _leadershipIndex;                         // 리더쉽의 idx

	//툴팁
	private ToolTipPopup _toolTip;                          // 툴팁

	//--------------------------------------------------
	// Leadership Text or potenSkilSet text Click Event
	//--------------------------------------------------
	public void ClickLeaderShipBtn(GameObject callObj)
	{
		//버튼을 입력한 경우
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
		}

		//초반화
		if (callObj == null)
		{
			_tempCallIndex = 0;
		}
		else
		{
			// The button's GameObject name must be a plain integer slot index (0–2). Any other
			// name makes int.Parse throw a FormatException.
			_tempCallIndex = int.Parse(callObj.name);
		}

		// This reads _playerCardInfo, which only SetLeaderShipInfo fills in. So a manager or coach
		// card must have been set through SetStaffCardDetailInfo before any click.
		_leadershipIndex = 0;

		//호출 리더쉽 Idx
		_leadershipIndex = _playerCardInfo.staff.leadership[_tempCallIndex];

		//Tooltip이  설정되지 않은 경우 현재 팝업창의 Tooltip을 입력한다.
		if (_toolTip == null)
		{
			_toolTip = cardDetailInfoPopup_.ToolTipPopup;
		}

		// The card's lv value is passed to the tooltip as an eCardGrade.
		_toolTip.ShowPotentialText(callObj.transform, _staffCard.basicInfo.index, _leadershipIndex, (eCardGrade)_staffCard.basicInfo.lv);
	}

	//--------------------------------------------------
	// Set
	//--------------------------------------------------

	public void SetStaffCardDetailInfo(StaffCard staff)
	{
		// cardCate
		_cardCategory = cardDetailInfoPopup_.CardCategory;
		_staffCard = staff;

		// Other categories leave every label unchanged.
		switch (_cardCategory)
		{
			case eCardCategory.Category_Staff_Manager:
			case eCardCategory.Category_Staff_Coach:
				{
					SetLeaderShipInfo();
					break;
				}

			case eCardCategory.Category_Staff_Cheer:
				{
					SetCheerLeaderInfo();
					break;
				}
		}
	}

	//치얼리더 개인 보너스
	private void SetCheerLeaderInfo()
	{
		//처포지션 텍스트를 초기화
		positionBtnLabel_.text = string.Empty;

		//치얼 부너스 텍스트를 초기화
		for (int i = 0; i < (int)abilitySubjectLabel_.Length; i++)
		{
			abilitySubjectLabel_[i].text = string.Empty;
			// abilityValueLabel_ must be at least as long as abilitySubjectLabel_.
			abilityValueLabel_[i].text = string.Empty;
		}

		//선수카드가 존재하지 않은 경우 종료
		_playerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(_staffCard.basicInfo.index, 0ul);

		// The labels are already cleared, so a card with no table entry shows an empty panel.
		if (_playerCardInfo == null)
		{
			return;
		}

		//전문분야 텍스트 생성
		positionBtnLabel_.text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)(_staffCard.basicInfo.position)).ToString() + "_LONG2", "English");
		
		//위치 고정
		positionBtnLabel_.MakePixelPerfect();

		//카드가 가진 포지션에 따른 치얼리더 보너스 설정
		switch (_staffCard.basicInfo.position)
		{
			//타자
			case (int)eCardPosition.Position_31_Batter:
			case (int)eCardPosition.Position_32_Designated_Batter:
			case (int)eCardPosition.Position_35_Staff:
				{
					// One counter is shared by every call below, so the order of these calls is
					// the order of the rows on screen.
					int tempPropetyCount = 0;

					//파워
					SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_POW, _playerCardInfo.cheer.batterBonus.power);

					//컨택트
					SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_CON, _playerCardInfo.cheer.batterBonus.contact);

					//스피드
					if( _playerCardInfo.cheer.speed == 1 )
					{
						//주루와 수비 중 하나에 해당한다면 주루적용
						SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_BaseRunnung_SPD, _playerCardInfo.cheer.batterBonus.speed);
					}
					else if(_playerCardInfo.cheer.speed == 2 )
					{
						// Speed code 1 shows base running, 2 shows fielding and 3 shows both. Any
						// other value adds no speed row.
						SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_Fielding_SPD, _playerCardInfo.cheer.batterBonus.speed);
					}
					else if( _playerCardInfo.cheer.speed == 3  )
					{
						//주루.수비의 경우 모두 해당
						SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_BaseRunnung_SPD, _playerCardInfo.cheer.batterBonus.speed);
						// Code 3 uses two label slots for the same value.
						SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_Fielding_SPD, _playerCardInfo.cheer.batterBonus.speed);
					}
					
					//던지기
					SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_THRO, _playerCardInfo.cheer.batterBonus.thro);

					//수비력
					SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_DEF, _playerCardInfo.cheer.batterBonus.defense);
					break;
				}

			    //투수
			case (int)eCardPosition.Position_28_Starting_Pitcher:
			case (int)eCardPosition.Position_29_Relief_Pitcher:
			case (int)eCardPosition.Position_33_Sub_Pitcher:
				{
					int tempPropetyCount = 0;

					//스태미너
					SetCheerAbilText(ref tempPropetyCount,  ePlayerAbility.PlayerAbil_STA, _playerCardInfo.cheer.pitcherBonus.stamina);

					//제구력
					SetCheerAbilText(ref tempPropetyCount, ePlayerAbility.PlayerAbil_CONT, _playerCardInfo.cheer.pitcherBonus.cont);

					//구종
					for (int i = 0; i < _playerCardInfo.cheer.pitcherBonus.stuff.Length; i++)
					{
						// The table's stuff index is cast directly to ePlayerAbility, so it must
						// hold ability enum values.
						SetCheerAbilText(ref tempPropetyCount,  (ePlayerAbility)_playerCardInfo.cheer.pitcherBonus.stuff[i].index, _playerCardInfo.cheer.pitcherBonus.stuff[i].status);
					}

					break;
				}

		}
	}

	//인덱스와 수치를 입력할 경우 치얼리더 개인 보너스의 내용을 정리함
	private void SetCheerAbilText(ref int index, ePlayerAbility cheerAbil, int value)
	{
		//index가 MAX인 경우 더이상 작동 할 필요가 없음
		if (index >= abilitySubjectLabel_.Length)
		{
			return;
		}

		//cheerAbil이 없는 경우 || value가 0인 경우 함수 사용 종료
		if (cheerAbil == ePlayerAbility.PlayerAbil_NONE || value == 0)
		{
			// NONE abilities and zero bonuses take no label slot.
			return;
		}

		//정보 적용
		abilitySubjectLabel_[index].text = AbilityUtil.GetAbilityString(cheerAbil);
		abilityValueLabel_[index].text   = value.ToString();

		abilitySubjectLabel_[index].MakePixelPerfect();
		abilityValueLabel_[index].MakePixelPerfect();

		//수치가 2 이상인 경우 능력치 90 기준 색상을 적용한다.
		if( value >= 2 ) 
		{
			// Bonuses of 2 or more use the colour for ability 90, for example 3 → colour(90). A
			// bonus of 1 uses colour(0).
			abilityValueLabel_[index].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(90);
		}
		else
		{
			abilityValueLabel_[index].color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(0);
		}

		// The slot advances only when a label was actually filled. Skipped abilities leave no
		// gaps, and rows are packed from the first label.
		index++;
	}

	// 리더쉽 정보
	private void SetLeaderShipInfo()
	{
		//리더쉽 효과 초기화
		for (int i = 0; i < (int)leaderShipObj_.Length; i++)
		{
			// leaderShipActiveObj_, leaderShipNameLabel_ and the table's leadership array must
			// each be at least as long as leaderShipObj_.
			leaderShipActiveObj_[i].SetActive(false);
			leaderShipObj_[i].SetActive(false);
		}

		//현재 리더쉽 레벨 텍스트 생성 
		leaderShipLevelLabel_.text = (_staffCard as CoachCard).enchant.level.ToString();
		leaderShipLevelLabel_.MakePixelPerfect();

		//선수 카드이 존재하지 않은 경우 종료
		_playerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(_staffCard.basicInfo.index, 0ul);

		// The level label is already set, but every leadership slot stays hidden.
		if (_playerCardInfo == null)
		{
			return;
		}

		//카드인덱스에 저장된 리더쉽 수치 반영
		for (int i = 0; i < (int)leaderShipObj_.Length; i++)
		{
			//카드인덱스에 저장된 리더쉽 수치가 존재하지 않는 경우 해당 리더쉽 비활성화
			if (_playerCardInfo.staff.leadership[i] != 0)
			{
				leaderShipObj_[i].SetActive(true);

				//리더쉽 테이블 정보를 획득
				LeadershipInfo leaderShipInfo = null;

				leaderShipInfo = UnitySingleton<TableManager>.Instance.GetLeadershipInfo(_playerCardInfo.staff.leadership[i]);

				if (leaderShipInfo == null)
				{
					continue;
				}
				
				//리더쉽 추가
				leaderShipNameLabel_[i].text = leaderShipInfo.name;
					
				//텍스트 중심 조절
				leaderShipNameLabel_[i].MakePixelPerfect();

				//MainLeadership
				if (i == 0)
				{
					// Slot 0 is the main leadership and is highlighted whenever it is present.
					// Slots 1 and 2 are highlighted only when their CoachCard flag is set.
					leaderShipActiveObj_[i].SetActive(true);
				}

				//Sub_Leadership - type1
				if (i == 1 && (_staffCard as CoachCard).leadershipType1  == true )
				{
					leaderShipActiveObj_[i].SetActive(true);
				}

				//Sub_Leadership - type2
				if (i == 2 && (_staffCard as CoachCard).leadershipType2 == true )
				{
					leaderShipActiveObj_[i].SetActive(true);
				}
														
			}
			//리더쉽 수치가 비어잇는 경우 비활성화
			else
			{
				leaderShipObj_[i].SetActive(false);
			}
		}
	}
}
