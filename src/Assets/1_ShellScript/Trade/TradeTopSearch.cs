/*
 * Header for the trade search screen, with reset, close, search and simple/detail toggle buttons.
 * The search mode lives in TradeScene.SearchData.IsSimple, and the toggle label always names the
 * mode the button would switch to. Back button registration follows SetActive: showing the header
 * registers it, and hiding it unregisters it and clears the scene's selection UI. Close, search
 * and mode change save the search data before acting; close and back return to the previous menu
 * category.
 */
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 검색 TopUI인 TradeTopSearch를 구현합니다.
    /// </summary>
    public class TradeTopSearch : TradeTopBase, IBackEventListener
    {
        public UIButton           _btnReset;
        public UIButton           _btnClose;
        public UIButton           _btnSearch;
        public UIButton           _btnChangeSearchType;
        public UILabel            _txtSearchTypeIcon;
        public UILabel            _txtSearchType;

        /// <summary>
        /// 간단 검색이 켜져있는지
        /// </summary>
        bool IsSimpleSearch
        {
            // Read from the shared SearchData each time, so changes made elsewhere are seen here.
            get
            {
                return TradeScene.Instance.SearchData.IsSimple;
            }
        }

        private bool _isRegister;
        /// <summary>
        /// 백버튼 등록 여부
        /// </summary>
        public bool IsRegister
        {
            get { return _isRegister; }
            set
            {
                // Only a real change registers or unregisters; unregistering also clears the
                // scene's selection UI.
                if (IsRegister != value)
                {
                    _isRegister = value;

                    if (value)
                    {
                        Singleton<BackEventManager>.Instance.Register(this);
                    }
                    else
                    {
                        Singleton<BackEventManager>.Instance.UnRegister(this);
                        TradeScene.Instance.ClearSelectUI();
                    }
                }
            }
        }

        public void Start()
        {
            NGUIUtil.SetEventOnClick(this, 
                "OnClick_Reset", _btnReset);
            NGUIUtil.SetEventOnClick(this, 
                "OnClick_Close", _btnClose);
            NGUIUtil.SetEventOnClick(this, 
                "OnClick_Search", _btnSearch);
            NGUIUtil.SetEventOnClick(this, 
                "OnClick_ChangeSearchType", _btnChangeSearchType);
        }

        public override void SetActive(bool isActive)
        {
            base.SetActive(isActive);

            // Refreshes the label only when the header goes from hidden to shown; this check must
            // come before IsRegister is set, because that updates _isRegister.
            if(isActive && !_isRegister)
            {
                SetSearchTypeUI();
            }

            IsRegister = isActive;
        }

        /// <summary>
        /// 백버튼을 눌렀을 때
        /// </summary>
        public void OnBackEvent()
        {
            TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().BeforeCategory();
        }

        /// <summary>
        /// 검색 타입을 바꾼다.
        /// </summary>
        void ChangeSearchType()
        {
            // Flips the shared mode, then redraws the label for the new mode.
            TradeScene.Instance.SearchData.IsSimple = !IsSimpleSearch;
            SetSearchTypeUI();

        }
        void SetSearchTypeUI()
        {
            bool isSimple = IsSimpleSearch;
            // While in simple mode the button shows "+" with the detail search text; in detail
            // mode it shows "-" with the simple search text.
            _txtSearchTypeIcon.text = isSimple ? "+" : "-";
            _txtSearchType.text = isSimple ? UnitySingleton<StringManager>.Instance.Get("TRADE_DETAIL_SEARCH") : UnitySingleton<StringManager>.Instance.Get("TRADE_SIMPLE_SEARCH");
        }

        /// <summary>
        /// 초기화 버튼을 눌렀을 때
        /// </summary>
        /// <param name="go"></param>
        void OnClick_Reset(GameObject go)
        {
            OnClick("OnClick_Reset");
            // Resets the scene's search data.
            TradeScene.Instance.ClearSearchData();
        }

        /// <summary>
        /// X 버튼을 눌렀을 때
        /// </summary>
        /// <param name="go"></param>
        void OnClick_Close(GameObject go)
        {
            OnClick("OnClick_Close");
            // Saves the current search settings before returning to the previous category, so
            // edits survive the close.
            TradeScene.Instance.SaveSearchData();
            OnBackEvent();
        }

        /// <summary>
        /// 검색 버튼을 눌렀을 때
        /// </summary>
        /// <param name="go"></param>
        void OnClick_Search(GameObject go)
        {
            OnClick("OnClick_Search");

            // Saves first so that the request uses the settings now on screen.
            TradeScene.Instance.SaveSearchData();
            TradeScene.Instance.ReqSearch();
        }

        /// <summary>
        /// 상세, 간단 버튼을 눌렀을 때
        /// </summary>
        /// <param name="go"></param>
        void OnClick_ChangeSearchType(GameObject go)
        {
            OnClick("OnClick_ChangeSearchType");

            ChangeSearchType();
            // Saves the new mode and refreshes the list so that it matches the mode.
            TradeScene.Instance.SaveSearchData();

            TradeScene.Instance.GetRoot<TradeListRoot>().RefreshList();
        }
    }
}
