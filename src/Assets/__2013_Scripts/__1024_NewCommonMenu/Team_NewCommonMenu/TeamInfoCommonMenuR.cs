/*
 * Builds and drives a two-level team-info menu, laid out as a 5-column by 6-row grid of buttons
 * cloned from one prefab. Row 0 of each column is a fixed header that toggles its column open or
 * shut. Rows 1 to 5 are selectable entries whose text, sprites and team logos come from the
 * TeamInfoManager singleton's category arrays. Every button press reaches ClickMenuBtn with the
 * button's GameObject, whose name holds its column and row digits; the choice is written into
 * TeamInfoManager.selectCategryIndex, which the refresh methods then read. Start builds the grid
 * before calling ClickMenuBtn(null), which picks the entry from the current scene name, and while
 * a column is open the component is registered with BackEventManager so the back key closes it.
 */
using UnityEngine;
//using UnityUtils;
using System;

public class TeamInfoCommonMenuR : UnityBehaviour, IBackEventListener
{
    /// <summary>
    /// Buttons sit on a grid that starts at (-282, 0) in the parent's local space. They are spaced
    /// 140 apart across columns and 120 downward across rows, and CreateAllBtn computes each
    /// position from these values.
    /// </summary>
    private const float _btnStartX = -282f;
    private const float _btnStartY = 0f;
    private const float _baseBtnYSize = 120f;
    private const float _baseBtnXSize = 140f;
    /// <summary>
    /// Both counts stay below 10 because each button's name is its column digit followed by its row
    /// digit, and ClickMenuBtn splits that name with / 10 and % 10. _maxBtnCount equals 5 × 6.
    /// </summary>
    private const int _maxColumnCount = 5;
    private const int _maxRowCount = 6;
    private const int _maxBtnCount = 30;

    public Action<GameObject> onMenuButton; // Delegate callback.

    public Transform allBtnParent_;
    /// <summary>
    /// The three arrays are indexed [column, row] and filled together by CreateAllBtn, so the same
    /// cell in each refers to the same button.
    /// </summary>
    private Transform[,] _allBtnTran;
    private GameObject[,] _allBtnObj;
    private CommonMenuBaseBtn[,] _allBtnClass;
    /// <summary>
    /// The prefab, loaded once by CheckBaseBtnLoad and cloned for every cell.
    /// </summary>
    private GameObject _baseBtnObj;

    /// <summary>
    /// Scratch values for the current press: the parsed name, its column (tens digit) and its row
    /// (units digit). tempIsFixed is used only while the buttons are being built.
    /// </summary>
    private int tempCallIndex;
    private int tempColumnIndex;
    private int tempRowIndex;
    private bool tempIsFixed;

    /// <summary>
    /// Number of columns that have content for the current main category, computed by
    /// CheckActiveColumnCount. SetSubMenuBtn and SetCateMenuBtn treat columns below this count as
    /// in use.
    /// </summary>
    private int _curTabColumnMaxCount;
    /// <summary>
    /// Per-column open flags, toggled by ShowActiveSubMenu. Every flag starts true, so the first
    /// toggle on a column closes it.
    /// </summary>
    private bool[] _isColumnActive;
    /// <summary>
    /// _isSceneChange is passed to TeamInfoManager.SwitchPanel, and _isInit marks the call from
    /// Start, where no button was pressed.
    /// </summary>
    private bool _isSceneChange;
    private bool _isInit;
    // --------------------------------------------------------------------- //
    #region MonoBehaviour function.
    public void Start()
    {
        // The grid must exist before ClickMenuBtn(null), which indexes _allBtnClass to apply the
        // scene's default selection.
        CreateAllBtn();
        ClickMenuBtn(null);

        GameObjectUtil.SetLayerRecursively(gameObject, LayerMask.NameToLayer("UI_Popup"));
    }
    #endregion

    // --------------------------------------------------------------------- //
    #region - Back button process -
    public void OnBackEvent()
    {
        // Turn off the 2nd menu when the back key is pressed.
        CloseSubMenu();
    }
    #endregion

    #region - Close SubMenu(Column) -
    /// <summary>
    /// Hides every non-fixed button and clears all column flags, so only the header buttons stay
    /// visible. ShowActiveSubMenu(-1) then toggles no column and resets the header sprites to
    /// NORMAL.
    /// </summary>
    public void CloseSubMenu()
    {
        // Unregisters only when the flag shows an open menu, keeping Register and UnRegister
        // paired.
        if (UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive)
        {
            // The open 2nd menu is registered with BackEvent, so unregister it.
            Singleton<BackEventManager>.Instance.UnRegister(this);
        }

        // Turn off the 2nd menu.
        UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive = false;

        for(int i = 0; i < _maxColumnCount; ++i)
        {
            _isColumnActive[i] = false;
            for (int j = 0; j < _maxRowCount; ++j)
            {
                // Except for fixed button.
                if (_allBtnClass[i, j].IsFixed) continue;

                _allBtnObj[i, j].SetActive(false);
            }
        }

        ShowActiveSubMenu(-1);
    }
    #endregion

    /// <summary>
    /// Handles every button press, with callObj as the pressed button, and also the initial setup,
    /// with callObj null. A header press plays a sound and toggles its column. An entry press
    /// stores row - 1 as that column's selection, switches the panel, rebuilds the grid and
    /// headers, and toggles the column shut. For example, the button named "21" gives column 2, row
    /// 1, so selectCategryIndex[2] becomes 0.
    /// </summary>
    public void ClickMenuBtn(GameObject callObj)
    {
        if (callObj != null)
        {
            tempCallIndex = int.Parse(callObj.name);
            _isInit = false;
        }
        else
        {
            // With no button pressed, the entry comes from the scene name: TeamInfoRoster,
            // TeamInfoItem and TeamInfoFusion map to column 0, rows 1 to 3. Any other scene leaves
            // tempCallIndex unchanged, which is 0 on the first call. That is column 0's fixed
            // header, so the call only toggles that column.
            _isInit = true;
            if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoRoster")
            {
                tempCallIndex = 1;
            }
            else if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoItem")
            {
                tempCallIndex = 2;
            }
            else if (UnitySingleton<SceneManager>.Instance.CurrentSceneName == "TeamInfoFusion")
            {
                tempCallIndex = 3;
            }
        }
        _isSceneChange = false;
        // Splits the two-digit name: "13" gives column 1, row 3.
        tempColumnIndex = tempCallIndex / 10;
        tempRowIndex = tempCallIndex % 10;

        // A scene change is flagged only when the pressed entry is a main category (column 0) that
        // differs from the current one; row 1 corresponds to index 0. Picking the main category
        // already selected, or any sub entry, switches the panel without it.
        if (tempColumnIndex == 0 && !_isInit && UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[tempColumnIndex] != tempRowIndex - 1)
        {
            _isSceneChange = true;	
        }

        // Listeners are told of every press before it is handled, and they receive null rather
        // than the button.
        if (onMenuButton != null)
        {
            onMenuButton(null);
        }

        // Row 0 of every column is fixed, so this branch handles header presses.
        if (_allBtnClass[tempColumnIndex, tempRowIndex].IsFixed)
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
            ShowActiveSubMenu(tempColumnIndex);
        }
        else
        {
            // The selection must be stored before SwitchPanel and before the refreshes, since all
            // of them read selectCategryIndex.
            UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[tempColumnIndex] = tempRowIndex - 1;
            UnitySingleton<TeamInfoManager>.Instance.SwitchPanel(_isSceneChange);

            // The column count has to be set first, because SetSubMenuBtn and SetCateMenuBtn read
            // it. Contents are refreshed before ShowActiveSubMenu sets sprites and visibility.
            // ShowActiveSubMenu then toggles the pressed column shut; on the call from Start,
            // column 0's flag starts true, so it closes as well.
            CheckActiveColumnCount();
            SetSubMenuBtn(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0]);
            ShowActiveSubMenu(tempColumnIndex);

            SetCateMenuBtn(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0]);

        }
        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }

    #region - Refresh Category button -
    /// <summary>
    /// Refreshes the header (row 0) of each in-use column to show its current selection. Column 0
    /// shows the selected main category, and column i shows entry selectCategryIndex[i] from sub
    /// list i - 1 of the current tab. A stored selection past the end of its list is first reset to
    /// 0; for example, index 4 in a list of 3 becomes 0.
    /// </summary>
    private void SetCateMenuBtn(int curTabIndex)
    {
        for (int i = 0; i < _curTabColumnMaxCount; ++i)
        {
            if (i == 0)
            {
                _allBtnClass[i, 0].RefreshBtnInfo(true,
                                                  UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnSpriteName[UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i]],
                                                  UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnString[UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i]],
            	                                  string.Empty,
            	                                  false,
            	                                  string.Empty);
            }
            else
            {
                if (i - 1 < UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex].Length)
                {
                    if (UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex][i - 1].Length <= UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i])
                    {
                        UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i] = 0;
                    }
                    _allBtnClass[i, 0].RefreshBtnInfo(true,
                                                      UnitySingleton<TeamInfoManager>.Instance.subMenuBtnIconSpriteName[curTabIndex][i - 1][UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i]],
                                                      UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex][i - 1][UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[i]],
            	                                      string.Empty,
            	                                      false,
            	                                      string.Empty);
                }
            }
        }

        // When main category 0 is selected and one of the first three entries of column 1 is
        // chosen, the column 1 header is drawn again with that deck's team logo, atlas and year
        // label. In this case curTabIndex is also 0, because callers pass selectCategryIndex[0].
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0] == 0 && UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] < 3)
        {
            _allBtnClass[1, 0].RefreshBtnInfo(true,
                                              GetTeamLogoSpriteName(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1]),
                                              UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[0][curTabIndex][UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1]],
            	                              GetSetDeckYearLabel(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1]),
            	                              true,
            	                              GetTeamLogoAtlasName(UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1])
                                              );
        }
    }
    #endregion

    #region - Refresh buttons in a column -
    /// <summary>
    /// Rebuilds every cell's content for main category curTabIndex. Each cell is first cleared and
    /// disabled, and fixed headers in in-use columns are re-enabled with empty content. Column 0
    /// entries take main category j - 1, and entries in column i take item j - 1 of sub list i - 1
    /// when both indexes are in range; cells outside the data stay disabled.
    /// </summary>
    private void SetSubMenuBtn(int curTabIndex)
    {
        for (int i = 0; i < _maxColumnCount; ++i)
        {
            for (int j = 0; j < _maxRowCount; ++j)
            {
                _allBtnClass[i, j].RefreshBtnInfo(false,
                                                  string.Empty, string.Empty, string.Empty,
                                                  false, string.Empty);

                if (_allBtnClass[i, j].IsFixed && i < _curTabColumnMaxCount)
                {
                    _allBtnClass[i, j].RefreshBtnInfo(true,
                                                      string.Empty, string.Empty, string.Empty,
                                                      false, string.Empty);
                }
                else
                {
                    _allBtnClass[i, j].RefreshBtnInfo(false,
                                                      string.Empty, string.Empty, string.Empty,
                                                      false, string.Empty);
                }

                // Row 0 never gets content here because every row 0 button is fixed, so j - 1 is
                // never -1 when an entry is filled.
                if (i == 0)
                {
                    if (j - 1 < UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnString.Length && !_allBtnClass[i, j].IsFixed)
                    {
                        _allBtnClass[i, j].RefreshBtnInfo(true,
                                                          UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnSpriteName[j - 1],
                                                          UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnString[j - 1],
            	                                          string.Empty,
            	                                          false,
            	                                          string.Empty);
                    }
                }

                else
                {
                    if (i - 1 < UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex].Length &&
                        j - 1 < UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex][i - 1].Length &&
                        !_allBtnClass[i, j].IsFixed)
                    {
                        // Under main category 0, rows 1 to 3 of column 1 stand for decks 0 to 2
                        // and show that deck's logo, year label and atlas.
                        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0] == 0 && i == 1 && j < 4)
                        {
                            _allBtnClass[i, j].RefreshBtnInfo(true,
                                                              GetTeamLogoSpriteName(j - 1),
                                                              UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[0][curTabIndex][j - 1],
            	                                              GetSetDeckYearLabel(j - 1),
            	                                              true,
            	                                              GetTeamLogoAtlasName(j - 1)
                                                              );
                        }
                        else
                        {
                            _allBtnClass[i, j].RefreshBtnInfo(true,
                                                              UnitySingleton<TeamInfoManager>.Instance.subMenuBtnIconSpriteName[curTabIndex][i - 1][j - 1],
                                                              UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[curTabIndex][i - 1][j - 1],
            	                                              string.Empty,
            	                                              false,
            	                                              string.Empty);
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region - Check active column count -
    /// <summary>
    /// Counts column 0 when any main category exists, then adds one for each non-empty sub list of
    /// the selected main category. For example, 4 main categories with sub lists of lengths 3, 0
    /// and 2 give a count of 3.
    /// </summary>
    private void CheckActiveColumnCount()
    {
        _curTabColumnMaxCount = 0;

        if (UnitySingleton<TeamInfoManager>.Instance.mainCategoryBtnString.Length > 0)
        {
            ++_curTabColumnMaxCount;
        }

        for (int i = 0; i < UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0]].Length; ++i)
        {
            if (UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0]][i].Length > 0)
            {
                ++_curTabColumnMaxCount;
            }
        }
    }
    #endregion

    #region - Turn on/off the 2nd(sub) menu buttons -
    /// <summary>
    /// Toggles column columnIndex and copies its new state into IsSubMenuActive; -1 or any
    /// out-of-range value toggles nothing. All other columns are closed. Each enabled header then
    /// shows CLICK if its column is open and NORMAL otherwise, the selected entry of the toggled
    /// column shows DEFALUT, and the remaining entries show NORMAL. Entry buttons are visible only
    /// in the open column. The back-event registration is removed at the start and added again at
    /// the end only if a menu remains open.
    /// </summary>
    private void ShowActiveSubMenu(int columnIndex)
    {
        if (UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive)
        {
            // An open 2nd menu is registered with BackEvent, so unregister it first.
            Singleton<BackEventManager>.Instance.UnRegister(this);
        }
        
        if (0 <= columnIndex && columnIndex < _maxColumnCount)
        {
            _isColumnActive[columnIndex] = !_isColumnActive[columnIndex];
            UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive = _isColumnActive[columnIndex];
        }

        for (int i = 0; i < _maxColumnCount; ++i)
        {
            if (i != columnIndex)
            {
                _isColumnActive[i] = false;
            }

            for (int j = 0; j < _maxRowCount; ++j)
            {
                // Disabled buttons keep their current sprite and visibility.
                if (!_allBtnClass[i, j].IsEnable)
                {
                    // Skip inactive button.
                    continue;
                }

                if (_allBtnClass[i, j].IsFixed)
                {
                    if (_isColumnActive[i])
                    {
                        _allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.CLICK);
                    }
                    else
                    {
                        _allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.NORMAL);
                    }
                }
                else
                {
                    // Rows are offset by one from selections, so row 3 matches selection index 2.
                    if (i == columnIndex && j - 1 == UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[columnIndex])
                    {
                        _allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.DEFALUT);
                    }
                    else
                    {
                        _allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.NORMAL);
                    }

                    _allBtnObj[i, j].SetActive(_isColumnActive[i]);
                }
            }
        }

        if (UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive)
        {
            // While the 2nd menu is open, it's registered with BackEvent.
            Singleton<BackEventManager>.Instance.Register(this);
        }
    }
    #endregion

    /// <summary>
    /// Fills the given sprite and label with deck deckIndex's team logo, at 128 size, and its year
    /// text. Only decks 0 to 2 are handled, and nothing changes if the atlas frame cannot be found.
    /// With no deck info, the method uses an empty logo, league code 7 and an empty year.
    /// </summary>
    private void SetSetdeckIcon(int deckIndex, UISprite logoImage, UILabel yearLabel)
    {
        if (deckIndex > 2)
            return;

        GameObject atalsFrame = SetdeckUtil.GetSetdeckAtlasFrame();

        if (atalsFrame == null)
            return;

        logoImage.atlas = atalsFrame.GetComponent<UIAtlas>();

        SetdeckInfoPlayer info = SetdeckUtil.GetSetdeckInfo(deckIndex) as SetdeckInfoPlayer;

        string logo = string.Empty;
        int leagueCode = 7;
        string year = string.Empty;

        if (info != null)
        {
            logo = info.logo;
            leagueCode = info.leagueCode;

            // Certain year values map to fixed labels, and any other year is shown as its number.
            if (info.year == 6666)
            {
                year = "Basic";
            }
            else if (info.year == 4444)
            {
                year = "LINE";
            }
            else if (info.year == 3333)
            {
                year = "ALL";
            }
            else if (info.year == 7777)
            {
                year = "ALL";
            }
            else
            {
                year = info.year.ToString();
            }
        }

        logoImage.spriteName = SetdeckUtil.GetSetdeckTeamLogoFileName(logo, leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_128);
        // Clears the padding of the chosen sprite in the atlas before MakePixelPerfect sizes the
        // image.
        logoImage.atlas.GetSprite(logoImage.spriteName).SetPadding(0, 0, 0, 0);

        logoImage.gameObject.SetActive(true);
        logoImage.MakePixelPerfect();
        yearLabel.text = year;
    }

    /// <summary>
    /// Returns the sprite name of deck deckIndex's team logo at 512 size. With no deck info, it
    /// passes an empty logo and league code 0 to SetdeckUtil.
    /// </summary>
    private string GetTeamLogoSpriteName(int deckIndex)
    {
        string logo = string.Empty;
        int leagueCode = 0;

        SetdeckInfoPlayer info = SetdeckUtil.GetSetdeckInfo(deckIndex) as SetdeckInfoPlayer;

        if (info != null)
        {
            logo = info.logo;
            leagueCode = info.leagueCode;
        }

        return SetdeckUtil.GetSetdeckTeamLogoFileName(logo, leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_512);
    }

    /// <summary>
    /// Uses the same inputs as GetTeamLogoSpriteName but returns the atlas file name, which the
    /// button receives alongside the sprite name.
    /// </summary>
    private string GetTeamLogoAtlasName(int deckIndex)
    {
        string logo = string.Empty;
        int leagueCode = 0;

        SetdeckInfoPlayer info = SetdeckUtil.GetSetdeckInfo(deckIndex) as SetdeckInfoPlayer;

        if (info != null)
        {
            logo = info.logo;
            leagueCode = info.leagueCode;
        }

        return SetdeckUtil.GetSetdeckTeamLogoAtlasFileName(logo, leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_512);
    }

    /// <summary>
    /// Returns the year text for deck deckIndex, or an empty string when the deck has no info.
    /// Besides the fixed labels also used in SetSetdeckIcon, pairs of values map to decade labels;
    /// any other year is returned as its number.
    /// </summary>
    private string GetSetDeckYearLabel(int deckIndex)
    {
        string year = string.Empty;

        SetdeckInfoPlayer info = SetdeckUtil.GetSetdeckInfo(deckIndex) as SetdeckInfoPlayer;

        if (info == null)
            return year;

        if (info.year == 6666)
        {
            year = "Basic";
        }
        else if (info.year == 4444)
        {
            year = "LINE";
        }
        else if (info.year == 3333)
        {
            year = "ALL";
        }
        else if (info.year == 7777)
        {
            year = "ALL";
        }
        else if (info.year == 6668 || info.year == 6672)
        {
            year = "80's";
        }
        else if (info.year == 6669 || info.year == 6673)
        {
            year = "90's";
        }
        else if (info.year == 6670 || info.year == 6674)
        {
            year = "00's";
        }
        else if (info.year == 6671 || info.year == 6675)
        {
            year = "10's";
        }
        else
        {
            year = info.year.ToString();
        }

        return year;
    }
    
    #region - Create buttons -
    /// <summary>
    /// Clones the prefab into all 30 cells, names each by its column and row digits, and places it
    /// on the grid. For example, cell [2, 3] is named "23" and placed at (-2, -360). Only row 0 is
    /// marked fixed, and nothing is created if the prefab fails to load.
    /// </summary>
    private void CreateAllBtn()
    {
        if (CheckBaseBtnLoad()) return;

        _isColumnActive = new bool[_maxColumnCount];
        
        _allBtnTran = new Transform[_maxColumnCount, _maxRowCount];
        _allBtnObj = new GameObject[_maxColumnCount, _maxRowCount];
        _allBtnClass = new CommonMenuBaseBtn[_maxColumnCount, _maxRowCount];

        for (int i = 0; i < _maxColumnCount; ++i)
        {
            _isColumnActive[i] = true;

            for (int j = 0; j < _maxRowCount; ++j)
            {
                _allBtnObj[i, j] = Instantiate(_baseBtnObj) as GameObject;
                _allBtnTran[i, j] = _allBtnObj[i, j].transform;
                // The parent is set first, so the local position, rotation and scale that follow
                // are relative to allBtnParent_.
                _allBtnTran[i, j].parent = allBtnParent_;
                _allBtnTran[i, j].localPosition = new Vector3(_btnStartX + _baseBtnXSize * i, _btnStartY - _baseBtnYSize * j, 0f);
                _allBtnTran[i, j].localRotation = Quaternion.identity;
                _allBtnTran[i, j].localScale = Vector3.one;

                _allBtnTran[i, j].name = string.Format("{0}{1}", i, j);

                _allBtnClass[i, j] = _allBtnTran[i, j].GetComponent<CommonMenuBaseBtn>();

                if (j <= 0)
                {
                    tempIsFixed = true;
                }
                else
                {
                    tempIsFixed = false;
                }

                // Each button is given this component and the name of ClickMenuBtn, the handler
                // that decodes the button's name.
                _allBtnClass[i, j].InitBtnInfo(string.Empty,
                                               string.Empty,
                                               this,
                                               "ClickMenuBtn",
                                               tempIsFixed,
                                               true);
            }
        }
    }

    /// <summary>
    /// Returns true when the prefab could not be loaded, which makes CreateAllBtn stop. A prefab
    /// that loads is cached and not loaded again.
    /// </summary>
    private bool CheckBaseBtnLoad()
    {
        if (_baseBtnObj == null)
        {
            _baseBtnObj = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CommonMenuBaseBtn");
        }
        if (_baseBtnObj == null)
        {
            return true;
        }
        return false;
    }
    #endregion
}
