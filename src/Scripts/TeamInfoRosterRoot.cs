/*
 * Drives the roster screen's header row, its two sort buttons and the sort popup they open. Awake
 * builds localized header texts and Start fills the fixed header positions before building the
 * common top menu, so SwitchHeaderUI only works after Start has run. A sort button press fills an
 * option list and opens a wheel-dial popup, which calls back OnDel_SortComplete; that sorts the
 * card storage picked by the depth-1 and depth-2 category indices shared through TeamInfoManager
 * and flags the player list to refresh. _wheelDialPopupIndex and the two option arrays carry state
 * from the press to the lookup and the callback.
 */
using UnityEngine;

public class TeamInfoRosterRoot : UnityBehaviour {
    /// <summary>
    /// Look of a sort button: NORMAL shows the plain sprite with a black label, ONPRESS the
    /// selected sprite with a white label.
    /// </summary>
    private enum eSortBtnState {
        NORMAL = 0,
        ONPRESS,
    };

    public TeamInfoRosterTopSetDeck topSetDeckClass_;
    public GameObject topSetDeck_;
    public GameObject sortPanel_;
    public GameObject detailPanel_;
    public GameObject globalMenu_;

    /// <summary>
    /// Header labels are used by index: 0 to 2 hold the common columns and 3 holds the last column,
    /// whose text follows the depth-3 category.
    /// </summary>
    public UILabel[] headerLabel_;
    /// <summary>
    /// Column dividers; SwitchHeaderUI moves entries 0 to 2 for batters and pitchers.
    /// </summary>
    public Transform[] divSprite_;
    /// <summary>
    /// Index 0 is the first-sort button and index 1 the second, the same numbers that ClickSortBtn
    /// parses from the button name.
    /// </summary>
    public UISprite[] sortBtnBG_;
    /// <summary>
    /// Parallel to sortBtnBG_; ChangeSortBtnBGState indexes both arrays with the same counter, so
    /// this array must be at least as long.
    /// </summary>
    public UILabel[] sortBtnLabel_;

    private Color32 _colorBlack = new Color32(0, 0, 0, 255);
    private Color32 _colorWhite = new Color32( 255, 255, 255, 255 );

    /// <summary>
    /// Current first and second sort keys; SORT_NONE means no key chosen, and choosing a new first
    /// key resets the second.
    /// </summary>
    private CardSortUtil.eSortType _sortFirst = CardSortUtil.eSortType.SORT_NONE;
    private CardSortUtil.eSortType _sortSecond = CardSortUtil.eSortType.SORT_NONE;

    private WheelDialPopup _wheelDialPopupClass = null;
    /// <summary>
    /// Which sort button opened the popup (0 first, otherwise second); set in ClickSortBtn and read
    /// later by GetScrollIndexFromSortValue.
    /// </summary>
    private int _wheelDialPopupIndex = 0;
    /// <summary>
    /// Option texts shown in the popup for each button; OnDel_SortComplete maps the popup's
    /// outputIndex back through the same array, so it must not change while the popup is open.
    /// </summary>
    private string[] _firstSortStrArr;
    private string[] _secondSortStrArr;

    /// <summary>
    /// Filled by SetHeaderDivPos in Start; divider arrays hold three entries and label arrays four,
    /// matching the loop bounds in SwitchHeaderUI.
    /// </summary>
    private Vector3[] batterHeaderDivPos;
    private Vector3[] pitcherStatHeaderDivPos;
    private Vector3[] pitcherPotentialHeaderDivPos;
    private Vector3[] staffHeaderDivPos;

    private Vector3[] batterHeaderLabelPos;
    private Vector3[] pitcherHeaderLabelPos;
    private Vector3[] pitcherHeaderLabelPotentialPos;
    private Vector3[] staffHeaderLabelPos;

    /// <summary>
    /// Localized in Awake; batterLastHeaderString has four entries and the pitcher arrays three
    /// each, and the depth-3 index selects from the last-header arrays.
    /// </summary>
    private string[] batterCommonHeaderString;
    private string[] batterLastHeaderString;
    private string[] pitcherCommonHeaderString;
    private string[] pitcherLastHeaderString;
    private string[] staffHeaderString;

    private TeamInfoCommonMenuR _teamInfoCommonMenuR = null;
    private ToolTipPopup _toolTip = null;
    /// <summary>
    /// Created on first access: the prefab is loaded, instantiated under this object's parent,
    /// parked far off screen at x = -5000000 and its component cached so later reads reuse the same
    /// instance.
    /// </summary>
    public ToolTipPopup ToolTipPopup {
        get {
            if (_toolTip == null) {
                GameObject go = ResourceLoader.Load<GameObject>("Prefab/Popup/ToolTipPopup");
                go = Instantiate(go) as GameObject;
                go.transform.parent = transform.parent;
                go.transform.localPosition = new Vector3(-5000000, 0, 0);
                _toolTip = go.GetComponent<ToolTipPopup>();
            }
            return _toolTip;
        }
    }

    /// <summary>
    /// Looks up every header text once through StringManager with the "Default" table so
    /// SwitchHeaderUI only copies strings.
    /// </summary>
    public void Awake() {
        batterCommonHeaderString = new string[] { 
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_BATTING_ORDER", "Default"),	// 타순
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POS_WET_NAME", "Default"),	// 포지션/웨이트별명
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_LV", "Default")				// 레벨
		};

        batterLastHeaderString = new string[] { 
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POW_CON_SPD_THRO_DEF", "Default"),	// 파3/정3/준3/송3/수3
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POTEN_COLOR", "Default"),				// 잠재능력 색상
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POTEN_MAN_TRINING_COLOR", "Default"),	// 잠재능력 + 감독훈련색상
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ORDER_POW_CON_SPD", "Default")			// 타순/파3/준3/수3
		};

        pitcherCommonHeaderString = new string[] { 
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_REGULAR", "Default"),	// 등판
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POS_WET_NAME", "Default"),	// 포지션/웨이트별명
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_LV", "Default")				// 레벨
		};

        pitcherLastHeaderString = new string[] {
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ABILITY_COLOR", "Default"),		// 능력색
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POTENTIAL", "Default"),			// 잠재성
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_MANAGER_TRAINING", "Default")	// 감독 트레이닝
		};

        staffHeaderString = new string[] { 
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_REGULAR", "Default"),			// 등판
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_POS_NAME", "Default"),			// 포지션/이름
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_LV", "Default"),					// 레벨
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_LEADERSHIP_ABILITY", "Default")	// 지도력
		};
    }

    /// <summary>
    /// Positions must exist before anything that lays out headers, so SetHeaderDivPos runs ahead of
    /// Initialize.
    /// </summary>
    public void Start() {
        SetHeaderDivPos();

        Initialize();
    }

    #region Initialize
    private void Initialize() {
        // Resets the shared category selection to index 0 and puts the first roster sub-category
        // text into the sub-menu button strings before the common menu is built.
        UnitySingleton<TeamInfoManager>.Instance.InitSelectCategryIndex(0);
        UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[0][2] = UnitySingleton<TeamInfoManager>.Instance.rosterSceneSubCategoryStringArray[0];

        // CommonMenu 생성
        CreateTeamInfoCommonMenu();

        // Moves the deck, detail panel, global menu and the sliding user-info panel onto the
        // "UI_Popup" layer.
        GameObjectUtil.SetLayerRecursively(topSetDeck_, "UI_Popup");
        GameObjectUtil.SetLayerRecursively(detailPanel_, "UI_Popup");
        GameObjectUtil.SetLayerRecursively(globalMenu_, "UI_Popup");
        GameObjectUtil.SetLayerRecursively(Singleton<SlidingUserInfo>.Instance.Pannel, "UI_Popup");
    }

    /// <summary>
    /// Returns both sort keys to SORT_NONE, shows the localized NONE text on each button and draws
    /// all buttons as unpressed; the initial "NONE" literal is always overwritten by the lookup.
    /// </summary>
    public void InitSortValue() {
        string sortTypeString = "NONE";
        _wheelDialPopupIndex = 0;

        _sortFirst = CardSortUtil.eSortType.SORT_NONE;
        _sortSecond = CardSortUtil.eSortType.SORT_NONE;

        sortTypeString = UnitySingleton<StringManager>.Instance.Get(CardSortUtil.eSortType.SORT_NONE.ToString(), "Default");
        for( int i = 0; i < sortBtnLabel_.Length; ++i ) {
            sortBtnLabel_[i].text = sortTypeString;
            sortBtnLabel_[i].MakePixelPerfect();
        }

        ChangeSortBtnBGState( eSortBtnState.NORMAL );
    }

    /// <summary>
    /// Callback from the wheel-dial popup: orderBy is the button index passed in
    /// SetWheelDialPopupInfo and outputIndex the chosen row in that button's option array.
    /// </summary>
    public void OnDel_SortComplete(int orderBy, int outputIndex) {
        // Buttons return to the normal look before any early return, so re-picking the current key
        // still clears the pressed state.
        ChangeSortBtnBGState( eSortBtnState.NORMAL, orderBy);

        CardSortUtil.eSortType sortTemp = CardSortUtil.eSortType.SORT_NONE;

        if( orderBy == 0 ) {
            sortTemp = Singleton<CardSortUtil>.Instance.GetSortType(_firstSortStrArr[outputIndex]);
            // Picking the key already in use changes nothing and skips the re-sort and refresh.
            if( sortTemp == _sortFirst ) {
                return;
            }

            _sortFirst = sortTemp;
            sortBtnLabel_[0].text = _firstSortStrArr[outputIndex];

            // A new first key discards the second key, because the second option list may have
            // been built from the old first key.
            _sortSecond = CardSortUtil.eSortType.SORT_NONE;
            sortBtnLabel_[1].text = UnitySingleton<StringManager>.Instance.Get(CardSortUtil.eSortType.SORT_NONE.ToString(), "Default");

            SortCard(_sortFirst);
            // Tells the player list to redraw with the newly sorted cards.
            UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.ForceUpdatePanel = true;
        } else {
            sortTemp = Singleton<CardSortUtil>.Instance.GetSortType(_secondSortStrArr[outputIndex]);
            if (sortTemp == _sortSecond) {
                return;
            }

            _sortSecond = sortTemp;
            sortBtnLabel_[1].text = _secondSortStrArr[outputIndex];

            // The second key is applied first and the first key last, so the first key sets the
            // final primary order; whether ties keep the second-key order depends on
            // CardSortUtil.SortCard.
            SortCard(_sortSecond);
            SortCard(_sortFirst);
            UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.ForceUpdatePanel = true;
        }
    }

    /// <summary>
    /// Chooses storage from the depth-1 index (RESERVE or INVEN) and card type from the depth-2
    /// index (0 batter, 1 pitcher, 2 staff); any other combination, such as a deck category, sorts
    /// nothing.
    /// </summary>
    private void SortCard(CardSortUtil.eSortType type) {
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] == (int)TeamInfoManager.eRosterCategory1.RESERVE) {
            if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 0)
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.BATTER, type);
            else if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 1)
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.PITCHER, type);
            else if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 2)
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.STAFF, type);
        } else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] == (int)TeamInfoManager.eRosterCategory1.INVEN ) {
            if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 0 )
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.INVEN, CardSortUtil.CardType.BATTER, type);
            else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 1 )
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.INVEN, CardSortUtil.CardType.PITCHER, type);
            else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 2 )
                Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.INVEN, CardSortUtil.CardType.STAFF, type);
        }
    }

    /// <summary>
    /// The button's GameObject name must be an integer string ("0" or "1"), or int.Parse throws
    /// before the popup opens.
    /// </summary>
    public void ClickSortBtn(GameObject callObj) {
        UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01" );

        // Any open sub-menu and the player list toggle are closed first so the popup is the only
        // active overlay.
        CloseTopCommonSubMenu();
        UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.ClickToggleCloseBtn(null);

        int selectIndex = 0;
        _wheelDialPopupIndex = int.Parse(callObj.name);

        IPopupWindow wheelDialPopup = UnitySingleton<PopupControl>.Instance.Open<WheelDialPopup>("WheelDialPopup");
        _wheelDialPopupClass = wheelDialPopup as WheelDialPopup;

        // 1차 정렬값 셋팅
        if( _wheelDialPopupIndex == 0 ) {
            // Here the depth-2 index picks the card type, with every value other than 0 or 1
            // treated as staff, unlike SortCard which ignores values above 2.
            if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 0 ) {
                _firstSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
            } else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 1 ) {
                _firstSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
            } else {
                _firstSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.STAFF, CardSortUtil.eSortType.SORT_COUNT).ToArray();
            }
        } else {
            // With no first key yet, the second button gets the same list as the first (SORT_COUNT
            // passed); otherwise the list is built with the current first key passed to
            // GetSortStringList.
            if ( _sortFirst == CardSortUtil.eSortType.SORT_NONE) {
                if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 0 ) {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
                } else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 1 ) {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
                } else {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.STAFF, CardSortUtil.eSortType.SORT_COUNT).ToArray();
                }
            } else {
                if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 0 ) {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, _sortFirst).ToArray();
                } else if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2] == 1 ) {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, _sortFirst).ToArray();
                } else {
                    _secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.STAFF, _sortFirst).ToArray();
                }
            }
        }

        // 정렬 스킬 휠다이얼 셋팅
        if( _wheelDialPopupIndex == 0 ) {
            // The wheel starts on the row whose text equals the button's current label, or on row
            // 0 if none matches.
            selectIndex = GetScrollIndexFromSortValue(sortBtnLabel_[0].text);

            _wheelDialPopupClass.SetWheelDialPopupInfo(  _firstSortStrArr, _wheelDialPopupIndex, selectIndex, OnDel_SortComplete );
        } else {
            selectIndex = GetScrollIndexFromSortValue(sortBtnLabel_[1].text);

            _wheelDialPopupClass.SetWheelDialPopupInfo( _secondSortStrArr, _wheelDialPopupIndex, selectIndex, OnDel_SortComplete);
        }

        // Only the button that opened the popup is drawn pressed; OnDel_SortComplete returns it to
        // normal.
        ChangeSortBtnBGState( eSortBtnState.ONPRESS, _wheelDialPopupIndex );
    }

    /// <summary>
    /// Converts a sort type to its localized text and finds that text in the active option list.
    /// </summary>
    private int GetScrollIndexFromSortValue( CardSortUtil.eSortType type ) {
        return GetScrollIndexFromSortValue( UnitySingleton<StringManager>.Instance.Get( type.ToString(), "Default" ) );
    }

    /// <summary>
    /// Searches the array of the button stored in _wheelDialPopupIndex, so that field and the array
    /// must be set first, as ClickSortBtn does. The match is an exact string compare; for example,
    /// a label holding the NONE text that is absent from the list yields 0, the same as a match on
    /// the first row.
    /// </summary>
    private int GetScrollIndexFromSortValue( string value ) {
        string[] sortTypestrArr = null;

        if( _wheelDialPopupIndex == 0 ) {
            sortTypestrArr = _firstSortStrArr;
        } else {
            sortTypestrArr = _secondSortStrArr;
        }

        for( int i = 0; i < sortTypestrArr.Length; ++i ) {
            if( sortTypestrArr[i] != value ) {
                continue;
            }

            return i;
        }

        return 0;
    }

    /// <summary>
    /// Depth-1 indices above THIRDDECK show the sort panel and hide the deck panel; THIRDDECK and
    /// below do the reverse. The deck class is refreshed either way.
    /// </summary>
    public void SwitchTopSetDeck()
    {

        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] > (int)TeamInfoManager.eRosterCategory1.THIRDDECK)
        {
            topSetDeck_.SetActive(false);
            sortPanel_.SetActive(true);
            UpdateInfo();
        }
        else
        {
            topSetDeck_.SetActive(true);
            sortPanel_.SetActive(false);
            UpdateInfo();
        }
    }
    #endregion

    #region TeamInfoRosterTopSetDeck 관련
    /// <summary>
    /// Returns true only when a sub-menu was open and the common menu exists to close it; otherwise
    /// nothing is touched.
    /// </summary>
    public bool CloseTopCommonSubMenu() {
        if (UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive == false) {
            return false;
        }

        if (_teamInfoCommonMenuR == null) {
            return false;
        }

        _teamInfoCommonMenuR.CloseSubMenu();
        return true;
    }

    public void UpdateInfo() {
        topSetDeckClass_.UpdateInfo();
    }

    public void CloseSetdeckPanel() {
        topSetDeckClass_.CloseDetailPanel();
    }

    #endregion

    #region Utilities
    /// <summary>
    /// Sets header texts and positions for the selected card type, then replaces label 0 with the
    /// reserve or inventory title when the depth-1 index is one of those two.
    /// </summary>
    public void SwitchHeaderUI() {
        switch( (TeamInfoManager.eRosterCategory2)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_2_RosterCategory2 ] ) {
            case TeamInfoManager.eRosterCategory2.BATTER: {
                    // From TRAINING onward the batter header is left as it is, and the return also
                    // skips the title override at the end.
                    if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] >= (int)TeamInfoManager.eCategory3.TRAINING ) {
                        return;
                    }

                    // Depth-3 values past the four batter headers are reset to 0 in the shared
                    // state; for example, 4 becomes 0 and the first last-column text is shown.
                    if( batterLastHeaderString.Length <= UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] ) {
                        UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] = 0;
                    }

                    headerLabel_[3].text = batterLastHeaderString[ UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] ];
                    headerLabel_[3].MakePixelPerfect();
                    headerLabel_[3].transform.localPosition = batterHeaderLabelPos[3];

                    // Batter labels 0 to 2 are repositioned without MakePixelPerfect, unlike the
                    // pitcher and staff branches.
                    for( int i = 0; i < 3; ++i ) {
                        headerLabel_[i].text = batterCommonHeaderString[i];

                        divSprite_[i].transform.localPosition = batterHeaderDivPos[i];
                        headerLabel_[i].transform.localPosition = batterHeaderLabelPos[i];
                    }
                }
                break;

            case TeamInfoManager.eRosterCategory2.PITCHER: {
                    // Both pitcher header arrays hold three entries, so this bound also keeps the
                    // index into pitcherLastHeaderString in range; a value of 3 or more is written
                    // back as 0.
                    if( pitcherCommonHeaderString.Length <= UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] ) {
                        UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] = 0;
                    }

                    headerLabel_[3].text = pitcherLastHeaderString[UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ]];
                    headerLabel_[3].MakePixelPerfect();
                    headerLabel_[3].transform.localPosition = pitcherHeaderLabelPos[3];

                    for( int i = 0; i < 3; ++i ) {
                        headerLabel_[i].text = pitcherCommonHeaderString[i];
                        headerLabel_[i].MakePixelPerfect();

                        // Depth-3 index 0 uses the stat layout and any other value the potential
                        // layout, for both dividers and labels.
                        if( UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[ (int)TeamInfoManager.eCategoryDepth.DEPTH_3_TeamInfoCategory ] == 0 ) {
                            divSprite_[i].transform.localPosition = pitcherStatHeaderDivPos[i];
                            headerLabel_[i].transform.localPosition = pitcherHeaderLabelPos[i];
                        } else {
                            divSprite_[i].transform.localPosition = pitcherPotentialHeaderDivPos[i];
                            headerLabel_[i].transform.localPosition = pitcherHeaderLabelPotentialPos[i];
                        }
                    }
                }
                break;

            case TeamInfoManager.eRosterCategory2.STAFF: {
                    // Staff uses all four labels, but a divider is moved only while the index is
                    // inside divSprite_.
                    for( int i = 0; i < 4; ++i ) {
                        headerLabel_[i].text = staffHeaderString[i];
                        headerLabel_[i].MakePixelPerfect();

                        if( i < divSprite_.Length ) {
                            divSprite_[i].transform.localPosition = staffHeaderDivPos[i];
                        }

                        headerLabel_[i].transform.localPosition = staffHeaderLabelPos[i];
                    }
                }
                break;
        }
        // Runs after every branch except the batter early return, overwriting the first column
        // text set above.
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] == (int)TeamInfoManager.eRosterCategory1.RESERVE)
        {
            headerLabel_[0].text = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_TITLE_RESERVE", "Default");
        }
        else if(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[(int)TeamInfoManager.eCategoryDepth.DEPTH_1_RosterCategory1] == (int)TeamInfoManager.eRosterCategory1.INVEN )
        {
            headerLabel_[0].text = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_TITLE_INVEN", "Default");
        }
    }

    /// <summary>
    /// btnIndex matters only for ONPRESS; NORMAL resets every button regardless of it.
    /// </summary>
    private void ChangeSortBtnBGState(eSortBtnState state, int btnIndex = 0) {
        switch( state ) {
            case eSortBtnState.NORMAL: {
                    for( int i = 0; i < sortBtnBG_.Length; ++i ) {
                        sortBtnBG_[i].spriteName = "Etc_Tab_SortBtn_nomal";
                        sortBtnLabel_[i].color = _colorBlack;
                    }
                }
                break;

            case eSortBtnState.ONPRESS: {
                    for(int i = 0; i < sortBtnBG_.Length; ++i ) {
                        if( i == btnIndex ) {
                            sortBtnBG_[i].spriteName = "Etc_Tab_SortBtn_select";
                            sortBtnLabel_[i].color = _colorWhite;
                        } else {
                            sortBtnBG_[i].spriteName = "Etc_Tab_SortBtn_nomal";
                            sortBtnLabel_[i].color = _colorBlack;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Builds the common menu under this object's parent. Setting transform.parent keeps world
    /// values, so local position, rotation and scale are set afterwards to place it at (0, 480, 0)
    /// with no rotation and unit scale.
    /// </summary>
    private void CreateTeamInfoCommonMenu() {
        GameObject gObj = null;
        gObj = ResourceLoader.Load<GameObject>("Prefab/TeamInfo/TeamInfoCommonMenuR");
        gObj = Instantiate(gObj) as GameObject;
        gObj.transform.parent = transform.parent;
        gObj.transform.localPosition = new Vector3(0, 480, 0);
        gObj.transform.localRotation = Quaternion.identity;
        gObj.transform.localScale = Vector3.one;
        gObj.SetActive(true);

        _teamInfoCommonMenuR = gObj.GetComponent<TeamInfoCommonMenuR>();
        // A menu button press closes the player list's toggle through the same handler
        // ClickSortBtn calls.
        _teamInfoCommonMenuR.onMenuButton = UnitySingleton<TeamInfoManager>.Instance.PlayerListPanel.ClickToggleCloseBtn;
    }

    /// <summary>
    /// Fixed local positions for each header layout: three dividers and four labels per layout,
    /// read by SwitchHeaderUI by index.
    /// </summary>
    private void SetHeaderDivPos() {
        batterHeaderDivPos = new Vector3[3];
        batterHeaderDivPos[0] = new Vector3(-310f, 0f, 0f);
        batterHeaderDivPos[1] = new Vector3(-24f, 0f, 0f);
        batterHeaderDivPos[2] = new Vector3(18f, 0f, 0f);

        pitcherStatHeaderDivPos = new Vector3[3];
        pitcherStatHeaderDivPos[0] = new Vector3(-310f, 0f, 0f);
        pitcherStatHeaderDivPos[1] = new Vector3(-122f, 0f, 0f);
        pitcherStatHeaderDivPos[2] = new Vector3(-82f, 0f, 0f);

        pitcherPotentialHeaderDivPos = new Vector3[3];
        pitcherPotentialHeaderDivPos[0] = new Vector3(-310f, 0f, 0f);
        pitcherPotentialHeaderDivPos[1] = new Vector3(-44f, 0f, 0f);
        pitcherPotentialHeaderDivPos[2] = new Vector3(-1f, 0f, 0f);

        staffHeaderDivPos = new Vector3[3];
        staffHeaderDivPos[0] = new Vector3(-296f, 0f, 0f);
        staffHeaderDivPos[1] = new Vector3(-57f, 0f, 0f);
        staffHeaderDivPos[2] = new Vector3(-22f, 0f, 0f);

        batterHeaderLabelPos = new Vector3[4];
        batterHeaderLabelPos[0] = new Vector3(-334f, 0f, 0f);
        batterHeaderLabelPos[1] = new Vector3(-167f, 0f, 0f);
        batterHeaderLabelPos[2] = new Vector3(-4f, 0f, 0f);
        batterHeaderLabelPos[3] = new Vector3(180f, 0f, 0f);

        pitcherHeaderLabelPos = new Vector3[4];
        pitcherHeaderLabelPos[0] = new Vector3(-334f, 0f, 0f);
        pitcherHeaderLabelPos[1] = new Vector3(-210f, 0f, 0f);
        pitcherHeaderLabelPos[2] = new Vector3(-102f, 0f, 0f);
        pitcherHeaderLabelPos[3] = new Vector3(133f, 0f, 0f);

        pitcherHeaderLabelPotentialPos = new Vector3[4];
        pitcherHeaderLabelPotentialPos[0] = new Vector3(-334f, 0f, 0f);
        pitcherHeaderLabelPotentialPos[1] = new Vector3(-173f, 0f, 0f);
        pitcherHeaderLabelPotentialPos[2] = new Vector3(-22f, 0f, 0f);
        pitcherHeaderLabelPotentialPos[3] = new Vector3(133f, 0f, 0f);

        staffHeaderLabelPos = new Vector3[4];
        staffHeaderLabelPos[0] = new Vector3(-332f, 0f, 0f);
        staffHeaderLabelPos[1] = new Vector3(-171f, 0f, 0f);
        staffHeaderLabelPos[2] = new Vector3(-37f, 0f, 0f);
        staffHeaderLabelPos[3] = new Vector3(180f, 0f, 0f);
    }
    #endregion
}
