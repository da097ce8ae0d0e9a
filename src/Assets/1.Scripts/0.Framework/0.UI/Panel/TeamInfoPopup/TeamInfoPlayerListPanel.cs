/*
 * Runs a roster panel that lists batters, pitchers or staff in one of three recycling list views,
 * with a highlight on the chosen row and a slide-in card detail toggle for its slot. Awake gives
 * each list view its callbacks for row refresh, item count, separators and button creation, then
 * asks Update to run the UpdatePanel coroutine on the next frame. Clicking a row stores its slot
 * in selectSlotIndex, opens the toggle through ShowCardDetailInfoToggle and parents the highlight
 * to the row; ClickToggleCloseBtn undoes all three. Every layout decision reads
 * TeamInfoManager.selectCategryIndex again: entry 0 gates the refresh, entry 1 picks the deck
 * group and entry 2 picks batter, pitcher or staff.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As an IBackEventListener it is registered with BackEventManager while a detail card is shown, so
/// the back key closes the toggle.
/// </summary>
public class TeamInfoPlayerListPanel : UnityBehaviour, IBackEventListener
{
    private const int MAX_SCROLL_OBJECT_COUNT = 12;
    public UIListView[] listView;
    public UIScrollView[] scrollViewClass_;
    public GameObject batterDefenseAnalysisParent_;
    public GameObject lineupParent_;
    public GameObject lineupParentHeader_;
    /// <summary>
    /// Read by Update, so several requests within one frame lead to a single UpdatePanel run.
    /// </summary>
    private bool _forceUpdate;
    /// <summary>
    /// Kept so OnDestroy can close a detail popup that is still open.
    /// </summary>
    private IPopupWindow _detailInfoPopup;
    private CardDetailInfoPopup _detailInfoPopupClass;
    public float scrollObjInterval = 85f;
    /// <summary>
    /// -1 means no row is selected; each row refresh compares it with the row's slotIndex to put
    /// the highlight back on recycled rows.
    /// </summary>
    public int selectSlotIndex = -1;
    public UIPlayTween detailTogglePlayTween_;
    public Transform detailToggleCardParent_;
    public GameObject detailTogglePanel;
    private CardObjectBase _detailToggleCardClass;
    private Card _detailToggleCard;
    /// <summary>
    /// Slot last passed to ShowCardDetailInfoToggle, -1 after the toggle is closed.
    /// </summary>
    private int _detailInfoSlotIndex;
    /// <summary>
    /// Last clicked row; Del_CardDetailInfoPopupClose redraws this row when the detail popup
    /// closes.
    /// </summary>
    private GameObject _selectScrollViewObject;
    public UISprite separatorSprite_;
    public GameObject selectSprite_;
    private ToolTipPopup _toolTip;

    public bool ForceUpdatePanel
    {
        set
        {
            _forceUpdate = value;
        }
    }

    /// <summary>
    /// Creates the highlight prefab on first access, so callers can use it without checking for
    /// null.
    /// </summary>
    public GameObject SelectSprite
    {
        get
        {
            if (selectSprite_ == null)
            {
                CreateSelectListObjectPanel();
            }

            return selectSprite_;
        }
    }

    /// <summary>
    /// The getter returns the slot stored by ShowCardDetailInfoToggle, while the setter writes only
    /// to the toggle card object's SlotIndex.
    /// </summary>
    public int DetailInfoSlotIndex
    {
        get
        {
            return _detailInfoSlotIndex;
        }

        set
        {
            _detailToggleCardClass.SlotIndex = value;
        }
    }

    public void Awake()
    {
        // Created first so that later toggle calls have a card object to fill.
        this.CreateDetailToggleCard();

        // Puts the highlight, toggle panel and header on the popup layer.
        this.SelectSprite.SetLayerRecursively("UI_Popup");
        detailTogglePanel.SetLayerRecursively("UI_Popup");
        lineupParentHeader_.SetLayerRecursively("UI_Popup");

        // Starts with the toggle closed and no row selected.
        this.ClickToggleCloseBtn();
        this._toolTip = UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup;

        // Dragging any of the three lists closes the tooltip and the common sub-menu.
        scrollViewClass_[0].onDragStarted = CloseTooltipPopup;
        scrollViewClass_[1].onDragStarted = CloseTooltipPopup;
        scrollViewClass_[2].onDragStarted = CloseTooltipPopup;

        // Index 0, 1 and 2 stand for batter, pitcher and staff here, in scrollViewClass_ and in
        // the switches below. All three lists share OnGetItemCount, so the row count follows the
        // current category, not the list that asks.
        listView[0].OnUpdateItem = OnUpdateItemBatter;
        listView[0].OnGetItemCount = OnGetItemCount;
        listView[0].SetSeparatorSprite = SetSeparatorSprite;

        listView[1].OnUpdateItem = OnUpdateItemPitcher;
        listView[1].OnGetItemCount = OnGetItemCount;
        listView[1].SetSeparatorSprite = SetSeparatorSprite;

        listView[2].OnUpdateItem = OnUpdateItemStaff;
        listView[2].OnGetItemCount = OnGetItemCount;
        listView[2].SetSeparatorSprite = SetSeparatorSprite;

        // Called for each row object a list view creates, to make it clickable and draggable.
        listView[0].OnMakeBtnObj = OnMakeBtnObj;
        listView[1].OnMakeBtnObj = OnMakeBtnObj;
        listView[2].OnMakeBtnObj = OnMakeBtnObj;

        // Init runs after all callbacks are assigned, because the list views call them.
        listView[0].Init();
        listView[1].Init();
        listView[2].Init();

        // Lays out the panel at once; the forced update requested next repeats this inside the
        // coroutine on the first Update.
        this.UpdateScrollViewState();

        this._forceUpdate = true;
    }

    public void Update()
    {
        if (this._forceUpdate == true)
        {
            StartCoroutine(this.UpdatePanel());
            this._forceUpdate = false;
        }
    }

    public void OnDestroy()
    {
        if (this._detailInfoPopup != null)
        {
            // The panel opened this popup, so it closes the popup when it is destroyed.
            UnitySingleton<PopupControl>.Instance.Close(this._detailInfoPopup);
            this._detailInfoPopup = null;
        }
    }

    public void CloseTooltipPopup()
    {
        // ForceQuit is called only when the tooltip is visible.
        if (this._toolTip != null && this._toolTip.gameObject.activeSelf == true)
        {
            this._toolTip.ForceQuit();
        }

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
    }

    /// <summary>
    /// The three click handlers differ only in which view-parent component supplies the slotIndex.
    /// </summary>
    public void OnClickListObjectBatter(GameObject go)
    {
        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        this._selectScrollViewObject = go;
        int slotIndex = go.GetComponent<TeamInfoPlayerListBatterViewParent>().slotIndex;
        this.SetSelectListObject(slotIndex, go.transform);
    }
    public void OnClickListObjectPitcher(GameObject go)
    {
        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        this._selectScrollViewObject = go;
        int slotIndex = go.GetComponent<TeamInfoPlayerListPitcherViewParent>().slotIndex;
        this.SetSelectListObject(slotIndex, go.transform);
    }
    public void OnClickListObjectStaff(GameObject go)
    {
        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        this._selectScrollViewObject = go;
        int slotIndex = go.GetComponent<TeamInfoPlayerListStaffViewParent>().slotIndex;
        this.SetSelectListObject(slotIndex, go.transform);
    }

    public void SetSelectListObject(int slotIndex, Transform ot)
    {
        // Clears the old selection and toggle before the new slot is applied.
        this.ClickToggleCloseBtn();

        this.selectSlotIndex = slotIndex;
        if (this.selectSlotIndex < 0)
        {
            this.SelectSprite.SetActive(false);
            return;
        }

        // Loads the card for the slot into the toggle; if no card exists, the selection is cleared
        // again and the highlight stays hidden.
        this.ShowCardDetailInfoToggle(this.selectSlotIndex);

        if (this._detailToggleCard == null)
        {
            this.ClickToggleCloseBtn();
            return;
        }

        this.SelectSprite.SetActive(true);

        float height = 0f;
        // Highlight height follows the row type: 100 for pitchers, 80 for batters and staff. Any
        // other category value leaves it at 0.
        switch ((TeamInfoManager.eRosterCategory2)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[2])
        {
            case TeamInfoManager.eRosterCategory2.BATTER:
                height = 80f;
                break;

            case TeamInfoManager.eRosterCategory2.PITCHER:
                height = 100f;
                break;

            case TeamInfoManager.eRosterCategory2.STAFF:
                height = 80f;
                break;
        }

        // Parented to the row so the highlight scrolls with it.
        this.SelectSprite.transform.parent = ot;
        this.SelectSprite.transform.position = ot.position;
        this.SelectSprite.GetComponentInChildren<UISprite>().height = (int)height;

        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }

    /// <summary>
    /// Picks the click handler from the row prefab's clone name, so a pitcher row gets
    /// OnClickListObjectPitcher. A name that matches no prefab gets no button, drag or collider.
    /// The collider is sized from the values the list view passes in.
    /// </summary>
    public void OnMakeBtnObj(GameObject callObj, Vector3 colSize, Vector3 center)
    {
        String btnCallback = String.Empty;
        if (callObj.name == "TeamInfoPlayerListBatter(Clone)")
        {
            btnCallback = "OnClickListObjectBatter";
        }
        else if (callObj.name == "TeamInfoPlayerListPitcher(Clone)")
        {
            btnCallback = "OnClickListObjectPitcher";
        }
        else if (callObj.name == "TeamInfoPlayerListStaff(Clone)")
        {
            btnCallback = "OnClickListObjectStaff";
        }
        else
        {
            return;
        }

        var btn = GetComponent<UIButton>();
        if (btn == null)
        {
            btn = callObj.AddComponent<UIButton>();
        }

        // NGUI resolves the EventDelegate by method name, so the handler names above must match
        // the methods. Its single parameter is the row, which the handler receives as go.
        var eventDelegate = new EventDelegate(this, btnCallback);
        eventDelegate.parameters[0].obj = callObj;

        btn.onClick.Add(eventDelegate);

        // Lets a drag that starts on a row scroll the list instead of only clicking it.
        var btnScrollView = callObj.GetComponent<UIDragScrollView>();
        if (btnScrollView == null)
        {
            callObj.AddComponent<UIDragScrollView>();
        }

        var col = callObj.GetComponent<BoxCollider>();
        if (col == null)
        {
            col = callObj.AddComponent<BoxCollider>();
        }

        col.size = colSize;
        // The center is negated before being used as the collider offset.
        col.center = -center;
    }

    /// <summary>
    /// Called when a recycled row shows a new index. If the row now holds the selected slot, the
    /// click handler runs again to move the highlight here. If the highlight was parented to this
    /// row but the row now shows another slot, the highlight is hidden.
    /// </summary>
    public void OnUpdateItemBatter(int index, GameObject go)
    {
        var parentView = go.GetComponent<TeamInfoPlayerListBatterViewParent>();
        parentView.RefreshScrollViewBatter(index);

        if (selectSlotIndex == parentView.slotIndex)
        {
            this.OnClickListObjectBatter(go);
        }
        else if (this.SelectSprite.transform.parent == parentView.transform)
        {
            this.SelectSprite.SetActive(false);
        }

        ClickToggleCloseBtn();

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }
    public void OnUpdateItemPitcher(int index, GameObject go)
    {
        var parentView = go.GetComponent<TeamInfoPlayerListPitcherViewParent>();
        parentView.RefreshScrollViewPitcher(index);

        if (selectSlotIndex == parentView.slotIndex)
        {
            this.OnClickListObjectPitcher(go);
        }
        else if (this.SelectSprite.transform.parent == parentView.transform)
        {
            this.SelectSprite.SetActive(false);
        }

        ClickToggleCloseBtn();

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }
    public void OnUpdateItemStaff(int index, GameObject go)
    {
        var parentView = go.GetComponent<TeamInfoPlayerListStaffViewParent>();
        parentView.RefreshScrollViewStaff(index);

        if (selectSlotIndex == parentView.slotIndex)
        {
            this.OnClickListObjectStaff(go);
        }
        else if (this.SelectSprite.transform.parent == parentView.transform)
        {
            this.SelectSprite.SetActive(false);
        }

        ClickToggleCloseBtn();

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }

    /// <summary>
    /// Shared by all three list views; the false argument separates this from the count used for
    /// the gap in UpdateScrollViewGap.
    /// </summary>
    public int OnGetItemCount()
    {
        return UnitySingleton<TeamInfoManager>.Instance.GetCurrentDeckScrollObjectCount(false);
    }

    private IEnumerator UpdatePanel()
    {
        // Shows the indicator and waits a frame so it can appear before the refresh runs. It is
        // hidden one frame after the refresh.
        UnitySingleton<IndigatorManager>.Instance.Show(false);

        yield return null;

        this.CloseTooltipPopup();
        this.ClickToggleCloseBtn();
        this.UpdateScrollViewState();

        yield return null;

        UnitySingleton<IndigatorManager>.Instance.Hide(false);
    }

    /// <summary>
    /// 스크롤 뷰 상태를 갱신
    /// </summary>
    private void UpdateScrollViewState()
    {
        // The panel is only rebuilt while the top-level category is 0; otherwise nothing changes.
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0] != 0)
        {
            return;
        }

        // In defense-analysis mode the analysis view replaces the whole lineup.
        if (UnitySingleton<TeamInfoManager>.Instance.IsDefenseAnalyze == true)
        {
            lineupParent_.SetActive(false);
            batterDefenseAnalysisParent_.SetActive(true);

            batterDefenseAnalysisParent_.GetComponent<TeamInfoBatterDefenseAnalysis>().RefreshInfo();
        }
        else
        {
            batterDefenseAnalysisParent_.SetActive(false);
            lineupParent_.SetActive(true);

            // The gap is set before the active list's Reset below, so the rebuilt list uses it.
            this.UpdateScrollViewGap();

            // Only the active list's parent is shown, and only that list is reset.
            switch ((TeamInfoManager.eRosterCategory2)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[2])
            {
                case TeamInfoManager.eRosterCategory2.BATTER:
                    scrollViewClass_[0].transform.parent.gameObject.SetActive(true);
                    scrollViewClass_[1].transform.parent.gameObject.SetActive(false);
                    scrollViewClass_[2].transform.parent.gameObject.SetActive(false);
                    listView[0].Reset();
                    break;

                case TeamInfoManager.eRosterCategory2.PITCHER:
                    scrollViewClass_[0].transform.parent.gameObject.SetActive(false);
                    scrollViewClass_[1].transform.parent.gameObject.SetActive(true);
                    scrollViewClass_[2].transform.parent.gameObject.SetActive(false);
                    listView[1].Reset();
                    break;

                case TeamInfoManager.eRosterCategory2.STAFF:
                    scrollViewClass_[0].transform.parent.gameObject.SetActive(false);
                    scrollViewClass_[1].transform.parent.gameObject.SetActive(false);
                    scrollViewClass_[2].transform.parent.gameObject.SetActive(true);
                    listView[2].Reset();
                    break;
            }
        }
    }

    /// <summary>
    /// For deck groups below RESERVE, a 40-unit vertical gap is placed at the row index given by
    /// the deck count. For example, a count of 9 sets scrollGapRealIndex 9 and scrollGapY 40. A
    /// count of 0, or a reserve or inventory group, sets -1 and 0, so no gap is added. A category
    /// entry 2 outside the three cases leaves currentScrollView null.
    /// </summary>
    private void UpdateScrollViewGap()
    {
        UIListView currentScrollView = null;
        switch ((TeamInfoManager.eRosterCategory2)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[2])
        {
            case TeamInfoManager.eRosterCategory2.BATTER:
                currentScrollView = listView[0];
                break;

            case TeamInfoManager.eRosterCategory2.PITCHER:
                currentScrollView = listView[1];
                break;

            case TeamInfoManager.eRosterCategory2.STAFF:
                currentScrollView = listView[2];
                break;
        }

        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] < (int)TeamInfoManager.eRosterCategory1.RESERVE)
        {
            var index = UnitySingleton<TeamInfoManager>.Instance.GetCurrentDeckScrollObjectCount(true);
            if (index == 0)
            {
                currentScrollView.scrollGapRealIndex = -1;
                currentScrollView.scrollGapY = 0f;
            }
            else
            {
                currentScrollView.scrollGapRealIndex = index;
                currentScrollView.scrollGapY = 40f;
            }
        }
        else
        {
            currentScrollView.scrollGapRealIndex = -1;
            currentScrollView.scrollGapY = 0f;
        }
    }

    /// <summary>
    /// callObj is only set when a button calls this, so only a button click plays the sound; calls
    /// from code run silently.
    /// </summary>
    public void ClickToggleCloseBtn(GameObject callObj = null)
    {
        if (callObj != null)
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        }

        this.ShowCardDetailInfoToggle(-1);

        selectSlotIndex = -1;
        SelectSprite.SetActive(false);
    }

    /// <summary>
    /// Instantiated as a sibling of this panel, under its parent, with the local transform reset to
    /// identity.
    /// </summary>
    private void CreateSelectListObjectPanel()
    {
        if (this.selectSprite_ != null)
        {
            return;
        }

        selectSprite_ = ResourceLoader.Load<GameObject>("Prefab/TeamInfo/TeamInfoSelectedListObjectPanel");

        this.selectSprite_ = UnityBehaviour.Instantiate(this.selectSprite_) as GameObject;
        this.selectSprite_.transform.parent = this.transform.parent;
        this.selectSprite_.transform.localPosition = Vector3.zero;
        this.selectSprite_.transform.localRotation = Quaternion.identity;
        this.selectSprite_.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Opens the full detail popup and passes a close callback that redraws the clicked row.
    /// </summary>
    public void ClickOpenDetailInfoPopup()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.ToolTipPopup.ForceQuit();

        this._detailInfoPopup = UnitySingleton<PopupControl>.Instance.Open<CardDetailInfoPopup>("CardDetailInfoPopup");
        this._detailInfoPopupClass = this._detailInfoPopup as CardDetailInfoPopup;

        this._detailInfoPopupClass.InitCardDetailInfoPopup(null, Del_CardDetailInfoPopupClose);

        UnitySingleton<TeamInfoManager>.Instance.RosterRoot.CloseTopCommonSubMenu();
    }

    public void ShowCardDetailInfoToggle(int slotIndex)
    {
        // The listener is unregistered only when a shown card is closed. Registration happens
        // again each time a slot resolves to a card.
        if (this._detailToggleCard != null && slotIndex < 0)
        {
            Singleton<BackEventManager>.Instance.UnRegister(this);
        }

        this._detailInfoSlotIndex = slotIndex;
        this._detailToggleCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (this._detailToggleCard == null)
        {
            // With no card, the tween plays backward to hide the toggle.
            this.detailTogglePlayTween_.Play(false);
            return;
        }
        else
        {
            Singleton<BackEventManager>.Instance.Register(this);
        }

        this._detailToggleCardClass.gameObject.SetActive(true);
        this._detailToggleCardClass.SlotIndex = this._detailInfoSlotIndex;

        this.detailTogglePlayTween_.Play(true);

        // The detail button is found by its child name "DetailInfoBtn" in the toggle panel.
        UIButton detailBtn = this.detailTogglePanel.transform.FindChild("DetailInfoBtn").GetComponentInChildren<UIButton>();
        UILabel btnLabel = detailBtn.transform.GetComponentInChildren<UILabel>();

        var cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)this._detailToggleCard.index, this._detailToggleCard.uniqueId);
        // The detail button is disabled with a gray label for inventory slots, or when the table
        // has no info for the card. Otherwise it is enabled with a light label.
        if (TableManager.IsInvenSlotIndex(slotIndex) == true || cardInfo == null)
        {
            detailBtn.isEnabled = false;
            btnLabel.color = new Color32(120, 120, 120, 255);
        }
        else
        {
            detailBtn.isEnabled = true;
            btnLabel.color = new Color32(232, 232, 232, 255);
        }
    }

    /// <summary>
    /// 백 키 이벤트 발생시
    /// </summary>
    public void OnBackEvent()
    {
        // Back events are ignored while no card is shown.
        if (this._detailToggleCard == null)
        {
            return;
        }

        this.ClickToggleCloseBtn();
    }

    /// <summary>
    /// 구분선을 세팅한다.
    /// </summary>
    /// <param name="parent">부모</param>
    /// <param name="pos">위치</param>
    public void SetSeparatorSprite(Transform parent, Vector3 pos)
    {
        if (this.separatorSprite_ == null)
        {
            return;
        }

        if (parent == null)
        {
            this.separatorSprite_.gameObject.SetActive(false);
            return;
        }

        switch ((TeamInfoManager.eRosterCategory1)UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1])
        {
            case TeamInfoManager.eRosterCategory1.FIRSTDECK:
            case TeamInfoManager.eRosterCategory1.SECONDDECK:
            case TeamInfoManager.eRosterCategory1.THIRDDECK:
                this.separatorSprite_.gameObject.SetActive(true);
                break;
            case TeamInfoManager.eRosterCategory1.RESERVE:
            case TeamInfoManager.eRosterCategory1.INVEN:
                this.separatorSprite_.gameObject.SetActive(false);
                return;
        }

        pos -= new Vector3(0f, separatorSprite_.height * 0.5f, 0f);
        this.separatorSprite_.transform.parent = parent;
        this.separatorSprite_.transform.localPosition = pos;
    }

    /// <summary>
    /// Created once under detailToggleCardParent_ with its local transform reset; later calls
    /// return early.
    /// </summary>
    private void CreateDetailToggleCard()
    {
        if (this._detailToggleCardClass != null)
        {
            return;
        }

        GameObject cardObjectTemplate = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
        GameObject cardObject = UnityBehaviour.Instantiate(cardObjectTemplate) as GameObject;
        cardObject.transform.parent = detailToggleCardParent_;
        cardObject.transform.localPosition = Vector3.zero;
        cardObject.transform.localRotation = Quaternion.identity;
        cardObject.transform.localScale = Vector3.one;

        this._detailToggleCardClass = cardObject.GetComponent<CardObjectBase>();
        this._detailToggleCardClass.CardIndex = 100001;
    }

    private void Del_CardDetailInfoPopupClose()
    {
        // The row object's name must parse as an integer and a row must have been clicked first,
        // or this line throws.
        var index = int.Parse(this._selectScrollViewObject.name);
        this._detailToggleCardClass.SlotIndex = this._detailToggleCardClass.SlotIndex;
        // The raw values 0, 1 and 2 of category entry 2 choose the same three row handlers that
        // the click path uses.
        switch (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[2])
        {
            case 0:
                this.OnUpdateItemBatter(index, this._selectScrollViewObject);
                break;
            case 1:
                this.OnUpdateItemPitcher(index, this._selectScrollViewObject);
                break;
            case 2:
                this.OnUpdateItemStaff(index, this._selectScrollViewObject);
                break;
        }
    }
}
