using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 트레이드 리스트 - 부모 객체
    /// </summary>
    public abstract class TradeListBase : UnityBehaviour, ITradeListController, ITradeActive
    {

        //----------------------------------------------------------
        // Member Variable
        //----------------------------------------------------------

        /// <summary>
        /// !!! 리스트 !!!
        /// </summary>
        public UIListView listView;



        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 검색 리스트 - 드래그 시작 델리게이트
        /// </summary>
        private UIEventListener.VoidDelegate _delTradeListDragStarted;

        /// <summary>
        /// 리스트 데이터
        /// </summary>
        private List<TradeDataBase> _lstData;

        /// <summary>
        /// 스크롤 뷰 초기화 여부
        /// </summary>
        private bool isScrollViewInit = false;



        //---------------------------------------------------------- 
        // Constructor
        //----------------------------------------------------------

        protected TradeListBase()
        {
        }



        //---------------------------------------------------------- 
        // Properties
        //----------------------------------------------------------

        /// <summary>
        /// 리스트 뷰
        /// </summary>
        protected UIListView ListView
        {
            get
            {
                return listView;
            }
        }

        /// <summary>
        /// 리스트 뷰의 패널
        /// </summary>
        protected UIPanel Panel
        {
            get
            {
                return ListView.Panel;
            }
        }

        /// <summary>
        /// 리스트 뷰의 스크롤 뷰
        /// </summary>
        protected UIScrollView ScrollView
        {
            get
            {
                return ListView.ScrollView;
            }
        }



        //---------------------------------------------------------- 
        // Method - Unity
        //----------------------------------------------------------

        public void Start()
        {
            // Binds the list view callbacks before the drag hook is attached. The guard in
            // InitScrollView makes this a no-op if ResetList or RefreshList already ran first.
            InitScrollView();
            ScrollView.onDragStarted = OnDragStarted_TradeList;
        }



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        /// <summary>
        /// 활성화 여부를 설정한다.
        /// </summary>
        /// <param name="isActive">true: 활성화 시킴, false: 비활성화 시킴</param>
        public void SetActive(bool isActive)
        {
            // Resets only on a real active-to-inactive change, and before the object is hidden.
            // Pooled slots are cleared this way, so buttons or slots added as GameObjects do not
            // linger into the next activation.
            if (IsActive() == true && isActive == false)
            {
                // NOTE.
                // <BUG 수정>
                // 이 버그의 원인은 리스트에서 오브젝트만 지워주기 때문에, gameObject로 추가한 버튼이나 슬롯이 남아있던 것이 원인 이었습니다.
                ResetList();
            }

            gameObject.SetActive(isActive);
        }

        /// <summary>
        /// 활성화 여부
        /// </summary>
        /// <returns>true: 활성화 되어 있음, false: 비활성화 되어 있음</returns>
        public bool IsActive()
        {
            return gameObject.activeSelf;
        }

        /// <summary>
        /// 드래그 시작 델리게이트를 설정한다.
        /// </summary>
        /// <param name="pDelegate">델리게이트</param>
        public void SetDelegate_DragStarted(UIEventListener.VoidDelegate pDelegate)
        {
            _delTradeListDragStarted = pDelegate;
        }

        /// <summary>
        /// 리스트 목록을 설정한다.
        /// </summary>
        /// <param name="pList">리스트 목록</param>
        public virtual void SetList(List<TradeDataBase> pList)
        {
            // The list is kept by reference, not copied. ClearListData will therefore empty the
            // caller's list too.
            SetListData(pList);
            SortList();

            // 리스트 셋팅이 변경되었으므로 선택 내역을 초기화한다.
            ITradeSelect select = (ITradeSelect)this.GetComponent(typeof(ITradeSelect));
            // Selection clearing is optional. Nothing is cleared when no component on this object
            // implements ITradeSelect.
            if (select != null)
            {
                select.SelectClear();
            }
        }

        /// <summary>
        /// 리스트 목록 중 보여지는 목록을 정렬한다.
        /// </summary>
        public virtual void SortList() 
        { 
            
        }

        /// <summary>
        /// 리스트를 리셋한다.
        /// </summary>
        public virtual void ResetList()
        {
            InitScrollView();
            this.listView.Reset();             
        }

        /// <summary>
        /// 리스트를 리프레시한다.
        /// </summary>
        public virtual void RefreshList()
        {
            InitScrollView();
            this.listView.Refresh();
        }

        /// <summary>
        /// Empty hooks by default; subclasses override them to react to over-scrolling past the
        /// ends.
        /// </summary>
        public virtual void OnDel_RestrictOverTop() { }
        public virtual void OnDel_RestrictOverBottom() { }

        /// <summary>
        /// 리스트 뷰 초기화
        /// </summary>
        private void InitScrollView()
        {
            // Runs at most once, whichever of Start, ResetList or RefreshList calls it first.
            // Binding the callbacks again or calling Init twice is avoided.
            if (isScrollViewInit == true)
            {
                return;
            }

            listView.OnUpdateItem = OnUpdate_SlotData;
            listView.OnGetItemCount = OnGetItemCount;
            listView.Init();
            isScrollViewInit = true;
        }

        /// <summary>
        /// 트레이드 리스트 드래그 시작 콜백 함수
        /// </summary>
        private void OnDragStarted_TradeList()
        {
            if (_delTradeListDragStarted != null)
            {
                _delTradeListDragStarted(gameObject);
            }
        }

        /// <summary>
        /// 트레이드 슬롯 이벤트 콜백 함수
        /// </summary>
        /// <param name="go">클릭한 게임 오브젝트</param>
        private void OnClick_Slot(GameObject go)
        {
            // A slot click plays the button sound, clears the base UI, then hands the clicked slot
            // to the selection component if one exists.
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
            TradeScene.Instance.ClearBaseUI(false);

            ITradeSelect select = (ITradeSelect)this.GetComponent(typeof(ITradeSelect));
            if (select != null)
            {
                select.SetSelectObject(go);
            }
        }

        /// <summary>
        /// 슬롯에 데이터를 갱신한다.
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <param name="go">게임 오브젝트</param>
        protected virtual void OnUpdate_SlotData(int index, GameObject go)
        {
            // Gives the slot the panel's layer, so NGUI draws it and raycasts it with the same
            // camera as the list.
            GameObjectUtil.SetLayerRecursively(go, Panel.gameObject.layer);

            // Inactive children are included, so every collider, shown or hidden, forwards drags
            // to this list's scroll view. The scroll view is reassigned on every update because
            // slots are reused.
            BoxCollider[] arrBoxCollider = go.GetComponentsInChildren<BoxCollider>(true);
            for (byte i = 0; i < arrBoxCollider.Length; i++)
            {
                if (arrBoxCollider[i].gameObject.GetComponent<UIDragScrollView>() == false)
                {
                    arrBoxCollider[i].gameObject.AddComponent<UIDragScrollView>();
                }

                arrBoxCollider[i].gameObject.GetComponent<UIDragScrollView>().scrollView = ScrollView;
            }

            // A UIButton is added when missing, so every slot can carry the click binding below.
            UIButton button = go.GetComponent<UIButton>();
            if (button == null)
            {
                button = go.AddComponent<UIButton>();
            }

            // The handler is bound by method name. Renaming OnClick_Slot breaks slot clicks
            // without a compile error.
            NGUIUtil.SetEventOnClick((MonoBehaviour)this, "OnClick_Slot", button);
        }

        /// <summary>
        /// 아이템 개수 반환
        /// </summary>
        /// <returns>아이템 개수</returns>
        protected virtual int OnGetItemCount()
        {
            // No data counts as zero items, so the list view can be initialised before SetList is
            // ever called.
            if (_lstData == null)
            {
                return 0;
            }
            else
            {
                return _lstData.Count;
            }
        }

        /// <summary>
        /// 리스트 데이터 설정
        /// </summary>
        /// <param name="pList">리스트 데이터</param>
        protected void SetListData(List<TradeDataBase> pList)
        {
            _lstData = pList;
        }

        /// <summary>
        /// 리스트 데이터 반환
        /// </summary>
        /// <returns>리스트 데이터</returns>
        protected List<TradeDataBase> GetListData()
        {
            return _lstData;
        }

        /// <summary>
        /// 리스트 데이터를 정리한다.
        /// </summary>
        protected void ClearListData()
        {
            if (_lstData != null)
            {
                _lstData.Clear();
            }
        }

        /// <summary>
        /// 인덱스에 해당하는 데이터를 돌려준다.
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <returns>데이터</returns>
        protected TradeDataBase GetDataByNumber(int index)
        {
            // Returns null when there is no data or when index is at or past Count.
            if (_lstData != null && _lstData.Count > index)
            {
                return _lstData[index];
            }

            return null;
        }

        /// <summary>
        /// 페이지 내부의 슬롯을 돌려준다.
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="includeInActive">포함 여부</param>
        /// <returns>슬롯</returns>
        protected T[] GetArrSlot<T>(bool includeInActive = false) where T : UnityBehaviour
        {
            // Returns an empty array, never null, when no list view is assigned.
            if (ListView == null)
            {
                return new T[0];
            }

            // Walks the list view's item pool in order and keeps only items whose GameObject
            // carries T. The capacity of 5 is only a starting size.
            LinkedList<ListViewItem> lstPool = ListView.GetList();
            List<T> lstReturn = new List<T>(5);
            LinkedListNode<ListViewItem> iter = lstPool.First;
            while (iter != null)
            {
                ListViewItem item = iter.Value;
                T slot = item.m_GameObject.GetComponent<T>();
                if (slot != null)
                {
                    lstReturn.Add(slot);
                }

                iter = iter.Next;
            }

            return lstReturn.ToArray();
        }
    }
}
