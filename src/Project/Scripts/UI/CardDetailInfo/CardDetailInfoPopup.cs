/*
 * Shows the details of one card in a popup. On init it creates a card-base object under
 * cardParent_ once and reuses it. It then reads the card for the player list panel's
 * DetailInfoSlotIndex, works out the category from the card index, and fills the grade sprites,
 * the tabs, the shared header labels and the category-specific detail panel. Most steps read _card
 * and _cardCategory, so those two fields must be set first. Closing goes through PopupControl, and
 * OnClosedPopup then closes descendant panels, unregisters back handling, quits the tooltip and
 * invokes the stored close callback.
 */
using UnityEngine;

public class CardDetailInfoPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	/// <summary>
	/// Callback type stored by InitCardDetailInfoPopup and invoked at the end of OnClosedPopup,
	/// after the popup's own teardown.
	/// </summary>
	public delegate void DelPopupClose();

	public PlayerCardDetailInfo playerCardDetailInfo_;
	public StaffCardDetailInfo staffCardDetailInfo_;	
	
	public GameObject playerCardTab_;
	public GameObject staffCardTab_;

	public GameObject playerBasicTab_;
	public GameObject playerProspectTab_;

	public GameObject managerCoachTab_;
	public GameObject cheerLeaderTab_;

	public Transform cardParent_;
	public UISprite baseBG_;
	public UISprite gradationTop_;
	/// <summary>
	/// Elements 0, 1 and 2 are shown for Legend, Elite and Black respectively; all are hidden for
	/// other grades, so at least three entries are needed when those grades appear.
	/// </summary>
	public GameObject[] gradeTitleSprites;
	public UISprite gradeTitleSprite_;	
	public UISprite leagueIcon_;
	public UILabel cardNameKor_;
	public UILabel cardNameEng_;

	public UISprite tradeIcon_;
	public UISprite fusionIcon_;
	public UILabel tradeIconLabel_;
	public UILabel fusionIconLabel_;

	/// <summary>
	/// Filled in order through a running descIndex; labels a category does not use stay empty
	/// because SetCommonInfo clears all of them first.
	/// </summary>
	public UILabel[] commonDescLabel_;
	public UISprite teamLogoBigSprite;
	public GameObject bgRound_;
	public GameObject bgSquare_;

	// 카드 베이스 오브젝트
	private CardObjectBase _cardClass;
	/// <summary>
	/// Set during init from the card base's CardIndex; it selects the tabs, the header layout, the
	/// detail panel and the title suffixes.
	/// </summary>
	private MaGuClientEnums.eCardCategory _cardCategory;
	/// <summary>
	/// Fetched through an "as" cast in SwitchCardKind, so it is null when the slot's card is not a
	/// BasicInfoCard.
	/// </summary>
	private BasicInfoCard _card;
	private TeamInfo _teamInfo;
	private ToolTipPopup _toolTip;
	/// <summary>
	/// Written only by the two prospect header methods; other categories leave the previous value
	/// in place.
	/// </summary>
	private SpecialFormInfoBase _specialFormInfo;
	private int _curMaxDepthOrder;
	private int _rootDepth;
	
	CardDetailInfoPopup.DelPopupClose _delPopupClose;
	
	public int CurMaxDepthOrder
	{
		get{ return _curMaxDepthOrder; }
		set{ _curMaxDepthOrder = value;}
	}
	
	public int RootDepth
	{
		get { return _rootDepth; }
	}

	public MaGuClientEnums.eCardCategory CardCategory {
		get { return _cardCategory;}
	}

	/// <summary>
	/// Created on first access from the ToolTipPopup prefab and parented to this popup.
	/// OnClosedPopup reads this property, so closing creates a tooltip if none existed yet.
	/// </summary>
	public ToolTipPopup ToolTipPopup
	{
		get {
			if (_toolTip == null) {
				GameObject original = ResourceLoader.Load<GameObject>("Prefab/Popup/ToolTipPopup");
				original = (GameObject)UnityEngine.Object.Instantiate(original);
				original.transform.parent = this.transform;
				_toolTip = original.GetComponent<ToolTipPopup>();
			}
			return _toolTip;
		}
	}


	public void OnOpenedPopup(GameObject popup)
	{
		// Paired with the UnRegister in OnClosedPopup, so back presses reach OnBackEvent only
		// while the popup is open.
		Singleton<BackEventManager>.Instance.Register(this);
	}
	
	/// <summary>
	/// Always returns true after teardown. The close callback runs last, once depth panels, back
	/// handling and the tooltip are already dealt with.
	/// </summary>
	public bool OnClosedPopup()		
	{
		// destroy
		DepthControl dc = this.GetComponent<DepthControl>();
		dc.CloseDescendingOrderPanel();

		Singleton<BackEventManager>.Instance.UnRegister(this);

		ToolTipPopup.ForceQuit();
		
		if ( _delPopupClose != null ) {
			_delPopupClose();
		}

		return true;
	}
	
	public void OnBackEvent()
	{
		// Back presses are ignored while the player detail's enchant UI and its dontTouchPanel_
		// are both active, so the popup stays open in that state.
		if(this.playerCardDetailInfo_.gameObject.activeSelf && this.playerCardDetailInfo_.enchantUIController_.gameObject.activeSelf
			&& this.playerCardDetailInfo_.enchantUIController_.uiViewer_.dontTouchPanel_.activeSelf)
		{
			return;
		}
		
		UnitySingleton<PopupControl>.Instance.Close(this);
	}
	
	/// <summary>
	/// 포토카드 정보 팝업 초기화
	/// </summary>
	public void InitCardDetailInfoPopup (PlayerCard playerCard, DelPopupClose del)
	{
        // Hidden at the start of every init; nothing in this file turns it back on.
        playerCardDetailInfo_.abilitiesTab_.prospectLevelStarParent_.SetActive(false);
		
		// The card base is created only on the first init and reused after that.
		if ( _cardClass == null ) {
			CreateCardBaseObject();
		}
		
		_delPopupClose = del;
		
		
		_cardClass.gameObject.SetActive( true );
		// The category read on the next line comes from CardIndex after this slot assignment, so
		// these two steps must stay in this order.
		_cardClass.SlotIndex = UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.DetailInfoSlotIndex;
		
		// 선수카드 정보를 UI 에 세팅
		_cardCategory = (MaGuClientEnums.eCardCategory)TableManager.ExtractCategoryFromIndex(_cardClass.CardIndex);

		// SwitchCardKind must run first, because the grade, header and detail steps all read
		// _card.
		SwitchCardKind();
		SwitchUIGrade();		
		SwitchTabView();
		
		SetCommonInfo();
		SetDetailInfo();
	}


	/// <summary>
	/// Sends the card to the player or staff detail panel by category; any category not listed
	/// leaves both panels untouched.
	/// </summary>
	void SetDetailInfo()
	{
		switch(_cardCategory)
		{
		case MaGuClientEnums.eCardCategory.Category_Pitcher:
		case MaGuClientEnums.eCardCategory.Category_Batter:
		case MaGuClientEnums.eCardCategory.Category_Batter_Prospect:
		case MaGuClientEnums.eCardCategory.Category_Pitcher_Prospect:
			// All four player categories are passed as PlayerCard, so a card of another type
			// arrives as null through the cast.
			playerCardDetailInfo_.SetPlayerCardDetailInfo(_card as PlayerCard);
			break;
		case MaGuClientEnums.eCardCategory.Category_Staff_Manager:
		case MaGuClientEnums.eCardCategory.Category_Staff_Coach:
		case MaGuClientEnums.eCardCategory.Category_Staff_Cheer:
				staffCardDetailInfo_.SetStaffCardDetailInfo(_card as StaffCard);
			break;
		}
	}

	/// <summary>
	/// Exactly one of the two backgrounds is active after the call; round is the default.
	/// </summary>
	public void SwitchBGType(bool isRound = true)
	{
		bgRound_.SetActive(isRound);
		bgSquare_.SetActive(!isRound);
	}

	

	/// <summary>
	/// Writes the base object's slot back to the panel's DetailInfoSlotIndex, which is the index
	/// the next init reads its card from.
	/// </summary>
	public void UpdateCardInfo () {
		_cardClass.SlotIndex = _cardClass.SlotIndex;
		UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.DetailInfoSlotIndex = _cardClass.SlotIndex;
		
	}

	/// <summary>
	/// Every header field is cleared first, so text and icons from the previously shown card never
	/// carry over to a category that does not set them.
	/// </summary>
	void SetCommonInfo()
	{
		cardNameKor_.text = string.Empty;
		cardNameEng_.text = string.Empty;
		for (int i = 0; i < commonDescLabel_.Length; i++)
			commonDescLabel_[i].text = string.Empty;

		tradeIcon_.gameObject.SetActive(false);
		fusionIcon_.gameObject.SetActive(false);
		tradeIconLabel_.text = string.Empty;
		fusionIconLabel_.text = string.Empty;

		cardNameKor_.text =  _card.basicInfo.name;
		// The English name is set only when it is non-empty; otherwise the label stays cleared.
		if ( _card.basicInfo.eName != string.Empty)
			cardNameEng_.text = _card.basicInfo.eName;
		
		// Only league codes 1, 2 and 3 are mapped; any other code keeps whatever sprite the icon
		// last had.
		switch (_card.basicInfo.leagueCode)
		{
		case 1:
			leagueIcon_.spriteName = "Record_icon_kbo";
			break;
		case 2:
			leagueIcon_.spriteName = "Record_icon_mlb";
			break;
		case 3:
			leagueIcon_.spriteName = "Record_icon_cpbl";
			break;
		}

		switch (_cardCategory)
		{
		case MaGuClientEnums.eCardCategory.Category_Batter:
			SetCommonInfoBatter();
			break;
		case MaGuClientEnums.eCardCategory.Category_Batter_Prospect:
			SetCommonInfoBatterProspect();
			break;
		case MaGuClientEnums.eCardCategory.Category_Pitcher:
			SetCommonInfoPitcher();
			break;
		case MaGuClientEnums.eCardCategory.Category_Pitcher_Prospect:
			SetCommonInfoPitcherProspect();
			break;
		case MaGuClientEnums.eCardCategory.Category_Staff_Manager:
		case MaGuClientEnums.eCardCategory.Category_Staff_Coach:
		case MaGuClientEnums.eCardCategory.Category_Staff_Cheer:
			SetCommonInfoStaff();
			break;
		}

		// Runs after all text and sprites are assigned, so widget sizes match the new content.
		cardNameKor_.MakePixelPerfect();
		cardNameEng_.MakePixelPerfect();
		for (int i = 0; i < commonDescLabel_.Length; i++)
			commonDescLabel_[i].MakePixelPerfect();
		tradeIconLabel_.MakePixelPerfect();
		fusionIconLabel_.MakePixelPerfect();
		leagueIcon_.MakePixelPerfect();
	}

	/// <summary>
	/// Label order is team, bats, enchant type. With a team found they use indices 0, 1 and 2;
	/// without one, bats moves to 0 and enchant to 1.
	/// </summary>
	void SetCommonInfoBatter()
	{
		BatterCard batterCard = _card as BatterCard;
		SetTradeIcon(batterCard.IsTradeableCard());
		if (batterCard.isNoRecycle)
			SetNoFusionIcon();

		int descIndex = 0;
		SetTeamNameLabel(ref descIndex);
		// Batters pass subBats first, while pitchers pass mainBats first, so the two sides of the
		// pair swap places between these categories.
		commonDescLabel_[descIndex++].text = GetBatsText((MaGuPacketLib.Enum.eCardBats)_card.basicInfo.subBats, (MaGuPacketLib.Enum.eCardBats)_card.basicInfo.mainBats);
		commonDescLabel_[descIndex++].text = GetString(((MaGuClientEnums.eEnchantType)_card.basicInfo.enchantType).ToString());

		SetTeamLogoBigImage(_card.basicInfo);
	}

	/// <summary>
	/// Prospects get no trade or fusion icon. The labels run form name, team, bats, then growth
	/// type read from enchantType.
	/// </summary>
	void SetCommonInfoBatterProspect()
	{
		ProspectBatterCard batterCard = _card as ProspectBatterCard;

		int descIndex = 0;
		_specialFormInfo = UnitySingleton<TableManager>.Instance.GetSpecialFormInfoByFindex(batterCard.aniType, batterCard.basicInfo.mainBats);
		// Falls back to the CARD_DEFAULT_FORM string when the table has no entry for this aniType
		// and mainBats pair.
		commonDescLabel_[descIndex++].text = (_specialFormInfo != null) ? _specialFormInfo.name : GetString("CARD_DEFAULT_FORM");

		SetTeamNameLabel(ref descIndex);
		commonDescLabel_[descIndex++].text = GetBatsText((MaGuPacketLib.Enum.eCardBats)_card.basicInfo.subBats, (MaGuPacketLib.Enum.eCardBats)_card.basicInfo.mainBats);
		commonDescLabel_[descIndex++].text = GetString(((MaGuPacketLib.Enum.eGrowthBatterType)_card.basicInfo.enchantType).ToString());

		SetTeamLogoBigImage(_card.basicInfo);
	}

	void SetCommonInfoPitcher()
	{
		PitcherCard pitcherCard = _card as PitcherCard;
		SetTradeIcon(pitcherCard.IsTradeableCard());
		if (pitcherCard.isNoRecycle)
			SetNoFusionIcon();

		int descIndex = 0;
		SetTeamNameLabel(ref descIndex);
		commonDescLabel_[descIndex++].text = GetBatsText((MaGuPacketLib.Enum.eCardBats)_card.basicInfo.mainBats, (MaGuPacketLib.Enum.eCardBats)_card.basicInfo.subBats);
		commonDescLabel_[descIndex++].text = GetString(((MaGuClientEnums.eEnchantType)_card.basicInfo.enchantType).ToString());

		SetTeamLogoBigImage(_card.basicInfo);
	}

	void SetCommonInfoPitcherProspect()
	{
		ProspectPitcherCard pitcherCard = _card as ProspectPitcherCard;

		int descIndex = 0;
		_specialFormInfo = UnitySingleton<TableManager>.Instance.GetSpecialFormInfoByFindex(pitcherCard.aniType, pitcherCard.basicInfo.mainBats);
		commonDescLabel_[descIndex++].text = (_specialFormInfo != null) ? _specialFormInfo.name : GetString("CARD_DEFAULT_FORM");

		SetTeamNameLabel(ref descIndex);
		commonDescLabel_[descIndex++].text = GetBatsText((MaGuPacketLib.Enum.eCardBats)_card.basicInfo.mainBats, (MaGuPacketLib.Enum.eCardBats)_card.basicInfo.subBats);
		commonDescLabel_[descIndex++].text = GetString(((MaGuPacketLib.Enum.eGrowthPitcherType)_card.basicInfo.enchantType).ToString());

		SetTeamLogoBigImage(_card.basicInfo);
	}

	void SetCommonInfoStaff()
	{
		StaffCard staffCard = _card as StaffCard;
		// A staff card shows as tradeable only when it is tradeable and dontShow is 0. The
		// no-fusion icon is always shown for staff.
		SetTradeIcon(staffCard.IsTradeableCard() && staffCard.basicInfo.dontShow == 0);
		SetNoFusionIcon();

		int descIndex = 0;
		// The position enum name plus "_LONG2" forms the string key, and position comes before the
		// team name for staff.
		commonDescLabel_[descIndex++].text = GetString(((MaGuPacketLib.Enum.eCardPosition)staffCard.basicInfo.position).ToString() + "_LONG2");
		SetTeamNameLabel(ref descIndex);

		SetTeamLogoBigImage(_card.basicInfo);
	}

	/// <summary>
	/// The icon is always made visible: a blue background with CARD_TRADEABLE, or a red one with
	/// CARD_NOTRADEABLE.
	/// </summary>
	void SetTradeIcon(bool isTradeable)
	{
		tradeIcon_.gameObject.SetActive(true);
		tradeIcon_.spriteName = isTradeable ? "Team_detail_Normal_Info_blueBg" : "Team_detail_Normal_Info_redBg";
		tradeIconLabel_.text = GetString(isTradeable ? "CARD_TRADEABLE" : "CARD_NOTRADEABLE");
	}

	void SetNoFusionIcon()
	{
		fusionIcon_.gameObject.SetActive(true);
		fusionIcon_.spriteName = "Team_detail_Normal_Info_redBg";
		fusionIconLabel_.text = GetString("CARD_NOFUSION");
	}

	/// <summary>
	/// descIndex advances only when the team is found, so a missing team shifts every later label
	/// up by one slot.
	/// </summary>
	void SetTeamNameLabel(ref int descIndex)
	{
		_teamInfo = UnitySingleton<TableManager>.Instance.GetTeamInfo(_card.basicInfo.teamIndex);
		if (_teamInfo != null)
			commonDescLabel_[descIndex++].text = _teamInfo.teamName;
	}

	string GetBatsText(MaGuPacketLib.Enum.eCardBats first, MaGuPacketLib.Enum.eCardBats second)
	{
		// Builds "first / second" from the localized enum names, for example GetString("A") + " /
		// " + GetString("B").
		return string.Format("{0} / {1}", GetString(first.ToString()), GetString(second.ToString()));
	}

	string GetString(string key)
	{
		return UnitySingleton<StringManager>.Instance.Get(key, "Default");
	}



	/// <summary>
	/// Sets the title, base background and top gradation from the grade, then hides all grade title
	/// objects and shows at most one of them.
	/// </summary>
	void SwitchUIGrade()
	{
		gradeTitleSprite_.spriteName = GetTitleGradeSpriteName(_card.Grade);
		gradeTitleSprite_.MakePixelPerfect();
		
		baseBG_.spriteName = GetBaseBGSpriteName(_card.Grade);
		
		gradationTop_.spriteName = GetTopGradationSpriteName(_card.Grade);

		for (int i = 0; i < gradeTitleSprites.Length; i++)
				gradeTitleSprites[i].SetActive(false);

		if (_card.Grade == Card.eGrade.Legend)
		{
			gradeTitleSprites[0].SetActive(true);
		}
		else if (_card.Grade == Card.eGrade.Elite)
		{
			gradeTitleSprites[1].SetActive(true);
		}
		else if (_card.Grade == Card.eGrade.Black)
		{
			gradeTitleSprites[2].SetActive(true);
		}
	}

	void SwitchCardKind()
	{
		// Uses the same panel slot index that init assigned to the card base, so _card and
		// _cardClass refer to one slot.
		_card = CardManager.Instance.GetCardFromSlotIndex(UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.DetailInfoSlotIndex) as BasicInfoCard;
	}
	
	void SwitchTabView()
	{
		// When the first selected category index is not 0, the tabs are left exactly as they were.
		if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0] != 0)
		{
			return;
		}
		switch(_cardCategory)
		{
		case MaGuClientEnums.eCardCategory.Category_Pitcher:
		case MaGuClientEnums.eCardCategory.Category_Batter:
			// 선수카드
			staffCardTab_.SetActive(false);
			playerCardTab_.SetActive(true);

			playerBasicTab_.SetActive(true);
			playerProspectTab_.SetActive(false);
			break;
		case MaGuClientEnums.eCardCategory.Category_Batter_Prospect:
		case MaGuClientEnums.eCardCategory.Category_Pitcher_Prospect:
			// 선수카드
			staffCardTab_.SetActive(false);
			playerCardTab_.SetActive(true);

			playerBasicTab_.SetActive(false);
			playerProspectTab_.SetActive(true);
			break;

		case MaGuClientEnums.eCardCategory.Category_Staff_Manager:
		case MaGuClientEnums.eCardCategory.Category_Staff_Coach:
			// 스태프카드
			staffCardTab_.SetActive(true);
			playerCardTab_.SetActive(false);

			managerCoachTab_.SetActive(true);
			cheerLeaderTab_.SetActive(false);
			break;
		case MaGuClientEnums.eCardCategory.Category_Staff_Cheer:
			// 스태프카드
			staffCardTab_.SetActive(true);
			playerCardTab_.SetActive(false);

			managerCoachTab_.SetActive(false);
			cheerLeaderTab_.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Returns silently if the base already exists, the prefab fails to load or instantiation gives
	/// null; in those cases _cardClass stays unset.
	/// </summary>
	void CreateCardBaseObject()
	{
		if ( this._cardClass != null )
			return;

		GameObject cardBasePrefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		if ( cardBasePrefab == null )
		{
			return;
		}

		GameObject cardBase = (GameObject)UnityEngine.Object.Instantiate(cardBasePrefab);
		if ( cardBase == null )
		{
			return;	
		}

		// After parenting, the local transform is reset so the card sits at the parent's origin
		// with unit scale. The layer is set recursively so every child renders on UI_Popup.
		cardBase.transform.parent = cardParent_;
		cardBase.transform.localPosition = Vector3.zero;
		cardBase.transform.localRotation = Quaternion.identity;
		cardBase.transform.localScale = Vector3.one;

		_cardClass = cardBase.GetComponent<CardObjectBase> ();
		GameObjectUtil.SetLayerRecursively(cardBase, "UI_Popup");
	}

	void SetTeamLogoBigImage(CardBasicInfo basicInfo)
	{
		// Both the atlas file and the sprite name come from the logo and league code at the 512
		// size; the atlas loads from Part_CommonUI/Atlas/.
		string atlasFilename = SetdeckUtil.GetSetdeckTeamLogoAtlasFileName(basicInfo.logo, basicInfo.leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_512);
		teamLogoBigSprite.atlas = ResourceLoader.Load<UIAtlas>("Part_CommonUI/Atlas/"+atlasFilename);
		teamLogoBigSprite.spriteName = SetdeckUtil.GetSetdeckTeamLogoFileName(basicInfo.logo, basicInfo.leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_512);
	}
		
	/// <summary>
	/// 닫기 버튼을 클릭하면 실행
	/// </summary>
	public void ClickCloseBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01",1.0f);
		UnitySingleton<PopupControl>.Instance.Close(this);
	}
	
	string GetTopGradationSpriteName(Card.eGrade grade)
	{
		// A card at lv 10 ignores its grade here and uses the Rare top gradation. The title and
		// base background pickers have the same override.
		if (_card.basicInfo != null && _card.basicInfo.lv == 10)
			return "Team_detail_gra_top_03_Rare";
		
		switch(grade)
		{
		case Card.eGrade.Normal:		return "Team_detail_gra_top_01_Normal";
		case Card.eGrade.Special:		return "Team_detail_gra_top_02_Special";
		case Card.eGrade.Rare:			return "Team_detail_gra_top_03_Rare";
		case Card.eGrade.Elite:			return "Team_detail_gra_top_05_Elite";
		case Card.eGrade.Legend:		return "Team_detail_gra_top_04_Legend";
		case Card.eGrade.Black:			return "Team_detail_gra_top_08_Black";
		case Card.eGrade.Changeable:	return "Team_detail_gra_top_07_Changerable";
		case Card.eGrade.Prospect:		return "Team_detail_gra_top_06_Rookie";
		}
		// Used for any grade the switch does not list.
		return "Team_detail_gra_top_01_Normal";
	}
	/// <summary>
	/// Builds the name from a grade base plus optional suffixes. A veteran Legend batter gives
	/// "Team_detail_title_04_Legend_veteran", and a Prospect batter at growthLv 5 gives
	/// "Team_detail_title_06_Rookie_best". An unlisted grade on a non-player card returns an empty
	/// string.
	/// </summary>
	string GetTitleGradeSpriteName(Card.eGrade grade)
	{
		if (_card.basicInfo != null && _card.basicInfo.lv == 10)
			return "Team_detail_title_Starcheer";

		string strRet = string.Empty;
		
		switch(grade)
		{
		case Card.eGrade.Normal:		strRet = "Team_detail_title_01_Normal"; break;
		case Card.eGrade.Special:		strRet = "Team_detail_title_02_Special"; break;
		case Card.eGrade.Rare:			strRet = "Team_detail_title_03_Rare"; break;
		case Card.eGrade.Elite:			strRet = "Team_detail_title_05_Elite"; break;
		case Card.eGrade.Legend:		strRet = "Team_detail_title_04_Legend"; break;
		case Card.eGrade.Black:			strRet = "Team_detail_title_08_Black"; break;
		case Card.eGrade.Changeable:	strRet = "Team_detail_title_07_Changerable"; break;
		case Card.eGrade.Prospect:
			{
				strRet = "Team_detail_title_06_Rookie";
				if (_cardCategory == MaGuClientEnums.eCardCategory.Category_Batter_Prospect)
				{
					ProspectBatterCard card = _card as ProspectBatterCard;
					// A growth level of 5 or higher adds the "_best" suffix; level 4 keeps the
					// plain rookie title.
					if (card.expandInfo.m_growthLv >= 5)
						strRet += "_best";
				}
				else if (_cardCategory == MaGuClientEnums.eCardCategory.Category_Pitcher_Prospect)
				{
					ProspectPitcherCard card = _card as ProspectPitcherCard;
					if (card.expandInfo.m_growthLv >= 5)
						strRet += "_best";
				}
			}
			break;
		}
		
		// The veteran suffix is checked only for regular pitchers and batters, after the grade
		// suffix has been applied.
		switch(_cardCategory)
		{
		case MaGuClientEnums.eCardCategory.Category_Pitcher:
		case MaGuClientEnums.eCardCategory.Category_Batter:
			PlayerCard pc = _card as PlayerCard;
			if(pc.IsVeteran)
				strRet += "_veteran";
			break;
		default:
			break;
		}
		
		return strRet;
	}
	/// <summary>
	/// A card at lv 10 gets the Rare pattern; an unlisted grade falls back to the Normal pattern.
	/// </summary>
	string GetBaseBGSpriteName(Card.eGrade grade)
	{
		if (_card.basicInfo != null && _card.basicInfo.lv == 10)
			return "Team_detail_pt_03_Rare";
		
		switch(grade)
		{
		case Card.eGrade.Normal:		return "Team_detail_pt_01_Normal";
		case Card.eGrade.Special:		return "Team_detail_pt_02_Special";
		case Card.eGrade.Rare:			return "Team_detail_pt_03_Rare";
		case Card.eGrade.Elite:			return "Team_detail_pt_05_Elite";
		case Card.eGrade.Legend:		return "Team_detail_pt_04_Legend";
		case Card.eGrade.Black:			return "Team_detail_pt_08_Black";
		case Card.eGrade.Changeable:	return "Team_detail_pt_07_Changerable";
		case Card.eGrade.Prospect:		return "Team_detail_pt_06_Rookie";
		}
		return "Team_detail_pt_01_Normal";
	}

	
}
