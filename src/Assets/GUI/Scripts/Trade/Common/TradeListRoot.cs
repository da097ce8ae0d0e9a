/*
 * Keeps the trade screen's list objects and sends list commands to the ones that are showing. Init
 * runs once. It loads the search list from a prefab when none is assigned in the scene, caches
 * each list object's active, list-controller and selection components in SListInterface entries,
 * and hooks every list's drag start so it clears the scene UI. Every public method calls Init
 * first, so they can be called in any order. SetCategory hides all lists, shows the one that
 * matches the type and resets it. SetList, SortList, ResetList and RefreshList then act only on
 * lists whose object is active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 트레이드 리스트 - 부모 객체
    /// </summary>
    public class TradeListRoot : TradeRootBase
    {

        //----------------------------------------------------------
        // Member Variable
        //----------------------------------------------------------

        /// <summary>
        /// 리스트 - 판매 상품
        /// </summary>
        public TradeListSaleProduct tradeListSaleProduct_;

        /// <summary>
        /// 리스트 - 판매 상품 - 포메이션 카드 목록
        /// </summary>
        public TradeListSaleProduct tradeListSaleProductSetdeck_;

        /// <summary>
        /// 리스트 - 검색
        /// </summary>
        public TradeListSearch tradeListSearch_;

        /// <summary>
        /// 리스트 - 팀 검색
        /// </summary>
        public TradeListSearchTeam tradeListSearchTeam_;

        /// <summary>
        /// 리스트 - 등록 선수 선택
        /// </summary>
        public TradeListRegistSelectProduct tradeListRegistSelectProduct_;

        /// <summary>
        /// 리스트 - 등록 중인 상품
        /// </summary>
        public TradeListRegistingProduct tradeListRegistingProduct_;

        /// <summary>
        /// 리스트 - 관심 상품
        /// </summary>
        public TradeListInterestProduct tradeListInterestProduct_;



        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        /// <summary>
        /// 초기화 여부
        /// </summary>
        private bool _isInit = false;

        /// <summary>
        /// 트레이드 목록
        /// </summary>
        private List<SListInterface> _tradeLists = null;



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        public override void Init()
        {
            if (_isInit == true)
            {
                return;
            }

            // The flag is set before the entries are built, so repeated calls from the public
            // methods never rebuild the cached interfaces or register the drag delegate twice.
            _isInit = true;

            // When the search list is not wired in the scene, it is created from its prefab as a
            // child of this object, and its component is taken from the new instance.
            if (tradeListSearch_ == null)
            {
                GameObject resSearch = ResourceLoader.Load<GameObject>("Prefab/Trade/List/TradeListSearch");
                GameObject objSearch = NGUITools.AddChild(gameObject, resSearch);
                tradeListSearch_ = objSearch.GetComponent<TradeListSearch>();
            }

            // Entry order only sets the order in which the loops below visit the lists.
            // SetCategory names the fields directly, so the order does not decide which list a
            // category shows.
            _tradeLists = new List<SListInterface>(3);
            _tradeLists.Add(new SListInterface(tradeListSaleProduct_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListSaleProductSetdeck_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListSearch_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListSearchTeam_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListRegistSelectProduct_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListRegistingProduct_.gameObject));
            _tradeLists.Add(new SListInterface(tradeListInterestProduct_.gameObject));

            // Every list reports its drag starts to OnDel_DragStart.
            for (byte i = 0; i < _tradeLists.Count; i++ )
            {
                _tradeLists[i].list.SetDelegate_DragStarted(OnDel_DragStart);
            }
        }

        public void SelectClear()
        {
            Init();

            // Entries whose object has no ITradeSelect component hold a null select and are
            // skipped.
            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                if (_tradeLists[i].select != null)
                {
                    _tradeLists[i].select.SelectClear();
                }
            }
        }

        /// <summary>
        /// 카테고리 설정
        /// </summary>
        /// <param name="listType">리스트 종류</param>
        public void SetCategory(eTRADE_LIST_TYPE listType)
        {
            Init();
            // All lists are hidden first, so after the switch only the chosen list is visible.
            SetList_Default();

            switch (listType)
            {
                case eTRADE_LIST_TYPE.SALE:
                    tradeListSaleProduct_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.SALE_SEARCH:
                    tradeListSearch_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.SALE_SEARCH_TEAM:
                    tradeListSearchTeam_.SetActive(true);
                    break;
                // Search results reuse the same sale product list shown for SALE; only set-deck
                // results use a separate list.
                case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT:
                    tradeListSaleProduct_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK:
                    tradeListSaleProductSetdeck_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.REGIST_SELECT:
                    tradeListRegistSelectProduct_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.REGISTING_PRODUCT:
                    tradeListRegistingProduct_.SetActive(true);
                    break;
                case eTRADE_LIST_TYPE.INTEREST_PRODUCT:
                    tradeListInterestProduct_.SetActive(true);
                    break;
                // NONE leaves every list hidden, so the ResetList call below acts on nothing.
                case eTRADE_LIST_TYPE.NONE:
                    break;
            }

            // 탭 변경 시 스크롤 위치를 초기화 시켜준다.
            ResetList();
        }

        /// <summary>
        /// 리스트 목록을 설정한다.
        /// </summary>
        /// <param name="pList">리스트 목록</param>
        public void SetList(List<TradeDataBase> pList)
        {
            Init();

            // 보여지고 있는 목록에 표시해 준다.
            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                // Inactive lists are skipped and keep whatever data they last held.
                if (_tradeLists[i].active.IsActive() == true)
                {
                    // For lists built on TradeListBase, SetList stores the data, sorts it and
                    // clears the current selection.
                    _tradeLists[i].list.SetList(pList);
                }
            }
        }

        /// <summary>
        /// 리스트 목록을 정렬한다.
        /// </summary>
        public void SortList()
        {
            Init();

            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                if (_tradeLists[i].active.IsActive() == true)
                {
                    _tradeLists[i].list.SortList();
                    // The reset follows the sort so the view is rebuilt from the newly ordered
                    // data.
                    _tradeLists[i].list.ResetList();
                }
            }
        }

        /// <summary>
        /// 리스트 목록을 초기화
        /// </summary>
        public void ResetList()
        {
            Init();

            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                if (_tradeLists[i].active.IsActive() == true)
                {
                    // In TradeListBase this calls the list view's Reset, while RefreshList below
                    // calls its Refresh.
                    _tradeLists[i].list.ResetList();
                }
            }
        }

        /// <summary>
        /// 리스트 목록을 갱신한다.
        /// </summary>
        public void RefreshList()
        {
            Init();

            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                if (_tradeLists[i].active.IsActive() == true)
                {
                    _tradeLists[i].list.RefreshList();
                }
            }
        }

        /// <summary>
        /// 리스트 목록을 기본 상태로 설정한다.
        /// </summary>
        private void SetList_Default()
        {
            Init();

            // 우선 모든 리스트를 비활성화한다.
            for (byte i = 0; i < _tradeLists.Count; i++)
            {
                // This calls the list's own SetActive rather than the GameObject's, so in
                // TradeListBase a list that is hidden while active first resets its list view and
                // drops leftover slots.
                _tradeLists[i].active.SetActive(false);
            }
        }

        private void OnDel_DragStart(GameObject go)
        {
            // Any list's drag clears the scene UI, whichever list started it.
            TradeScene.Instance.ClearUI();
        }

        /// <summary>
        /// Holds one list object's three interface components, looked up once in Init.
        /// </summary>
        private struct SListInterface
        {
            public ITradeActive active;
            public ITradeListController list;
            public ITradeSelect select;

            public SListInterface(GameObject go)
            {
                // GetComponent gives null for a missing interface. Only select is null-checked by
                // the callers; the loops use active and list without a check.
                active = (ITradeActive)go.GetComponent(typeof(ITradeActive));
                list = (ITradeListController)go.GetComponent(typeof(ITradeListController));
                select = (ITradeSelect)go.GetComponent(typeof(ITradeSelect));
            }
        }
    }
}
