/*
 * Drives the tabbed card-detail view for one player card. SetPlayerCardDetailInfo caches the card
 * and the parent popup's category, hides the panels, sets how many tab buttons are shown and
 * enabled, maps each tab slot to a panel object, then selects tab 0 by calling
 * ClickMainTabBtn(null). Clicking a tab parses the button's GameObject name as the index, swaps
 * the tab sprites, refreshes that tab's content controller and activates only that slot's panel.
 * The tab layout is chosen first by prospect category, then by grade and live-card status, and
 * SetLinkPanel and GetMainTabLabel must follow the same branch order. Every click handler reads
 * _playerCard, so SetPlayerCardDetailInfo must run first.
 */
using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuClientEnums;


/// <summary>
///  카드상세 내 어빌리티, 강화, 잠재능력 UI 갱신을 처리하는 클래스
/// </summary>
public class PlayerCardDetailInfo : UnityBehaviour {
    
    /// <summary>
    /// Size of tabParentArray, so there are at most five tab slots (0 to 4).
    /// </summary>
    private const int MAX_TAB_COUNT = 5;

    public CardDetailInfoPopup cardDetailInfoPopup_;

    public UIPanel[] tabPanel_;

    public PCDIabilities abilitiesTab_;
  
    public EnchantUIController enchantUIController_;
    public PotentialUIController potentialUIController_;
    public VeteranUIController veteranUIController_;


    public PCDIprospect prospectTab_;

    public UIPanel abilitiesPanel_;
    public UIPanel enchantPanel_;
    public UIPanel veteranPanel_;
    public UIPanel prospectPanel_;
    public UIPanel maguRecordPanel_;
    public UIPanel realRecordPanel_;
    public UIPanel liveInfoPanel_;
    public UIPanel specialTownPanel_;
    public UIPanel ProspectTownPanel_;

    public UIButton[] mainTab_;
    public UISprite[] mainTabBG_;
    public UILabel[] mainTabLabel_;

    /// <summary>
    /// Maps a tab index to the panel GameObject shown for it. A null slot is skipped when tabs are
    /// toggled.
    /// </summary>
    GameObject[] tabParentArray;

    /// <summary>
    /// Category and card are both set in SetPlayerCardDetailInfo and read by every tab and tooltip
    /// method.
    /// </summary>
    private eCardCategory _cardCategory;
    private PlayerCard _playerCard;


    /// <summary>
    /// Start fills this from the parent popup only if it is unassigned in the inspector. Each click
    /// handler reassigns it from the popup before use anyway.
    /// </summary>
    public ToolTipPopup _toolTip;



    public void Start()
    {
        if (_toolTip == null)
        {
            _toolTip = cardDetailInfoPopup_.ToolTipPopup;
        }
    }

    #region Actions
    /// <summary>
    /// Picks which potential to describe from the clicked button's slot and the card grade. If the
    /// slot holds an active coach-training potential, it shows the training's target potential
    /// instead.
    /// </summary>
    public void ClickPotentialBtn(GameObject callObj)
    {
        if (callObj != null)
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        int callIndex = 0;

        if (callObj == null)
        {            
            callIndex = 0;
        }
        else
        {
            // Button names must be plain digits; for example, a button named "2" means slot 2.
            callIndex = int.Parse(callObj.name); // 호출 인덱스 구하기
        }

        int pIndex = 0;
        // Prospect cards always use potential[0] whatever slot was clicked. Changeable cards ask
        // the card for its active index. Every other grade uses the clicked slot.
        if (_playerCard.Grade == Card.eGrade.Prospect)
        {
            pIndex = (int)_playerCard.basicInfo.potential[0];
        }
        else
        {
            if(_playerCard.Grade == Card.eGrade.Changeable)
            {
                pIndex = _playerCard.GetActivePotenIndex();
            }
            else
            {
                pIndex = (int)_playerCard.basicInfo.potential[callIndex];
            }
        }

        //mg_potence 인덱스 구하기

        //---------------코치 트레이닝------------
        CoachTraining coach = null;
        CoachTrainingAbilInfo abil = null;
        PotentialInfo coachPoten = UnitySingleton<TableManager>.Instance.GetPotentialInfo((int)pIndex);

        bool bTrainingHere = false;

        _toolTip = cardDetailInfoPopup_.ToolTipPopup;

        //카드 잠재력 중 한 곳이 기간한정 잠재력 표시중
        if ((int)_playerCard.potentialType != 0
            && callIndex == (int)_playerCard.potentialType - 1)
        {
            coach = _playerCard.coachTraining;

            abil = UnitySingleton<TableManager>.Instance.GetCoachTrainingAbilInfo((int)coach.TrainingIndex);

            // True only when the training row exists in the table and the training applies to this
            // card's index.
            bTrainingHere = abil != null && CoachTrainingUtil.IsTrainingPoten(abil.index, (int)_playerCard.index);
        }

        if (bTrainingHere && _playerCard.coachTraining.TrainingIndex > 0)
        {
            PotentialInfo turnIntoPoten
                = UnitySingleton<TableManager>.Instance.GetPotentialInfo((int)coachPoten.coachTrainingPotentialIndex);

            // The text comes from the potential that coachPoten.coachTrainingPotentialIndex points
            // to, not from the slot's own potential.
            _toolTip.ShowBasicText(callObj.transform, turnIntoPoten.descBasic, turnIntoPoten.descDetail, turnIntoPoten.descException);
        }
        else
        {
            // The card level is cast to eCardGrade for the tooltip lookup.
            _toolTip.ShowPotentialText(callObj.transform, _playerCard.basicInfo.index, (int)pIndex, (eCardGrade)_playerCard.basicInfo.lv);
        }
    }


    /// <summary>
    /// Veteran tooltip ignores the button name and always uses the single potential2 index.
    /// </summary>
    public void ClickVeteranPotenButton(GameObject callObj)
    {

        if (callObj != null)
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        int pIndex = (int)_playerCard.basicInfo.potential2;

        _toolTip = cardDetailInfoPopup_.ToolTipPopup;

        _toolTip.ShowPotentialText(callObj.transform, _playerCard.basicInfo.index, (int)pIndex, (eCardGrade)_playerCard.basicInfo.lv);
    }

    /// <summary>
    /// 상단 탭버튼을 클릭했을 때 불림
    /// </summary>
    /// <param name="callObj"></param>
    public void ClickMainTabBtn(GameObject callObj)
    {
        // A null callObj means a call from code (SetPlayerCardDetailInfo), so no sound plays and
        // tab 0 is selected.
        if(callObj != null)
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        int tabIndex = 0;
        if (callObj != null)
        {
            tabIndex = int.Parse(callObj.name);
        }

        //이미지 바꾸기
        NGUIUtil.SetSwitchOfButtons(mainTabBG_, tabIndex, "Team_detail_btn_tab", "Team_detail_btn_tab_un");

        //해당 탭 내용 갱신
        RefreshCurTab(_playerCard, tabIndex);

        //------------패널 활성 여부--------------
        for (int i = 0; i < tabParentArray.Length; ++i)
        {
            // Null slots, such as slot 4 in four-tab layouts, are left untouched.
            if (tabParentArray[i] != null)
            {
                tabParentArray[i].SetActive((i == tabIndex));
            }
        }
    }


    #endregion

    #region Functions

    /// <summary>
    /// 정보 표시 시작.
    /// </summary>
    /// <param name="player">표시할 정보</param>
    public void SetPlayerCardDetailInfo(PlayerCard player)
    {
        // The array is allocated once and reused for later cards; SetLinkPanel overwrites all five
        // slots each time.
        if (tabParentArray == null)
        {
            tabParentArray = new GameObject[MAX_TAB_COUNT];
        }

        _cardCategory = cardDetailInfoPopup_.CardCategory;
        _playerCard = player;

        // Order matters: panels are hidden, buttons configured and slots linked before tab 0 is
        // selected, because ClickMainTabBtn reads tabParentArray.
        AllTabPanelActiveFalse();
        SetMainTabBtn();
        SetLinkPanel();

        ClickMainTabBtn(null);
    }

    /// <summary>
    /// 탭에 맞는 정보 표시
    /// </summary>
    /// <param name="playerCard"></param>
    /// <param name="tabIndex"></param>
    private void RefreshCurTab(PlayerCard playerCard, int tabIndex)
    {
        // For prospects only tab 0 has content refreshed here; their other panels are shown
        // without a refresh call.
        if (playerCard.Grade == Card.eGrade.Prospect)
        {
            if (tabIndex == 0)
            {
                abilitiesTab_.SetAbilitiesInfo(playerCard);
            }
        }
        else
        {
            switch (tabIndex)
            {
                case 0:
                    abilitiesTab_.SetAbilitiesInfo(playerCard);
                    break;
                // The enchant tab also hosts the potential UI, so both controllers are initialised
                // together.
                case 1:
                    enchantUIController_.InitEnchantUIController(playerCard);
                    potentialUIController_.InitPotentialUIController(playerCard);
                    break;
                case 2:

                    // Grade value 0, Special and Changeable cards get no veteran refresh, matching
                    // SetLinkPanel, which gives them no veteran panel in slot 2.
                    if ((int)playerCard.Grade == 0 || playerCard.Grade == Card.eGrade.Special || playerCard.Grade == Card.eGrade.Changeable)
                    {
                        return;
                    }

                    // Live cards use the live-info panel in slot 2, so the veteran controller is
                    // not initialised.
                    if (TableManager.IsLiveCard(playerCard.basicInfo))
                    {
                        return;
                    }

                    veteranUIController_.InitVeteranUIController(playerCard);
                    break;
            }
        }
    }

    /// <summary>
    /// 상단 탭 생성
    /// </summary>
    private void SetMainTabBtn()
    {
        // Visible and enabled counts differ. For example, a Special card shows 5 tabs but enables
        // only the first 2. mainTabLabel_ must be at least as long as mainTab_.
        int tabMaxCount = GetMainTabCount();
        int tabActiveCount = GetActiveTabCount();

        for (int i = 0; i < mainTab_.Length; ++i)
        {
            mainTab_[i].gameObject.SetActive((i < tabMaxCount));
            mainTabLabel_[i].text = GetMainTabLabel(i);
            NGUIUtil.SetUIButtonEnable(mainTab_[i].transform, (i < tabActiveCount));
        }
    }

    /// <summary>
    /// 탭 별 보일 Panel 연결 위치 설정
    /// </summary>
    private void SetLinkPanel()
    {
        // Prospect category is checked before grade, so it decides the layout even when the grade
        // would pick another branch.
        if (_cardCategory == eCardCategory.Category_Batter_Prospect ||
            _cardCategory == eCardCategory.Category_Pitcher_Prospect)
        {
            tabParentArray[0] = abilitiesPanel_.gameObject;
            tabParentArray[1] = prospectPanel_.gameObject;
            tabParentArray[2] = ProspectTownPanel_.gameObject;
            tabParentArray[3] = maguRecordPanel_.gameObject;
            tabParentArray[4] = null;
        }
        else if ((int)_playerCard.Grade == 0 || _playerCard.Grade == Card.eGrade.Changeable)
        {
            tabParentArray[0] = abilitiesPanel_.gameObject;
            tabParentArray[1] = enchantPanel_.gameObject;
            tabParentArray[2] = maguRecordPanel_.gameObject;
            tabParentArray[3] = realRecordPanel_.gameObject;
            tabParentArray[4] = null;
        }
        else if (_playerCard.Grade == Card.eGrade.Special)
        {
            tabParentArray[0] = abilitiesPanel_.gameObject;
            tabParentArray[1] = enchantPanel_.gameObject;
            tabParentArray[2] = specialTownPanel_.gameObject;
            tabParentArray[3] = maguRecordPanel_.gameObject;
            tabParentArray[4] = realRecordPanel_.gameObject;
        }
        else
        {
            tabParentArray[0] = abilitiesPanel_.gameObject;
            tabParentArray[1] = enchantPanel_.gameObject;

            //라이브카드인지 
            if(LiveCardUtil.IsLiveCard(_playerCard.basicInfo.index) == true)
            {
                tabParentArray[2] = liveInfoPanel_.gameObject;
            }
            else
            {
                tabParentArray[2] = veteranPanel_.gameObject;
            }

            tabParentArray[3] = maguRecordPanel_.gameObject;
            tabParentArray[4] = realRecordPanel_.gameObject;
        }
    }

    /// <summary>
    /// Follows the same branch order as SetLinkPanel so that labels line up with panels. An index
    /// with no case returns an empty string, for example index 4 in a four-tab layout.
    /// </summary>
    private string GetMainTabLabel(int tabIndex)
    {
        string str = string.Empty;
        
        if (_cardCategory == eCardCategory.Category_Batter_Prospect ||
            _cardCategory == eCardCategory.Category_Pitcher_Prospect)
        {
            switch (tabIndex)
            {
                case 0:
                    str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_STAT");
                    break;
                case 1:
                    str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_GROW");
                    break;
                case 2:
                    str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_SPECIAL_TRAIN");
                    break;
                case 3:
                    str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_MAGU_REC");
                    break;
            }
        } 
        else
        {
            if ((int)_playerCard.Grade == 0 || _playerCard.Grade == Card.eGrade.Changeable)
            {
                switch (tabIndex)
                {
                    case 0:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_STAT");
                        break;
                    case 1:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_ENCHANT");
                        break;
                    case 2:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_MAGU_REC");
                        break;
                    case 3:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_REAL_REC");
                        break;
                }
            }
            else if (_playerCard.Grade == Card.eGrade.Special)
            {
                switch (tabIndex)
                {
                    case 0:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_STAT");
                        break;
                    case 1:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_ENCHANT");
                        break;
                    case 2:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_2GUN");
                        break;
                    case 3:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_MAGU_REC");
                        break;
                    case 4:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_REAL_REC");
                        break;
                }
            }
            else
            {
                switch (tabIndex)
                {
                    case 0:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_STAT");
                        break;
                    case 1:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_ENCHANT");
                        break;
                    case 2:

                        if (LiveCardUtil.IsLiveCard(_playerCard.basicInfo.index) == true)
                        {
			                str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_LIVE");
                        }
                        else
                        {
                            str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_VETERAN");
                        }
                        break;
                    case 3:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_MAGU_REC");
                        break;
                    case 4:
                        str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_TAB_REAL_REC");
                        break;
                }
            }
        }
 
        return str;
    }

    /// <summary>
    /// Number of visible tab buttons. Grades not listed get 5.
    /// </summary>
    private int GetMainTabCount()
    {
        int value = 5;

        switch (_playerCard.Grade)
        {
            case Card.eGrade.Normal:
                value = 4;
                break;

            case Card.eGrade.Changeable:
                value = 4;
                break;

            case Card.eGrade.Special:
                value = 5;
                break;

            case Card.eGrade.Prospect:
                value = 4;
                break;
        }

        return value;
    }

    /// <summary>
    /// Number of enabled tab buttons, counted from the left. Live cards enable only tab 0 whatever
    /// their grade. Grades not listed get 3.
    /// </summary>
    private int GetActiveTabCount()
    {
        if (LiveCardUtil.IsLiveCard(_playerCard.basicInfo.index) == true)
            return 1;

        int value = 3;

        switch (_playerCard.Grade)
        {
            case Card.eGrade.Normal:
                value = 1;
                break;

            case Card.eGrade.Special:
                value = 2;
                break;

            case Card.eGrade.Changeable:
                value = 2;
                break;

            case Card.eGrade.Prospect:
                value = 1;
                break;
        }

        return value;
    }


    /// <summary>
    /// Hides six of the nine panels. The live-info, special and prospect-town panels are only
    /// switched by the loop in ClickMainTabBtn when they are linked to a slot.
    /// </summary>
    private void AllTabPanelActiveFalse()
    {
        abilitiesPanel_.gameObject.SetActive(false); 
        enchantPanel_.gameObject.SetActive(false);
        veteranPanel_.gameObject.SetActive(false);
        prospectPanel_.gameObject.SetActive(false);
        maguRecordPanel_.gameObject.SetActive(false);
        realRecordPanel_.gameObject.SetActive(false);
    }

    #endregion
}
