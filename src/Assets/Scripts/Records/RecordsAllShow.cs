/*
 * Shows a ranked derby record table, season or hall of fame, with up to 100 entries drawn by a
 * pool of 16 reused rows. Each row is split across a vertical-only fixed panel (rank, card name,
 * team) and a second panel that can also scroll sideways (home run count, distance, stadium). A
 * Show method builds the pool once, resets all panels to the top, clears cached data and requests
 * page 1. Update turns the fixed panel's scroll offset into a first visible rank and refreshes on
 * change. RefreshScrollObj fills rows from RecordDataManger and requests the first missing page,
 * whose callback refreshes again.
 */
using UnityEngine;

public class RecordsAllShow : UnityBehaviour
{
    //------------------------------------------------------------------------------
    // member Var :
    //------------------------------------------------------------------------------

    #region Constants

    private const int _maxRankCount         = 100;
    /// <summary>
    /// Size of the row pool; every per-row array below has this length, and any index at or above
    /// it is ignored by SetActiveScrollObject.
    /// </summary>
    private const int _maxScrollObjectCount = 16;
    #endregion
    public GameObject  baseFixedScrollObj_;
    public GameObject  baseHorizontalScrollObj_;
    public Transform   fixedScrollTran_;
    public Transform   horizontalScrollTran_;
    public Transform   horizontalHeaderScrollTran_;
    public UIPanel     fixedScrollPanel_;
    public UIPanel     horizontalScrollPanel_;
    public UIPanel     horizontalHeaderScrolPanel_;
    public UIScrollView fixedScrollView_;
    public UIScrollView horizontalScrollView_;
    public UIScrollView horizontalHeaderScrollView_;
    public Transform   fixedScrollParent_;
    public Transform   horizontalScrollParent_;
    public UISprite    fixedDummySprite_;
    public UISprite    horizontalDummySprite_;
    public GameObject  sortBtnObj_;
    public UISprite    sortBtnSprite_;
    public UILabel     sortBtnLabel_;

    private GameObject _wheelDialPopupObj;

    private Transform[] _fixedScrollObjTran;
    private Transform[] _horizontalScrollObjTran;

    private UILabel[] _rankLabel;
    private UILabel[] _cardName;
    private UILabel[] _teamName;
    private UILabel[] _homerunCount;
    private UILabel[] _distance;
    private UILabel[] _stadium;

    /// <summary>
    /// First visible rank index derived from the fixed panel's scroll offset, and the last value a
    /// refresh was run for; Update refreshes only when they differ.
    /// </summary>
    private int  _curPassCount;
    private int  _prePassCount;
    private bool _isCreateScrollObj;
    /// <summary>
    /// Set while the current drag is locked sideways; Update skips refreshing then, since the
    /// vertical position is not changing.
    /// </summary>
    private bool _isHorizontal;
    /// <summary>
    /// Armed when a press is released so that the next drag decides the scroll axis once.
    /// </summary>
    private bool _isCheckMoveMent;

    private int _recordCount;

    private Color32 _colorBlack = new Color32( 0, 0, 0, 255 );
    private Color32 _colorWhite = new Color32( 255, 255, 255, 255 );

    /// <summary>
    /// Row spacing and the y of rank 0; rank n sits at 265 - 60n in panel space, e.g. rank 3 at 85.
    /// </summary>
    private float _scrollObjGapY   = 60;
    private float _scrollObjStartY = 265;

    /// <summary>
    /// Axis masks assigned to UIScrollView.customMovement; the zero vector stops a view from
    /// moving.
    /// </summary>
    private Vector2 _vertical = new Vector2( 0f, 1f );
    private Vector2 _horizontal = new Vector2( 1f, 0f );
    private Vector2 _lockMove = Vector2.zero;

    string[] testSortString = { "123", "456", "789" };

    /// <summary>
    /// Chooses which list, season or hall of fame, RefreshScrollObj reads from and requests pages
    /// for.
    /// </summary>
    private bool isSeason = true;
    //------------------------------------------------------------------------------
    // member function :
    //------------------------------------------------------------------------------

    #region UnityCallBackFunctions

    //------------------------------------------------------------------------------
    /// <summary>
    /// UnityCallBackFunc_Awake
    /// </summary>

    public void Awake()
    {
        isSeason = true;

        _recordCount = 0;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// UnityCallBackFunc_Update
    /// </summary>

    public void Update()
    {
        // Integer division truncates, so an offset of 185 gives 185 / 60 = 3, meaning rank index 3
        // is the first pooled row.
        _curPassCount = (int)(fixedScrollTran_.localPosition.y / _scrollObjGapY);

        // Refreshing is skipped while dragging sideways, when the visible rank is unchanged, or
        // when the panel is pulled above the top.
        if( _isHorizontal || _curPassCount == _prePassCount || 0f > fixedScrollTran_.localPosition.y )
            return;

        _prePassCount = _curPassCount;

        RefreshScrollObj( _curPassCount );
    }

    #endregion

    //------------------------------------------------------------------------------
    /// <summary>
    /// 시즌 순위 표를 보여줍니다.
    /// </summary>

    public void ShowSeasonRankList()
    {
        // Rows are built lazily on the first show and then reused for both season and hall-of-fame
        // lists.
        if( !_isCreateScrollObj )
        {
            CreateScrollObj();
        }

        InitRepositionScrollPanel();

        isSeason = true;
        // Cached records are cleared before page 1 is requested, so the refresh below runs against
        // an empty list until OnResponseSeason refreshes again.
        UnitySingleton<RecordDataManger>.Instance.ClearSeasonList();

        UnitySingleton<RecordDataManger>.Instance.RequestDerbySeasonPage( 1,
                                                                          MaGuPacketLib.Enum.eDerbyRecordIndex.RecIdx_HOMERUNDERBY_CNT,
                                                                          OnResponseSeason );

        RefreshScrollObj( 0 );
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 명예의 전당 순위 표를 보여줍니다.
    /// </summary>

    public void ShowFameRankList()
    {
        // Same sequence as the season list, but isSeason is cleared so refreshes read hall-of-fame
        // data and page requests go to the fame endpoint.
        if( !_isCreateScrollObj )
        {
            CreateScrollObj();
        }

        InitRepositionScrollPanel();

        isSeason = false;
        UnitySingleton<RecordDataManger>.Instance.ClearSeasonList();

        UnitySingleton<RecordDataManger>.Instance.RequestDerbyFamePage( 1,
                                                                        MaGuPacketLib.Enum.eDerbyRecordIndex.RecIdx_HOMERUNDERBY_CNT,
                                                                        OnResponseFame );

        RefreshScrollObj( 0 );
    }

    public void OnDisable()
    {
        sortBtnObj_.SetActive( false );
    }

    //------------------------------------------------------------------------------

    public void OnDrag( Vector2 delta )
    {
        // Only the first drag event after a release picks the axis; later events in the same drag
        // keep that lock.
        if( !_isCheckMoveMent ) return;

        // A mostly sideways drag freezes the fixed panel and moves both the row and header panels
        // horizontally; otherwise the fixed and row panels scroll together vertically while the
        // header stays still.
        if( Mathf.Abs(delta.y) < Mathf.Abs( delta.x ) )
        {
            _isHorizontal = true;

            fixedScrollView_.customMovement = _lockMove;
            horizontalScrollView_.customMovement = _horizontal;
            horizontalHeaderScrollView_.customMovement = _horizontal;
        }

        else
        {
            _isHorizontal = false;

            fixedScrollView_.customMovement = _vertical;
            horizontalScrollView_.customMovement = _vertical;
            horizontalHeaderScrollView_.customMovement = _lockMove;
        }

        _isCheckMoveMent = false;
    }

    public void OnPress( bool state )
    {
        if( !state )
        {
            _isCheckMoveMent = true;
        }
    }

    //------------------------------------------------------------------------------

    /// <summary>
    /// 전광판 정렬 팝업 호출
    /// </summary>
    public void ClickAllShowSort()
    {

    }

    //------------------------------------------------------------------------------

    public void CallBackWheelDialPopup( string str )
    {
        // "NONE" keeps the current label text; in every case the sort button sprite and label
        // colour are reset.
        if( str != "NONE" )
        {
            sortBtnLabel_.text = str;
        }

        sortBtnSprite_.spriteName = "Etc_Tab_SortBtn_nomal";
        sortBtnLabel_.color = _colorBlack;
    }

    /// <summary>
    /// RepositionScrollPanel을 모두 초기화 합니다.
    /// </summary>
    private void InitRepositionScrollPanel()
    {
        // Positions and clip offsets are reset together so each panel's content and visible window
        // both return to the top.
        fixedScrollTran_.localPosition       = Vector3.zero;
        fixedScrollPanel_.clipOffset         = Vector2.zero;
        horizontalScrollTran_.localPosition  = Vector3.zero;
        horizontalScrollPanel_.clipOffset    = Vector2.zero;
        horizontalHeaderScrollTran_.localPosition = Vector3.zero;
        horizontalHeaderScrolPanel_.clipOffset    = Vector2.zero;

        // Starting a drag on any of the three views closes the common sub menu of the records
        // root.
        fixedScrollView_.onDragStarted = UnitySingleton<RecordsManager>.Instance.RecordsRoot.CloseTopCommonSubMenu;
        horizontalScrollView_.onDragStarted = UnitySingleton<RecordsManager>.Instance.RecordsRoot.CloseTopCommonSubMenu;
       horizontalHeaderScrollView_.onDragStarted = UnitySingleton<RecordsManager>.Instance.RecordsRoot.CloseTopCommonSubMenu;
    }

    /// <summary>
    /// ScrollObject를 액티브 합니다.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="active"></param>
    private void SetActiveScrollObject(int index, bool active)
    {
        // Indices past the pool size are ignored instead of overrunning the arrays.
        if( _maxScrollObjectCount <= index ) return;

        // Each of the six labels and both row roots are toggled, keeping the two halves of a row
        // in step.
        _rankLabel[index].gameObject.SetActive( active );
        _cardName[index].gameObject.SetActive( active );
        _teamName[index].gameObject.SetActive( active );
        _homerunCount[index].gameObject.SetActive( active );
        _distance[index].gameObject.SetActive( active );
        _stadium[index].gameObject.SetActive( active );

        _fixedScrollObjTran[index].gameObject.SetActive( active );
        _horizontalScrollObjTran[index].gameObject.SetActive( active );
    }

    public void OnResponseSeason( int page )
    {
        // Both response handlers redraw at the current scroll position; a page that arrived covers
        // the rows hidden in the last pass.
        RefreshScrollObj( _curPassCount );
    }

    public void OnResponseFame( int page )
    {
        RefreshScrollObj( _curPassCount );
    }

    /// <summary>
    /// ScrollObj를 갱신합니다.
    /// </summary>
    /// <param name="startIndex">시작 순위</param>
    private void RefreshScrollObj(int startIndex )
    {
        // The record count is read again on every refresh because it grows as pages arrive.
        if( isSeason )
        {
            _recordCount = UnitySingleton<RecordDataManger>.Instance.GetDerbySeasonRecordCount();
        }

        else
        {
            _recordCount = UnitySingleton<RecordDataManger>.Instance.GetDerbyFameRecordCount();
        }

        // The dummy sprites' height sets the scrollable content length for the current record
        // count.
        ResizeScrollDummySprite();

        bool isNeedPage = false;
        int reqPage = 0;

        for( int i = 0; i < _maxScrollObjectCount; ++i )
        {
            // Pooled row i shows rank startIndex + i, so scrolling slides the 16 rows down the
            // list instead of creating new ones.
            int currentRecordIndex = startIndex + i;

            // 순위 Max기록을 넘어갈 경우 액티브를 시킬 필요가 없다.
            // 데이터가 없을 경우 데이터를 요청한다.
            if( _maxRankCount <= currentRecordIndex )
            {
                // Ranks past the 100 cap are hidden and never cause a page request.
                SetActiveScrollObject( i, false );
            }

            else if( _recordCount <= currentRecordIndex )
            {
                // 처음 Active가 꺼지는 지점을 페이지로 계산한다.
                // 데이터는 20개씩 들어오기 때문에, 최초 페이지를 알려주면 뒤에는 페이지가 나옴
                SetActiveScrollObject( i, false );

                // Only the first missing rank picks the page; with 40 records cached and
                // startIndex 30, row 10 hits index 40 and requests page 40 / 20 + 1 = 3.
                if( !isNeedPage )
                {
                    isNeedPage = true;
                    reqPage = (currentRecordIndex / 20) + 1;
                }
            }

            else
            {
                SetActiveScrollObject( i, true );
                DerbyRecord record = null;
                if( isSeason )
                {
                    record = UnitySingleton<RecordDataManger>.Instance.GetDerbySeasonRecord( currentRecordIndex );
                }

                else
                {
                    record = UnitySingleton<RecordDataManger>.Instance.GetDerbyFameRecord( currentRecordIndex );
                }

                _fixedScrollObjTran[i].gameObject.SetActive( true );
                _horizontalScrollObjTran[i].gameObject.SetActive( true );

                // Rows are placed at their rank's absolute position in the scrolling content, not
                // at their pool slot, so both halves line up with the scroll offset; rank 5 goes
                // to y = 265 - 300 = -35.
                _fixedScrollObjTran[i].localPosition  = new Vector3( 0, _scrollObjStartY - currentRecordIndex * _scrollObjGapY, 0 );
                _horizontalScrollObjTran[i].localPosition  = new Vector3( 0, _scrollObjStartY - currentRecordIndex * _scrollObjGapY, 0 );

                _rankLabel[i].text        = record.rank.ToString();
                _cardName[i].text         = UnitySingleton<TableManager>.Instance.GetCardName( record.uid, (int)record.cardIndex, record.newNameIndex );
                _teamName[i].text         = record.teamName;
                _homerunCount[i].text     = record.homerunCount.ToString();
                // Distance is shown with two decimal places.
                _distance[i].text         = record.flyDistance.ToString( "F2" );
                _stadium[i].text          = UnitySingleton<TableManager>.Instance.GetMapInfo( record.ground ).name;

                _rankLabel[i].MakePixelPerfect();
                _cardName[i].MakePixelPerfect();
                _teamName[i].MakePixelPerfect();
                _homerunCount[i].MakePixelPerfect();
                _distance[i].MakePixelPerfect();
                _stadium[i].MakePixelPerfect();
            }
        }

        // 더 많은 데이터를 요청한다.
        if( isNeedPage )
        {
            if( isSeason )
            {
                // If the page is already cached no request is sent; returning is enough because
                // this is the method's last step.
                if( UnitySingleton<RecordDataManger>.Instance.HasDerbySeasonPage( reqPage ) )
                {
                    return;
                }

                UnitySingleton<RecordDataManger>.Instance.RequestDerbySeasonPage( reqPage,
                                                                                  MaGuPacketLib.Enum.eDerbyRecordIndex.RecIdx_HOMERUNDERBY_CNT,
                                                                                  OnResponseSeason );
            }

            else
            {
                if( UnitySingleton<RecordDataManger>.Instance.HasDerbyFamePage( reqPage ) )
                {
                    return;
                }

                UnitySingleton<RecordDataManger>.Instance.RequestDerbyFamePage( reqPage,
                                                                                MaGuPacketLib.Enum.eDerbyRecordIndex.RecIdx_HOMERUNDERBY_CNT,
                                                                                OnResponseFame );
            }
        }
    }

    private void ResizeScrollDummySprite()
    {
        // Content height is one gap per record, e.g. 20 records give 1200 units of scroll length
        // on both panels.
        fixedDummySprite_.height = (int)(_scrollObjGapY * _recordCount);
        horizontalDummySprite_.height = (int)(_scrollObjGapY * _recordCount);
    }
    //------------------------------------------------------------------------------

    private void CreateScrollObj()
    {
        // Guard so a repeated call does not build a second pool over the first.
        if( _isCreateScrollObj )
            return;

        _fixedScrollObjTran = new Transform[ _maxScrollObjectCount ];
        _horizontalScrollObjTran = new Transform[ _maxScrollObjectCount ];

        _rankLabel  = new UILabel[ _maxScrollObjectCount ];
        _cardName   = new UILabel[ _maxScrollObjectCount ];
        _teamName   = new UILabel[ _maxScrollObjectCount ];
        _homerunCount = new UILabel[ _maxScrollObjectCount ];
        _distance   = new UILabel[ _maxScrollObjectCount ];
        _stadium    = new UILabel[ _maxScrollObjectCount ];

        for( int i = 0; i < _maxScrollObjectCount; ++i )
        {
            // Each fixed-panel row is cloned from the prefab and starts at its slot's rank
            // position; its Rank, CardName and TeamName children are looked up by name.
            GameObject obj = Instantiate( baseFixedScrollObj_ ) as GameObject;

            _fixedScrollObjTran[i] = obj.transform;
            _fixedScrollObjTran[i].parent         = fixedScrollParent_;
            _fixedScrollObjTran[i].localPosition  = new Vector3( 0, _scrollObjStartY - i * _scrollObjGapY, 0 );
            _fixedScrollObjTran[i].localRotation  = Quaternion.identity;
            _fixedScrollObjTran[i].localScale     = Vector3.one;

            _rankLabel[i]   = _fixedScrollObjTran[i].FindChild( "Rank" ).GetComponent<UILabel>();
            _cardName[i]    = _fixedScrollObjTran[i].FindChild( "CardName" ).GetComponent<UILabel>();
            _teamName[i]    = _fixedScrollObjTran[i].FindChild( "TeamName" ).GetComponent<UILabel>();

            // The matching horizontal-panel row gets the same y, and its HomerunCount, Distance
            // and Stadium labels are found the same way.
            obj = Instantiate( baseHorizontalScrollObj_ ) as GameObject;

            _horizontalScrollObjTran[i] = obj.transform;
            _horizontalScrollObjTran[i].parent        = horizontalScrollParent_;
            _horizontalScrollObjTran[i].localPosition = new Vector3( 0, _scrollObjStartY - i * _scrollObjGapY, 0 );
            _horizontalScrollObjTran[i].localRotation = Quaternion.identity;
            _horizontalScrollObjTran[i].localScale    = Vector3.one;

            _homerunCount[i]  = _horizontalScrollObjTran[i].FindChild( "HomerunCount" ).GetComponent<UILabel>();
            _distance[i]    = _horizontalScrollObjTran[i].FindChild( "Distance" ).GetComponent<UILabel>();
            _stadium[i]     = _horizontalScrollObjTran[i].FindChild( "Stadium" ).GetComponent<UILabel>();
        }

        _isCreateScrollObj = true;
    }
}
