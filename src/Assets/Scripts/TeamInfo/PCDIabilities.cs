/*
 * Fills a player card's detail panel with its position tabs, ability rows and their bonus values,
 * enchant level gauges, potential and growth state, recruit or MVP text, and coach training info.
 * SetAbilitiesInfo is the entry point: it stores the card and the popup's category, resets the
 * dual-position flags, then fills the tabs, ability rows and bottom message before branching by
 * category, and ends with the training panel. ClickPositionBtn redraws the ability rows for the
 * chosen tab by setting _showDualPosStatus, which the ability routines read. SetAbilitiesInfo must
 * run before any tab or coach-training click, since those read _playerCard. The tooltip is taken
 * from the popup in Start and closed in OnDisable.
 */
using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

public class PCDIabilities : UnityBehaviour
{
	const int _maxBatterStatCount = 5;
	/// <summary>
	/// Bounds every loop over the potential slots, so basicInfo.potential and the potential button,
	/// label and sprite arrays must each hold at least three entries.
	/// </summary>
	const int _maxPotentialCount = 3;
	const int _maxLevelUpCount = 7;

	public CardDetailInfoPopup cardDetailInfoPopup_;

	/// <summary>
	/// Overlay shown when the second-position tab is selected while dual position is not enabled on
	/// the card.
	/// </summary>
	public UnityEngine.GameObject dualPosDisable_;

	//포지션
	public UnityEngine.GameObject[] positionBtnObj_;
	public UISprite[] positionBtnBG_;
	public UILabel[] positionBtnLabel_;

	//능력치
	public UILabel[] abilitySubjectLabel_;
	public UILabel[] abilityValueLabel_;
	public UILabel[] abilityPlusLabel_;
	/// <summary>
	/// One icon per ability row, shown beside the subject label of highlighted abilities and hidden
	/// for the rest.
	/// </summary>
	public UISprite[] coachBuffSpr_;

	string _tempAbilitySubjectText = string.Empty;
	string _tempAbilityValueText = string.Empty;
	string _tempAbilityPlusText = string.Empty;
	
	/// <summary>
	/// Gray marks the second-position tab label when dual position is not enabled; white resets
	/// both tab labels at the start of each fill.
	/// </summary>
	Color32 _colorGray = new Color32(109, 115, 120, 255);
	Color32 _colorWhite = new Color32(255, 255, 255, 255);
	/// <summary>
	/// Plus-label colors: the enable color is used when the summed bonus is above zero, the disable
	/// color when it is zero or negative.
	/// </summary>
	Color32 PLUS_ABIL_ENABLE_COLOR = new Color32(170, 169, 169, 255);
	Color32 PLUS_ABIL_DISABLE_COLOR = new Color32(140, 140, 140, 255);

	//레벨업
	public UILabel levelValue_;
	public UILabel levelGaugeSubject0_;
	public UILabel levelGaugeSubject1_;
	public UILabel levelGaugeLabel0_;
	public UILabel levelGaugeLabel1_;
	
	/// <summary>
	/// Seven pip objects per enchant ability; SetLevelUpInfo indexes 0..6 in both arrays.
	/// </summary>
	public UnityEngine.GameObject[] levelGauge0_;
	public UnityEngine.GameObject[] levelGauge1_;
	
	//잠재능력 - Basic
	//잠재능력에 관한 데이터는 game - table - PotentialInfo.xls
	public UnityEngine.GameObject[] potenBasicBtnObj_;
	public UISprite[] potenBasicActiveSpr_;
	public UILabel[] potenBasicBtnLabel_;
	public UISlider potentialExpGauge_;
	public UILabel potentialExpLabel_;
	public UILabel[] recruitDescription_;
	
	//잠재능력 - Prospect
	//잠재능력은 마찬가지, 성장은 Table- Growth.xls 참조
	public UILabel growthValue_;
	public UISlider growthExpGauge_;
	public UILabel growthExpLabel_;
	public UnityEngine.GameObject[] potenGrowthBtnObj_;
	public UnityEngine.GameObject[] potenGrowthActive_;
	public UILabel[] potenGrowthBtnLabel_;
	public UILabel growthDescription_;
	
	//능력치 클릭
	public UnityEngine.GameObject prospectLevelStarParent_;
	public UISprite[] prospectLevelStarSprite_;
	
	// 선수 훈련 관련
	public UnityEngine.GameObject basicTrainingInfo_;
	public UILabel basicTrainingDescription_;
	public UnityEngine.GameObject coachTrainingInfo_;
	public UnityEngine.GameObject coachTrainingOn_;
	public UnityEngine.GameObject coachTrainingOff_;
	public UILabel coachTrainingOffLabel_;
	public UILabel coachTrainingName_;
	public UIButton coachAbilityButton_;
	public UILabel coachAbilityName_;

	public ToolTipPopup _toolTip;

	MaGuClientEnums.eCardCategory _cardCategory;
	PlayerCard _playerCard;
	/// <summary>
	/// _hasDualPosition and _isActiveDualPos are set in SetPositionTabBtnInfo; _showDualPosStatus
	/// is true while the second-position tab is shown, and then the ability routines add
	/// dual-position bonuses and read position2 for pitcher stamina.
	/// </summary>
	bool _hasDualPosition = false;
	bool _isActiveDualPos = false;
	bool _isSubBat = false;
	bool _showDualPosStatus = false;
	PitcherStatus _pitcherStatus;
	StuffInfo _stuffInfo;

	/// <summary>
	/// Index of the selected position tab, parsed from the clicked button's name; tab 1 holds the
	/// card's main position and tab 0 its second position.
	/// </summary>
	int _tempCallIndex;
	int _potenIndex;

	/// <summary>
	/// Closes any open tooltip so it does not stay on screen after this panel is hidden.
	/// </summary>
	public void OnDisable()
	{
		CloseTooltip ();
	}

	public void Awake()
	{

	}

	/// <summary>
	/// Falls back to the popup's tooltip when none is assigned, then registers OnClickCoachTraining
	/// on the coach ability button.
	/// </summary>
	public void Start()
	{
		if (_toolTip == null){
			_toolTip = cardDetailInfoPopup_.ToolTipPopup;
		}

		NGUIUtil.SetEventOnClick (this, "OnClickCoachTraining", coachAbilityButton_);
	}

	/// <summary>
	/// A null callObj selects tab 1 without playing the click sound. A non-null button must have a
	/// name that parses as an integer, since int.Parse throws otherwise. When the card has no dual
	/// position the method returns after hiding the overlay, leaving the tab sprites as they are.
	/// </summary>
	public void ClickPositionBtn(UnityEngine.GameObject callObj)
	{
		if (callObj != null) {
			UnitySingleton<AudioManager>.Instance.PlayFX (AudioManager.FXType.BUTTON, "guisound01", 1);
		}
		dualPosDisable_.SetActive (false);
		
		if (_hasDualPosition == false) {
			return;
		}
		
		//포지션 이미지 설정.
		if (callObj == null) {
			// Null maps to tab 1, so the tooltip branch below, which reads callObj.transform, is
			// only reached from a real button.
			_tempCallIndex = 1;
		} else {
			_tempCallIndex = int.Parse (callObj.name);
		}
		
		// Tab 1 shows plain stats; any other tab turns on dual-position bonuses and, if dual
		// position is not enabled, the disabled overlay as well.
		if (_tempCallIndex == 1) {
			_showDualPosStatus = false;
			SetAbilityInfo ();
		} else {
			_showDualPosStatus = true;
			if (_isActiveDualPos == false) {
				//능력이 없음을 표시하는 비활성 화면 켬
				dualPosDisable_.SetActive (true);
			}
			
			//능력치 설정
			SetAbilityInfo ();

			if (_toolTip != null) {
				// The tooltip shows the perfect-training bonus computed as if the dual position is
				// shown, using the card's training result.
				int abil = DualPositionUtil.GetAbilityByPerfectTraining(true, DualPositionUtil.GetTrainingResult(_playerCard));
				_toolTip.ShowDualPositionText(callObj.transform, _playerCard.basicInfo.index, abil);
			}
		}
		
		// Each tab background gets the selected sprite only when its index equals the chosen tab,
		// then is resized to match the new sprite.
		for (int i = 0; i < positionBtnBG_.Length; ++i) {
			if (i == _tempCallIndex){
				positionBtnBG_[i].spriteName = "Team_detail_btn_tab";
			} else { 
				positionBtnBG_[i].spriteName = "Team_detail_btn_tab_un";
			}
			
			positionBtnBG_[i].MakePixelPerfect();
		}
	}

	/// <summary>
	/// The flags are reset before the tab setup because SetPositionTabBtnInfo recomputes them and
	/// may select the second tab itself.
	/// </summary>
	public void SetAbilitiesInfo(PlayerCard player)
	{
		// The category comes from the popup, not from the card, and drives every switch below.
		_cardCategory = cardDetailInfoPopup_.CardCategory;
		_playerCard = player;
		_showDualPosStatus = false;
		_hasDualPosition = false;
		_isActiveDualPos = false;
		_isSubBat = false;
		dualPosDisable_.SetActive (false);

		//포지션,능력치,잠재능력,[레벨][성장]
		SetPositionTabBtnInfo();
		// This runs after the tab setup, so it uses whatever _showDualPosStatus the setup left;
		// that is true when the second position matches the card's current slot, and the rows then
		// keep their dual-position values.
		SetAbilityInfo();
		SetBottomMessage();
		
		//레벨
		//잠재능력
		//성장 
		switch (_cardCategory)
		{
		// Regular pitchers and batters get the enchant level block and the potential gauge and
		// slots.
		case eCardCategory.Category_Pitcher:
		case eCardCategory.Category_Batter:
			{
				//레벨
				SetLevelUpInfo();
				
				//잠재능력
				SetPotentialExpGauge();
				SetPotentialInfoBasic();
			}
			break;
		// Resident categories get no level, potential or growth section here.
		case eCardCategory.Category_Residente_Batter: 
			break;
		case eCardCategory.Category_Residente_Pitcher:
			break;
		// Prospect cards show perfect-count stars, the growth gauge and the prospect potential
		// slots instead.
		case eCardCategory.Category_Pitcher_Prospect:
		case eCardCategory.Category_Batter_Prospect:
			{
				//레벨
				SetProspectLevelStart();
				SetGrowthInfo();

				//잠재능력
				SetPotentialInfoProspect();
			}
			break;
		}

		// The training panel is filled for every category after the category-specific sections.
		UpdateManagerTrainingInfo(player);
	}

	void UpdateManagerTrainingInfo(PlayerCard playerCard)
	{
		// 두개 다 꺼진 상태...
		basicTrainingInfo_.SetActive(false);
		coachTrainingInfo_.SetActive(false);

		// Both panels start hidden, and the card grade picks which one is shown; a grade not
		// listed here leaves both hidden.
		switch (playerCard.Grade)
		{
		case Card.eGrade.Normal:
		case Card.eGrade.Special: 
		case Card.eGrade.Changeable:
		case Card.eGrade.Prospect:
			// 잠재능력 특훈
			basicTrainingInfo_.SetActive(true);
			UpdateBasicTraningInfo(playerCard);
			break;
		case Card.eGrade.Rare:
		case Card.eGrade.Legend:
		case Card.eGrade.Elite:
		case Card.eGrade.Black:
			// 코치 특훈
			coachTrainingInfo_.SetActive(true);
			UpdateCoachTrainingInfo(playerCard);
			break;
		}
	}

	void UpdateBasicTraningInfo(PlayerCard playerCard)
	{
		string desc = string.Empty;
		// Normal grade shows an empty description; Special, Changeable and Prospect grades show
		// the potential training text.
		switch (playerCard.Grade)
		{
		case Card.eGrade.Normal:
			desc = string.Empty;
			break;
		case Card.eGrade.Special: 
		case Card.eGrade.Changeable:
		case Card.eGrade.Prospect:
			desc = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_DESC");
			break;
		}

		basicTrainingDescription_.text = desc;
		basicTrainingDescription_.MakePixelPerfect();
	}

	void UpdateCoachTrainingInfo(PlayerCard playerCard)
	{
		CoachTraining coachTraining = playerCard.coachTraining;
		// The manager entry is looked up through the ability entry's managerIndex, so it is null
		// whenever the ability entry is null.
		CoachTrainingAbilInfo abilInfo = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)coachTraining.TrainingIndex);
		CoachTrainingInfo managerInfo = abilInfo != null ? CoachTrainingUtil.GetCoachTrainingInfo(abilInfo.managerIndex) : null;

		coachTrainingOff_.SetActive(false);
		coachTrainingOn_.SetActive(false);

		// Without both table entries the off panel is shown, with an in-progress message if the
		// card is currently training and a none message otherwise.
		if (abilInfo == null || managerInfo == null)
		{
			coachTrainingOff_.SetActive(true);
			string noneStr = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_MAN_TRAIN_NONE");
			if (playerCard.coachTraining.IsTrainingNow)
			{
				noneStr = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_MAN_TRAIN_ING");
			}
			coachTrainingOffLabel_.text = noneStr;
			coachTrainingOffLabel_.MakePixelPerfect();
			return;
		}

		if (managerInfo == null)
			return;

		// With both entries found, the on panel shows the coach name from the manager index and
		// the ability name from the ability entry.
		coachTrainingOn_.SetActive(true);
		coachTrainingName_.text = CoachTrainingUtil.GetCoachTrainingName(managerInfo.index);
		coachAbilityName_.text = abilInfo.name;
		coachTrainingName_.MakePixelPerfect();
		coachAbilityName_.MakePixelPerfect();

		// 포텐 능력중에 과외 받는게 있는가?
		bool isTrainingPoten = CoachTrainingUtil.IsTrainingPoten(abilInfo.index, (int)playerCard.index);

		for (int index = 0; index < _maxPotentialCount; ++index)
		{
			if (playerCard.basicInfo.potential[index] == 0)
				continue;

			PotentialInfo potenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(playerCard.basicInfo.potential[index]);
			if (potenInfo == null)
				continue;

			if ((int)playerCard.potentialType != 0 && index == (int)playerCard.potentialType - 1) 
			{
				// 과외받는 포텐 활성화 여부-
				int potenAbilIndex = playerCard.basicInfo.potential[index];
				int potenAtive = potenInfo.coachTrainingPotentialIndex;
				PotentialInfo outPotenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(potenAtive);
			}
		}
	}
	
	//포지션
	void SetPositionTabBtnInfo()
	{
		// With a single position, only tab 0 is shown, labelled from basicInfo.position through
		// the string key "<enum name>_LONG", and it is drawn as selected.
		_hasDualPosition = DualPositionUtil.HasDualPosition(_playerCard);
		_isActiveDualPos = _playerCard.isDualPositionEnabled;
		positionBtnLabel_[0].color = _colorWhite;
		positionBtnLabel_[1].color = _colorWhite;
		
		if (_hasDualPosition == false) {
			positionBtnObj_[0].SetActive (true);
			positionBtnObj_[1].SetActive (false);
			
			//포지션
			//Pitcher- SP, MR, CP. Batter : AllPosition(C~OF)
			positionBtnLabel_[0].text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)_playerCard.basicInfo.position).ToString() + "_LONG");
			positionBtnBG_ [0].spriteName = "Team_detail_btn_tab";
			positionBtnBG_ [0].MakePixelPerfect ();
			return;
		}
		
		// With two positions, tab 1 carries the main position and starts selected, and tab 0
		// carries position2 and starts unselected.
		positionBtnObj_ [0].SetActive (true);
		positionBtnObj_ [1].SetActive (true);
		
		//첫번째 포지션 설정.
		//첫번째위치 : 마지막 투구, 마지막 타석, 
		positionBtnLabel_[1].text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)_playerCard.basicInfo.position).ToString() + "_LONG");
		positionBtnBG_ [1].spriteName = "Team_detail_btn_tab";
		positionBtnBG_ [1].MakePixelPerfect ();
		
		//두번째위치
		positionBtnLabel_ [0].text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)_playerCard.basicInfo.position2).ToString() + "_LONG");
		positionBtnBG_ [0].spriteName = "Team_detail_btn_tab_un";
		positionBtnBG_ [0].MakePixelPerfect ();

		//능력치에 듀얼포지션 폐활화 메시지.
		if (_isActiveDualPos == false) {
			// When dual position is not enabled, the second tab is grayed and no automatic
			// selection happens.
			positionBtnLabel_ [0].color = _colorGray;
			return;
		}

		//GetStartingPitcherCardFromSlotIndex 있으면 선발투수 : 2번째포지션이 SP, RP임.
		//GetRegularBatterCardFromSlotIndex : 2번재 포지션이 SP임. 즉 지명타자가 2번재 위치로
		bool isMatched = false;
		// The card's slot decides which position it is playing. In a starting-pitcher slot,
		// position2 must be SP; in any other pitcher slot, position2 must be RP or CP. In a
		// regular-batter slot, the batter's currentPosition must equal position2. Any other slot
		// leaves isMatched false.
		if (UnitySingleton<CardManager>.Instance.GetStartingPitcherCardFromSlotIndex(_playerCard.slotIdx) != null)
		{
			if (SetdeckUtil.IsSlotIndexForStartingPitcher(_playerCard.slotIdx))
			{
				// 선발 투수인 경우 원포지션이 SP면 isMatched
				if (_playerCard.basicInfo.position2 == (int)eCardPosition.CardPosition_SP)
					isMatched = true;
			}
			else
			{
				// 중계 or 마무리인 경우 원포지션이 RP or CP면 해당 투수임
				if (_playerCard.basicInfo.position2 == (int)eCardPosition.CardPosition_RP ||
				    _playerCard.basicInfo.position2 == (int)eCardPosition.CardPosition_CP)
					isMatched = true;
			}
		}
		else if (UnitySingleton<CardManager>.Instance.GetStartingBatterCardFromSlotIndex(_playerCard.slotIdx) != null)
		{
			// 고정 타자 S급 슬롯 :없어짐
			if (SetdeckUtil.IsSlotIndexForRegularBatter(_playerCard.slotIdx))
			{
				// 고정 타자 스타팅 에서 지명타자가 2 번째 위치 : 지명타자 선수인 경우 원 포지션이 2번포지션에 있으면 해당 지명타자
				BatterCard batter = _playerCard as BatterCard;
				if ((int)batter.currentPosition == _playerCard.basicInfo.position2)
					isMatched = true;
			}
		}
		
		// On a match the second tab is selected by simulating a click on it, which recomputes the
		// ability rows. The click path opens the dual-position tooltip and plays the click sound,
		// so the tooltip is closed right afterwards.
		if (isMatched == true) {
			positionBtnBG_ [0].spriteName = "Team_detail_btn_tab";
			positionBtnBG_ [0].MakePixelPerfect ();
			positionBtnBG_ [1].spriteName = "Team_detail_btn_tab_un";
			positionBtnBG_ [1].MakePixelPerfect ();
			ClickPositionBtn (positionBtnObj_ [0]);
			
			if (_toolTip != null)
			{
				_toolTip.ForceQuit();
			}
		}
	}

	//잠재능력 - Prospect
	//잠재능력은 마찬가지, 성장은 Table- Growth.xls 참조
	void SetPotentialInfoProspect()
	{
		// For each of the three slots a potential value of 1 hides the button; any other value
		// shows it with the table name and an active mark once growth level reaches 5.
		for (int i = 0; i < _maxPotentialCount; ++i) {
			
			//잠재능력
			switch (_cardCategory) {
				
			case eCardCategory.Category_Batter_Prospect:
				{
					ProspectBatterCard cardBat = _playerCard as ProspectBatterCard;

					//잠재값  : 1인 경우임, 기본포지션 이외에 잠재능력은 false, trainInfo - table id 참조
					if (cardBat.basicInfo.potential [i] != 1) {
						potenGrowthBtnObj_ [i].SetActive (true);
						potenGrowthActive_ [i].SetActive (false);
						PotentialInfo potenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo (cardBat.basicInfo.potential [i]);
						
						// A missing table entry breaks out of the switch only, so the loop moves
						// on with this button visible, its mark off and its label unchanged.
						if (potenInfo == null)
							break;
						
						//텍스트 설정
						potenGrowthBtnLabel_ [i].text = potenInfo.name;
						potenGrowthBtnLabel_ [i].MakePixelPerfect ();
						
						if (cardBat.expandInfo.m_growthLv >= 5) {
							potenGrowthActive_ [i].SetActive (true);
						}
						
					} else {
						potenGrowthBtnObj_ [i].SetActive (false);
					}
				}
				break;
				
			case eCardCategory.Category_Pitcher_Prospect:
				{
					ProspectPitcherCard cardPitch = _playerCard as ProspectPitcherCard;
					
					//잠재값  : 1인 경우임
					if (cardPitch.basicInfo.potential [i] != 1) {
						potenGrowthBtnObj_ [i].SetActive (true);
						potenGrowthActive_ [i].SetActive (false);
						PotentialInfo potenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo (cardPitch.basicInfo.potential [i]);
						
						if (potenInfo == null)
							break;
						
						potenGrowthBtnLabel_ [i].text = potenInfo.name;
						potenGrowthBtnLabel_ [i].MakePixelPerfect ();
						
						if (cardPitch.expandInfo.m_growthLv >= 5) {
							potenGrowthActive_ [i].SetActive (true);
						}
						
					} else {
						potenGrowthBtnObj_ [i].SetActive (false);
					}
				}
				break;
			}
		}
	}
	
	//성장
	void SetGrowthInfo()
	{
		// Only prospect categories write the growth level and gauge; for any other category only
		// the pixel-perfect resize at the end runs.
		switch (_cardCategory) {
			
		case eCardCategory.Category_Batter_Prospect:
			ProspectBatterCard cardBatter = _playerCard as ProspectBatterCard;
			
			growthValue_.text = cardBatter.expandInfo.m_growthLv.ToString ();
			
			// The gauge shows MAX and is full at growth level 7 or above, or when the card's
			// IsGrowthEnable returns true; otherwise the raw points drive SetGrowthGauge.
			if (cardBatter.expandInfo.m_growthLv >= 7 || cardBatter.IsGrowthEnable ()){
				growthExpLabel_.text = "MAX";
				growthExpGauge_.value = 1.0f;			
			} else {
				//그로스 값에 의한, 그로스 레벨, 상태 값.
				SetGrowthGauge(cardBatter.expandInfo.m_growthLv, cardBatter.expandInfo.m_growthPoint);
			}
			
			break;

		case eCardCategory.Category_Pitcher_Prospect:
			ProspectPitcherCard cardPitch = _playerCard as ProspectPitcherCard;
			
			growthValue_.text = cardPitch.expandInfo.m_growthLv.ToString ();
			
			if (cardPitch.expandInfo.m_growthLv >= 7 || cardPitch.IsGrowthEnable ()){
				growthExpLabel_.text = "MAX";
				growthExpGauge_.value = 1.0f;			
			} else {
				//그로스 값에 의한, 그로스 레벨, 상태 값.
				SetGrowthGauge(cardPitch.expandInfo.m_growthLv, cardPitch.expandInfo.m_growthPoint);
			}

			break;
		}
		
		growthValue_.MakePixelPerfect ();
		growthExpLabel_.MakePixelPerfect ();
	}
	
	//그로스 게이지는 레벨에 따라 서로 다른 계산 비율이다.  - Table- Growth.xls 참조.
	void SetGrowthGauge(int lv, int point)
	{
		// The label shows the raw growth points, while the gauge divides them by a per-level cap.
		growthExpLabel_.text = point.ToString();
		
		// Caps: level 0 uses 20, level 1 uses 30, level 2 uses 50, level 3 uses 70, and levels 4
		// to 6 use 100. For example, level 2 with 25 points gives 25/50 = 0.5. Any other level
		// leaves the gauge value untouched.
		switch (lv) {
		case 0:
			growthExpGauge_.value = point / 20.0f;
			break;
		case 1:
			growthExpGauge_.value = point / 30.0f;
			break;
		case 2:
			growthExpGauge_.value = point / 50.0f;
			break;
		case 3:
			growthExpGauge_.value = point / 70.0f;
			break;
		case 4:
		case 5:
		case 6:
			growthExpGauge_.value = point / 100.0f;
			break;

		}
	}
	
	//잠재능력
	void SetPotentialInfoBasic()
	{
		//잠재 능력은 전부 disable
		for (int i = 0; i < _maxPotentialCount; ++i) {
			// All three slots and their active marks are hidden first, so slots that are skipped
			// below stay hidden.
			potenBasicBtnObj_ [i].SetActive (false);
			potenBasicActiveSpr_ [i].gameObject.SetActive (false);
		}
		
		//Change 카드는 포지션 하나 보유
		if (_playerCard.Grade == Card.eGrade.Changeable) {

			//활성화된 잠재능력 포지션 인덱스 
			int actionePotenIndex =_playerCard.GetActivePotenIndex ();
			
			//활성화 인덱스의 잠재능력 설정
			PotentialInfo potenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo (actionePotenIndex);
							
			// A Changeable card shows only slot 0, filled with the potential that
			// GetActivePotenIndex returns and marked with the green sprite. If the table lookup
			// fails, every slot stays hidden.
			if (potenInfo == null)
				return;
			
			potenBasicBtnObj_ [0].SetActive (true);
			potenBasicBtnLabel_ [0].text = potenInfo.name;
			potenBasicBtnLabel_ [0].MakePixelPerfect ();
			
			potenBasicActiveSpr_ [0].gameObject.SetActive (true);
			potenBasicActiveSpr_ [0].spriteName = "Team_detail_Normal_Info_Potential_G";
			potenBasicActiveSpr_ [0].MakePixelPerfect ();
			
			return;
		}
		
		// Other grades show each non-zero potential. A failed table lookup leaves that button
		// visible with its previous label text.
		for (int i = 0; i < _maxPotentialCount; ++i) {
			if (_playerCard.basicInfo.potential [i] == 0)
				continue;
			
			potenBasicBtnObj_ [i].SetActive (true);
			potenBasicActiveSpr_ [i].gameObject.SetActive (false);
			
			PotentialInfo potenInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo (_playerCard.basicInfo.potential [i]);
			if (potenInfo == null)
				continue;
			
			//텍스트는 항상 세팅. : 노멀라이즈 처리는, 배열 길이 확인.
			potenBasicBtnLabel_ [i].text = potenInfo.name;
			potenBasicBtnLabel_ [i].MakePixelPerfect ();
			
			//현재 달성한 포지션
			if ((int)_playerCard.potentialType != 0 && i == (int)_playerCard.potentialType - 1) {
				
				//잠재능력에 과외받는게 있는가?
				CoachTraining coachTraining = _playerCard.coachTraining;
				// The active slot is the one where i equals potentialType - 1; for example,
				// potentialType 2 marks slot 1, and potentialType 0 marks none. The coach sprite
				// replaces the green one when the card's coach training ability counts as a
				// potential training for this card.
				CoachTrainingAbilInfo abilInfo = UnitySingleton<TableManager>.Instance.GetCoachTrainingAbilInfo ((int)coachTraining.TrainingIndex);
				bool isTrainingPoten = abilInfo != null && CoachTrainingUtil.IsTrainingPoten (abilInfo.index, (int)_playerCard.index);
				
				potenBasicActiveSpr_ [i].gameObject.SetActive (true);
				
				//비활성화 상태
				//코치 잠재능력 과외로 활성화 되기때문에, 활성화 표시를 다르게 해 준다.
				if (isTrainingPoten) {
					potenBasicActiveSpr_ [i].spriteName = "Team_detail_Normal_Info_Potential_Coach";
				} else {
					potenBasicActiveSpr_ [i].spriteName = "Team_detail_Normal_Info_Potential_G";
				}
			}
		}
	}
	
	//능력치 설명
	void SetAbilityInfo()
	{
		// Resident categories match no case, so their ability rows are neither cleared nor
		// refilled here.
		switch (_cardCategory) {
		case eCardCategory.Category_Batter: 
			SetAbilityInfoBatter();
			break;
		case eCardCategory.Category_Batter_Prospect: 
			SetAbilityInfoBatterProsepct();
			break;
		case eCardCategory.Category_Pitcher: 
			SetAbilityInfoPitcher();

			break;
		case eCardCategory.Category_Pitcher_Prospect: 
			SetAbilityInfoPitcherProspect();
			break;
		}
	}

	// 능력치 텍스트 초기화
	void ClearAbilityText()
	{
		// Clears the three label arrays row by row up to the length of the subject array, so the
		// value and plus arrays must be at least that long. Colors, effects and buff icons are not
		// reset here.
		for (int i = 0; i < abilitySubjectLabel_.Length; ++i)
		{
			abilitySubjectLabel_[i].text = string.Empty;
			abilityValueLabel_[i].text = string.Empty;
			abilityPlusLabel_[i].text = string.Empty;
		}
	}

	// 타자
	void SetAbilityInfoBatter()
	{
		// Fills five batter rows in a fixed order: power, contact, speed, throwing and defense.
		ClearAbilityText();

		BatterCard card = _playerCard as BatterCard;
		if (card == null)
			return;

		// Shared row cursor that each SetSingleAbility call advances through its ref parameter.
		int listIndex = 0;
		DualPositionUtil.eTrainingResult dualPosResult = DualPositionUtil.GetTrainingResult(card);
		// The card level is cast to a grade and passed on for the elite and black veteran bonuses.
		eCardGrade grade = (eCardGrade)card.basicInfo.lv;

		// 원본 스탯
		BatterStatus status = new BatterStatus(card.status);
		// 듀얼 포지션에 따른 능력치 보정-원본 스탯에 추가됨
		if (_showDualPosStatus)
			DualPositionUtil.GetPlusAbilityForDualPosition(card, false, ref status);

		// 코치훈련 증가치
		BatterStatus coachTrainigStatus = new BatterStatus();
		// The coach-training bonus depends on the training index and on the two enchanted
		// abilities, and is built into a separate status, not into the displayed base.
		CoachTrainingUtil.SetBatterCoachTrainingAbil(ref coachTrainigStatus, (int)card.coachTraining.TrainingIndex, (int)card.enchant.ability[0], (int)card.enchant.ability[1]);

		//MVP-설정
		BatterStatus mvpPlus = new BatterStatus();

		//라이브 카드일 경우 MVP 에 의해 증가된 능력치를 가져온다.
		if (TableManager.IsLiveCard(_playerCard.basicInfo))
			LiveCardUtil.ApplyMVPAbilityBatter(ref mvpPlus, _playerCard);
		
		// 타력
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_POW, 
		                 status.power, 
		                 coachTrainigStatus.power, 
		                 mvpPlus.power,
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);

		// 정확
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_CON, 
		                 status.contact, 
		                 coachTrainigStatus.contact, 
		                 mvpPlus.contact,
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);

		// 스피드
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_SPD, 
		                 status.speed, 
		                 coachTrainigStatus.speed, 
		                 mvpPlus.speed,
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);

		// 송구
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_THRO, 
		                 status.thro, 
		                 coachTrainigStatus.thro, 
		                 mvpPlus.thro,
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);

		// 수비
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_DEF, 
		                 status.defense, 
		                 coachTrainigStatus.defense, 
		                 mvpPlus.defense,
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);
	}

	/// <summary>
	/// 타자 능력치 보이기
	/// </summary>
	/// <param name="objectIndex">향상된 능력치가 있다고 어레이의 아규멘트 값 v</param>
	/// <param name="abil">능력치 타입</param>
	/// <param name="abilPoint">기본값</param>
	/// <param name="trainingAbil">과외로 추가된 값치</param>
	/// <param name="plusAbilNoLight">기본적으로 추가된 값치</param>		
	/// <param name="showDualPos">듀얼 포지션 쓰기</param>
	/// <param name="showVeteran">베테랑 아이콘 출</param>
	/// <param name="enchantInfo">향상 상황</param>
	void SetSingleAbility(ref int objectIndex, eCardGrade grade, ePlayerAbility abil, int abilPoint, int trainingAbil, int plusAbilNoLight, 
	                      bool showDualPos, bool showVeteran, EnchantInfo enchantInfo, DualPositionUtil.eTrainingResult dualPosResult)
	{
		// A zero base value leaves the row blank but still advances the cursor, so each ability
		// keeps its fixed row.
		if (abilPoint == 0) {
			objectIndex++;
			return;
		}
		
		// The name and the colored base value are written for every non-zero ability; a card that
		// is not enchantable stops here with a blank plus label.
		abilitySubjectLabel_ [objectIndex].text = AbilityUtil.GetAbilityString(abil);
		abilityValueLabel_[objectIndex].text = abilPoint.ToString();
		abilityValueLabel_[objectIndex].color = AbilityUtil.GetAbilityTextColor(abilPoint);

		if (enchantInfo.isEnchantable == false) {
			objectIndex++;
			return;
		}
		
		//코치 훈련 보유.
		if (trainingAbil != 0 || ((int)abil < (int)ePlayerAbility.PlayerAbil_Hand_UC && (int)abil > (int)ePlayerAbility.PlayerAbil_Hand_RU)) {
			// The name gets a brown outline and the buff icon when there is a coach bonus, or when
			// the ability's enum value lies strictly between the Hand_RU and Hand_UC values.
			abilitySubjectLabel_ [objectIndex].color = new Color32 (255, 255, 255, 255);
			abilitySubjectLabel_ [objectIndex].effectStyle = UILabel.Effect.Outline;
			abilitySubjectLabel_ [objectIndex].effectColor = new Color32 (120, 89, 16, 255);
			abilitySubjectLabel_ [objectIndex].effectDistance = new Vector2 (2, 2);
			
			// The buff icon is moved 19 units to the left of this row's subject label each time,
			// so it follows the label's layout.
			coachBuffSpr_ [objectIndex].transform.localPosition = abilitySubjectLabel_ [objectIndex].transform.localPosition + new Vector3 (-19.0f, 0.0f, 0.0f);
			coachBuffSpr_ [objectIndex].gameObject.SetActive (true);

		} else {
			
			abilitySubjectLabel_ [objectIndex].color = new Color32 (255, 255, 255, 255);
			abilitySubjectLabel_ [objectIndex].effectStyle = UILabel.Effect.None;
			
			coachBuffSpr_ [objectIndex].gameObject.SetActive (false);
		}
		
		int perfection = DualPositionUtil.GetAbilityByPerfectTraining(showDualPos, dualPosResult);
		// The bonus starts as the perfect-training amount plus the coach bonus plus the MVP bonus.
		int plusAbil = perfection + trainingAbil + plusAbilNoLight;
		
		//향상의 값
		bool bHitAbil = false;
		// Each of the two enchant slots that names this ability adds its plus points. For
		// abilities other than control on a veteran card it also adds 1 on elite grades and 2 on
		// black grades. If both slots name the same ability, both are added.
		for (int j = 0; j < 2; ++j) {
			if (enchantInfo.ability [j] != abil)
				continue;
			
			//베테랑 Table- Veterans.xls 끝에 능력치 참조
			plusAbil += enchantInfo.abilityPlusPoint [j];
			
			// 컨트롤은, 백그라운드 안나옴.
			if (abil != ePlayerAbility.PlayerAbil_CONT && showVeteran){
				
				//우수는 +1, 최우수는 +2
				if (TableManager.IsEliteCard((int)grade)){
					plusAbil ++;
				}
				else if (TableManager.IsBlackCard((int)grade)){
					plusAbil += 2;
				}
			}
			
			bHitAbil = true;
		}
		
		// 향상시킬 수 있는 능력이 아닌 경우 베테랑 처리.
		if (bHitAbil == false && showVeteran && abil != ePlayerAbility.PlayerAbil_CONT){
			
			//우수는 +1, 최우수는 +2
			if (TableManager.IsBlackCard((int)grade)){
				// A veteran ability that matched no enchant slot, and is not control, gets +2 on
				// black grades and +1 on every other grade.
				plusAbil += 2;
			} else {
				plusAbil ++;
			}
		}
		
		//0보다 큰 경우만 , + 추가됨.
		if (plusAbil > 0)
		{
			// Example: perfect training 0, coach 2, MVP 0, one matching slot with 3 points on an
			// elite veteran gives 2+3+1 = 6, shown in the enable color. A total of 0 is still
			// written, in the disable color, and no plus sign is added.
			abilityPlusLabel_[objectIndex].color = PLUS_ABIL_ENABLE_COLOR;
		} else {
			abilityPlusLabel_[objectIndex].color = PLUS_ABIL_DISABLE_COLOR;
		}
		abilityPlusLabel_[objectIndex].text = plusAbil.ToString ();
		
		objectIndex++;
	}
	
	// 타자 육성
	void SetAbilityInfoBatterProsepct()
	{
		// The prospect bonus is the growth status minus the base status for each of the five
		// batter abilities.
		ClearAbilityText();
		
		ProspectBatterCard card = _playerCard as ProspectBatterCard;
		if (card == null)
			return;
		
		// 원본 스탯
		BatterStatus status = new BatterStatus(card.status);
		
		//그로스 스탯 - 예비타자 all 100%
		BatterStatus growthStatus = new BatterStatus();
		// The growth status starts from a default-constructed status, and ProspectUtil fills it
		// from the card.
		ProspectUtil.GetProspectGrowthAbility(card, ref growthStatus);
		
		// The default-constructed status supplies the third argument, which
		// SetSingleAbilityProspect adds to the growth difference.
		BatterStatus zeroStatus = new BatterStatus();
		
		int listIndex = 0;
		
		//타력
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_POW, status.power, 
		                         growthStatus.power - status.power, 
		                         zeroStatus.power);
		
		//정확
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_CON, status.contact, 
		                         growthStatus.contact - status.contact, 
		                         zeroStatus.contact);
		
		//스피드
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_SPD, status.speed, 
		                         growthStatus.speed - status.speed, 
		                         zeroStatus.speed);
		
		//송구
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_THRO, status.thro, 
		                         growthStatus.thro - status.thro, 
		                         zeroStatus.thro);
		
		//수비
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_DEF, status.defense, 
		                         growthStatus.defense - status.defense, 
		                         zeroStatus.defense);
	}
	
	//예비타자 능력 표시
	void SetSingleAbilityProspect(ref int objectIndex, ePlayerAbility abil, int abilPoint, int plusAbil, int plusAbilNoLight)
	{
		// Unlike SetSingleAbility, a zero base returns without advancing the cursor, so later
		// abilities move up. For example, with zero power, contact fills row 0.
		if (abilPoint == 0) {
			return;
		}
		
		// The plus label always uses the enable color, whatever the sign of the difference.
		abilityPlusLabel_[objectIndex].text = (plusAbil + plusAbilNoLight).ToString();
		abilityPlusLabel_[objectIndex].color = PLUS_ABIL_ENABLE_COLOR;
		abilitySubjectLabel_ [objectIndex].text = AbilityUtil.GetAbilityString(abil);
		abilityValueLabel_[objectIndex].text = abilPoint.ToString();
		abilityValueLabel_[objectIndex].color = AbilityUtil.GetAbilityTextColor(abilPoint);

		objectIndex++;
	}
	
	// 투수-  일반, 스페셜, change 전용
	void SetAbilityInfoPitcher()
	{
		// Row 0 is stamina, shown as current over max. Control follows, then one row per pitch
		// type.
		ClearAbilityText();
		
		PitcherCard card = _playerCard as PitcherCard;

		//능력, 스탬, 
		PitcherStatus pitcherStatus = new PitcherStatus(card.status);
		
		// 스탬포함 모든 능력치의 향상성
		DualPositionUtil.eTrainingResult dualPosResult = DualPositionUtil.GetTrainingResult(card);
		// As for batters, the card level cast to a grade drives the veteran bonus inside
		// SetSingleAbility.
		eCardGrade grade = (eCardGrade)card.basicInfo.lv;
		
		// 듀얼 포지션에 따른 능력치 보정-원본 스탯에 추가됨
		if (_showDualPosStatus) {
			DualPositionUtil.GetPlusAbilityForDualPosition(card, false, ref pitcherStatus);
		}
		
		//코치훈련 증가치
		PitcherStatus coachTrainigstatus = new PitcherStatus();
		PitcherStatus mvpPlus = new PitcherStatus();

		// The coach and MVP statuses get the card's pitch-type indexes slot by slot, so their
		// per-slot values line up with pitcherStatus.stuff.
		for (int i = 0; i < coachTrainigstatus.stuff.Length; ++i) {
			mvpPlus.stuff [i].index = coachTrainigstatus.stuff [i].index = card.status.stuff [i].index;
		}
				
		//코치 훈련 증가치 계산
		CoachTrainingUtil.SetPitcherCoachTrainingAbil(ref coachTrainigstatus, (int)card.coachTraining.TrainingIndex, 
		                                              (int)card.enchant.ability[0], (int)card.enchant.ability[1]);
		
		// Unlike the batter path, the MVP bonus is applied here without a live-card check.
		LiveCardUtil.ApplyMVPAbilityPitcher (ref mvpPlus, _playerCard);

		//스탬 능력 표시
		int stamPosition = card.basicInfo.position;
		if (_showDualPosStatus)
			stamPosition = card.basicInfo.position2;

		//스탬 표기 : 무브먼트 보정 위치 표시
		int stamAddPosition = card.basicInfo.position;
		if (_showDualPosStatus)
			stamAddPosition = card.basicInfo.position2;

		// Current stamina is computed from the dual-adjusted status and, while the second tab is
		// shown, from position2 instead of the main position.
		int currentStamina = DualPositionUtil.GetPitcherCurrentStaminaInLobby(card, pitcherStatus, stamAddPosition);
		int listIndex = 0;

		//스템 능력치
		abilitySubjectLabel_[listIndex].text = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_STA.ToString());
		abilityValueLabel_[listIndex].text = string.Format("{0}/{1}", currentStamina, pitcherStatus.stamina);
		abilityValueLabel_[listIndex].color = AbilityUtil.GetAbilityTextColor(currentStamina);
		listIndex++;
		
		// 투수
		SetSingleAbility(ref listIndex, 
		                 grade, 
		                 ePlayerAbility.PlayerAbil_CONT, 
		                 pitcherStatus.cont, 
		                 coachTrainigstatus.cont, 
		                 mvpPlus.cont, 
		                 _showDualPosStatus,
		                 card.IsVeteran,
		                 card.enchant, 
		                 dualPosResult);

		//무브 먼트 능력치 표시
		for (int i = 0; i < pitcherStatus.stuff.Length; ++i) {
			
			// The pitch-type index doubles as the ability enum value when it is cast to
			// ePlayerAbility below.
			int stuffIndex = pitcherStatus.stuff [i].index;
			// 구종 특훈
			if (CoachTrainingUtil.IsTrainingStuff((int)card.coachTraining.TrainingIndex, stuffIndex)) {
				// When coach training covers this pitch type, the row is named after the trained
				// pitch type, while its values still come from this slot.
				stuffIndex = (int)card.coachTraining.trainingStuff;
			}
			
			SetSingleAbility(ref listIndex, 
			                 grade, 
			                 (ePlayerAbility)stuffIndex, 
			                 pitcherStatus.stuff[i].status, 
			                 coachTrainigstatus.stuff[i].status, 
			                 mvpPlus.stuff[i].status,
			                 _showDualPosStatus,
			                 card.IsVeteran,
			                 card.enchant, 
			                 dualPosResult);
		}
	}
	
	//예비 투수
	void SetAbilityInfoPitcherProspect()
	{
		// Same layout as the regular pitcher: stamina in row 0, then control, then each pitch
		// type, with bonuses taken from growth differences.
		ClearAbilityText();
		
		ProspectPitcherCard card = _playerCard as ProspectPitcherCard;
		if (card == null)
			return;
		
		// 원본 스탯
		PitcherStatus status = new PitcherStatus(card.status);
		
		//프로스팩트 스탯 추가 - 능력치
		PitcherStatus growthStatus = new PitcherStatus(status);
		// The growth status is seeded from the base status before ProspectUtil adjusts it.
		ProspectUtil.GetProspectGrowthAbility(card, ref growthStatus);
		
		PitcherStatus zeroStatus = new PitcherStatus();
		
		// The default status gets the card's pitch-type indexes so that it lines up slot by slot
		// with status.stuff.
		for (int j = 0; j < zeroStatus.stuff.Length; ++j) {
			zeroStatus.stuff [j].index = card.status.stuff [j].index;
		}
		
		//스탬 10개 당 능력치 1/10로 표시
		int currentStamina = (int)(card.currentStamina / 10.0f);
		//MaxStamina 보다 같게 변경
		if (currentStamina > status.stamina)
			currentStamina = status.stamina;
		
		int listIndex = 0;
		
		//스템 능력치
		abilitySubjectLabel_[listIndex].text = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_STA.ToString());
		// Current stamina is the card's raw stamina divided by 10, truncated and capped at max.
		// For example, 437 gives 43, which a max of 40 caps to 40.
		abilityValueLabel_[listIndex].text = string.Format("{0}/{1}", currentStamina, status.stamina);
		abilityValueLabel_[listIndex].color = AbilityUtil.GetAbilityTextColor(currentStamina);
		listIndex++;
		
		//컨트롤
		SetSingleAbilityProspect(ref listIndex, ePlayerAbility.PlayerAbil_CONT, status.cont, 
		                         growthStatus.cont - status.cont, 
		                         zeroStatus.cont);
		//무브먼트
		for (int i = 0; i < status.stuff.Length; ++i) {
			SetSingleAbilityProspect(ref listIndex, (ePlayerAbility)status.stuff[i].index, status.stuff[i].status, 
			                         growthStatus.stuff[i].status - status.stuff[i].status, 
			                         zeroStatus.stuff[i].status);
		}
	}
	
	// 레벨
	void SetLevelUpInfo()
	{
		// Enchantable cards show their level and the two enchanted abilities with their plus
		// points; other cards show 0, empty names and +0.
		if (_playerCard.enchant.isEnchantable) {
			levelValue_.text = _playerCard.enchant.level.ToString ();
			
			if (_cardCategory == eCardCategory.Category_Pitcher) {
				
				// Pitcher ability names come from the pitch-type table, and a missing entry leaves
				// that label's previous text in place. _stuffInfo is reused as scratch for both
				// lookups.
				_stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)_playerCard.enchant.ability[0]);
				if (_stuffInfo != null) {
					levelGaugeSubject0_.text = _stuffInfo.stuffName;
				}
				
				_stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)_playerCard.enchant.ability[1]);
				if (_stuffInfo != null) {
					levelGaugeSubject1_.text = _stuffInfo.stuffName;
				}
			} else {
				// Batter ability names are string-table lookups keyed by the enum name.
				levelGaugeSubject0_.text = UnitySingleton<StringManager>.Instance.Get(_playerCard.enchant.ability[0].ToString());
				levelGaugeSubject1_.text = UnitySingleton<StringManager>.Instance.Get(_playerCard.enchant.ability[1].ToString());
			}
			
			levelGaugeLabel0_.text = string.Format ("+{0}", _playerCard.enchant.abilityPlusPoint [0]);
			levelGaugeLabel1_.text = string.Format ("+{0}", _playerCard.enchant.abilityPlusPoint [1]);
			
		} else {

			levelValue_.text = 0.ToString ();
			levelGaugeSubject0_.text = string.Empty;
			levelGaugeSubject1_.text = string.Empty;
			levelGaugeLabel0_.text = string.Format ("+{0}", 0);
			levelGaugeLabel1_.text = string.Format ("+{0}", 0);
		}
		
		levelValue_.MakePixelPerfect ();
		levelGaugeSubject0_.MakePixelPerfect ();
		levelGaugeSubject1_.MakePixelPerfect ();
		levelGaugeLabel0_.MakePixelPerfect ();
		levelGaugeLabel1_.MakePixelPerfect ();
		
		//맥스 7개
		for (int i = 0; i < 7; ++i) {
			// Pip i is lit while i is below that ability's plus points; for example, 3 points
			// lights pips 0 to 2. This loop runs even when the card is not enchantable and reads
			// the enchant plus points.
			if (i < _playerCard.enchant.abilityPlusPoint [0]) {
				levelGauge0_ [i].SetActive(true);
			} else {
				levelGauge0_ [i].SetActive(false);
			}
			
			if (i < _playerCard.enchant.abilityPlusPoint [1]) {
				levelGauge1_ [i].SetActive(true);
			} else {
				levelGauge1_ [i].SetActive(false);
			}
		}
	}
	
	//Gauge Calc
	void SetPotentialExpGauge()
	{
		// Potential points are clamped to the range from 0 to the maximum for the card level; for
		// example, with a max of 200, 250 points shows 200 and a full gauge.
		int exValue = Mathf.Min(Mathf.Max(0, (int)_playerCard.potentialPoint), AbilityUtil.GetMaxPotenPoint(_playerCard.basicInfo.lv));
		
		//Change 카드는 항상 잠재 능력 오픈됨 - Table- Factor.xls - ChangeGradeOpenPoint : 100
		if (_playerCard.Grade == Card.eGrade.Changeable){
			// A Changeable card always shows 100 whatever its stored points, so its gauge fill is
			// 100 divided by the level maximum.
			exValue = 100;
		}
		
		potentialExpLabel_.text = string.Format ("{0}", exValue.ToString ());
		potentialExpLabel_.MakePixelPerfect ();
		potentialExpGauge_.value = (float)exValue / (float)AbilityUtil.GetMaxPotenPoint(_playerCard.basicInfo.lv);
	}
	
	//하단 메시지 
	void SetBottomMessage()
	{
		// Pitchers and batters show MVP text for live cards and recruit text otherwise; prospects
		// show the growth description; resident cards write nothing.
		switch (_cardCategory) {
		case eCardCategory.Category_Pitcher: 
		case eCardCategory.Category_Batter: 
			if (TableManager.IsLiveCard (_playerCard.basicInfo.lv)) {
				UpdateLiveCardPlayer ();
			} else {
				UpdatePlayerRecrutMessages ();
			}
			break;
		case eCardCategory.Category_Residente_Batter: 
		case eCardCategory.Category_Residente_Pitcher: 
			break;
		case eCardCategory.Category_Pitcher_Prospect: 
		case eCardCategory.Category_Batter_Prospect: 
			//특별 선수 설명
			growthDescription_.text = UnitySingleton<StringManager>.Instance.Get ("Recruit_Propect_Desc");
			break;
		}
		
		// Both recruit labels and the growth label are resized every time, including for
		// categories that did not change them.
		recruitDescription_ [0].MakePixelPerfect ();
		recruitDescription_ [1].MakePixelPerfect ();
		growthDescription_.MakePixelPerfect ();
	}

	void SetSubject3Title(string key)
	{
		// Walks BottomBasic, then Info, then Subject3 under this object and returns quietly if any
		// step is missing; otherwise it swaps the localization key of that title.
		Transform infoObject = gameObject.transform.FindChild("BottomBasic");
		if (infoObject == null)
		{
			return;
		}

		Transform information_obj = infoObject.FindChild("Info");
		if (information_obj == null)
		{
			return;
		}
		
		Transform subjeetObject = information_obj.FindChild("Subject3");
		if (subjeetObject == null)
		{
			return;
		}

		subjeetObject.GetComponent<UILocalize>().key = key;
	}
	
	void UpdateLiveCardPlayer()
	{
		SetSubject3Title("TEAMINFO_MVP");
		
		// MVP cards get the MVP title plus the bonus text for their index; other live cards get
		// the no-MVP text and an empty second line.
		if (LiveCardUtil.IsMVP (_playerCard.basicInfo.index)) {
			recruitDescription_ [0].text = UnitySingleton<StringManager>.Instance.Get ("TEAMINFO_LIVE_MVP");
			recruitDescription_ [1].text = LiveCardUtil.GetMVPAbilText (_playerCard.basicInfo.index);
		} else {
			recruitDescription_ [0].text = UnitySingleton<StringManager>.Instance.Get ("TEAMINFO_LIVE_MVP_NO");
			recruitDescription_ [1].text = string.Empty; 
		}
	}

	//용병, 선수 확보 팁
	void UpdatePlayerRecrutMessages()
	{
		SetSubject3Title("TEAMINFO_CARDPOPUP_MERCENARY_TITLE");

		// A card that was not recruited gets the none texts. Otherwise the recruit type picks the
		// lines, and a type not listed leaves both lines as they were.
		if (_playerCard.isRecruitSuccess == false) {
			recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get("Recruit_None");
			recruitDescription_[1].text = UnitySingleton<StringManager>.Instance.Get("Recruit_None_Desc");
		} else {
			if (_playerCard.recruitType == eRecruitType.Recruit_MERCENARY) {
				if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.KBB_NAMU) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_MERCENARY.ToString() + "_TOKBO");
				} else if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.MLB_NAMU) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_MERCENARY.ToString() + "_TOMLB");
				} else if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.USA_BBB) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_MERCENARY.ToString() + "_TOKBO");
				}
				recruitDescription_[1].text = UnitySingleton<StringManager>.Instance.Get("Recruit_MERCENARY_DESC");
			} else if (_playerCard.recruitType == eRecruitType.Recruit_FA) {
				if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.KBB_NAMU) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_FA.ToString() + "_TOKBO");
				} else if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.MLB_NAMU) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_FA.ToString() + "_TOMLB");
				} else if (_playerCard.basicInfo.leagueCode == (int)eLeagueCode.USA_BBB) {
					recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_FA.ToString() + "_TOKBO");
				}
				recruitDescription_[1].text = UnitySingleton<StringManager>.Instance.Get("Recruit_FA_DESC");
			} else if (_playerCard.recruitType == eRecruitType.Recruit_NATIONAL_TEAM) {
				recruitDescription_[0].text = UnitySingleton<StringManager>.Instance.Get(eRecruitType.Recruit_NATIONAL_TEAM.ToString());
				recruitDescription_[1].text = UnitySingleton<StringManager>.Instance.Get("Recruit_NATIONAL_TEAM_DESC");
			}
		}
	}
	
	//레벨
	void SetProspectLevelStart()
	{
		// The star count is the card's perfect count, read from the prospect card type that
		// matches the category.
		int perfectCount = 0;
		prospectLevelStarParent_.SetActive (true);

		switch (_cardCategory) {
		case eCardCategory.Category_Batter_Prospect:
			ProspectBatterCard cardBatter = _playerCard as ProspectBatterCard;
			perfectCount = cardBatter.GetPerfectCount ();
			break;
		case eCardCategory.Category_Pitcher_Prospect:
			ProspectPitcherCard cardPitch = _playerCard as ProspectPitcherCard;
			perfectCount = cardPitch.GetPerfectCount ();
			break;
		}

		for (int i = 0; i < prospectLevelStarSprite_.Length; ++i) {
			if (i < perfectCount) {
				// Shown stars are all gold once the count reaches 5 and all silver below it; for
				// example, 3 gives three silver stars and 5 gives five gold ones. Stars past the
				// count are hidden.
				if (perfectCount >= 5) {
					prospectLevelStarSprite_[i].spriteName = "Team_detail_star_gold";

				} else {
					prospectLevelStarSprite_[i].spriteName = "Team_detail_star_silver";
				}
				
				prospectLevelStarSprite_[i].gameObject.SetActive(true);
				prospectLevelStarSprite_[i].MakePixelPerfect ();
			} else {
				prospectLevelStarSprite_[i].gameObject.SetActive(false);
			}
		}
	}

	public void CloseTooltip()
	{
		// Shared by OnDisable and any caller that needs the tooltip closed; it does nothing when
		// no tooltip is set.
		if (_toolTip != null)
		{
			_toolTip.ForceQuit();
		}
	}

	void OnClickCoachTraining(GameObject go)
	{
		// Registered in Start as the coach ability button's click handler; it plays the sound only
		// when called with a button.
		if (go != null) {
			UnitySingleton<AudioManager>.Instance.PlayFX (AudioManager.FXType.BUTTON, "guisound01", 1);
		}

		CoachTraining coachTraining = _playerCard.coachTraining;
		// Without an ability entry for the card's training index the click does nothing.
		CoachTrainingAbilInfo abilInfo = CoachTrainingUtil.GetCoachTrainingAbilInfo((int)coachTraining.TrainingIndex);
		if (abilInfo == null)
			return;
		// The tooltip is anchored at the clicked button and shows the entry's basic, detail and
		// exception descriptions.
		_toolTip.ShowBasicText(go.transform, abilInfo.descBasic, abilInfo.descDetail, abilInfo.descException, true);
	}
}
