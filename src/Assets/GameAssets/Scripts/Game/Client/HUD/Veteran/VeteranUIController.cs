/*
 * Drives the veteran screen of a player card. It shows one of three panels (basic info, transfer
 * slots, food card list) and forwards clicks to a VeteranDataController, which holds the card
 * selection and sends the server requests. Effect coroutines play when the responses arrive.
 * InitVeteranUIController must run first: it seeds the data controller, creates the two tooltip
 * popups and opens the basic panel. Every panel change goes through SwitchVeteranPanel, which
 * closes the tooltips and rebuilds the target panel from the data controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//using ClientCommon;

/// <summary>
/// Veteran시스템 UI제어하는 클래스
/// </summary>
public class VeteranUIController : UnityBehaviour, IBackEventListener {
    /// <summary>
    /// Values are cast to int and used as indexes into veteranPanels_, so their order must match
    /// the array set in the inspector: 0 basic, 1 transfer, 2 food.
    /// </summary>
    public enum eVeteranPanel
    {
        BASIC,
        TRANSFER,
        FOOD,
    }
    /// <summary>
    /// Chosen in Del_VeteranPoint from the lucky multiplier; ShowVeteranTransferEffect uses it to
    /// pick prefabs, timings and sound.
    /// </summary>
    public enum eVeteranEffect 
    {
        SUCCESS,
        SUPRISE,
        FATASTIC,
    }

    //필드에서 설정할 변수
    public CardDetailInfoPopup cardDetailInfoPopup_;
    /// <summary>
    /// Indexed by eVeteranPanel; OnBackEvent also reads elements 0 to 2 directly.
    /// </summary>
    public GameObject[] veteranPanels_;
    public VeteranUIViewerBasic viewerBasic_;
    public VeteranUIViewerTransfer viewerTransfer_;
    public VeteranUIViewerFood viewerFood_;
    /// <summary>
    /// Parent of every effect instance. While it is active OnBackEvent returns at once, so back
    /// navigation is blocked during an effect.
    /// </summary>
    public GameObject effectPanel_;

    //재활용할 객체들
    ItemUseListPopup _itemUseListPopup;
    /// <summary>
    /// Card being edited, stored by InitVeteranUIController and passed to every panel refresh and
    /// server request.
    /// </summary>
    PlayerCard _playerCard;
    /// <summary>
    /// Both tooltips are created once in InitVeteranUIController and reused; they are only shown or
    /// force-quit, never destroyed here.
    /// </summary>
    ToolTipPopup _pointOverToolTip;
    ToolTipPopup _countOverToolTip;

    //베테랑 데이터 컨트롤러
    VeteranDataController _dataController = new VeteranDataController();

    #region 하드웨어백버튼 관련 함수
    public void OnBackEvent()
    {
        if (effectPanel_.activeSelf) return;

        // Back from basic hides the whole screen and closes the card detail popup. Back from
        // transfer returns to basic. Back from food acts like the confirm button, since a null
        // caller makes OnClickSelectComplete pass isCancel false.
        if (veteranPanels_[0].activeSelf)
        {
            gameObject.SetActive(false);
            UnitySingleton<PopupControl>.Instance.Close(cardDetailInfoPopup_);
        }
        else if (veteranPanels_[1].activeSelf)
        {
            SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, _playerCard);
        }
        else if (veteranPanels_[2].activeSelf)
        {
            OnClickSelectComplete(null);
        }
    }
    public void OnEnable()
    {
        // Registered only while enabled, so the back button reaches this controller only while the
        // screen is shown.
        Singleton<BackEventManager>.Instance.Register(this);
    }
    public void OnDisable()
    {
        AllToolTipClose();
        Singleton<BackEventManager>.Instance.UnRegister(this);
        // Releases the data controller's state on every disable; InitVeteranUIController seeds it
        // again.
        _dataController.ReleaseVeteranDataController();
    }
    #endregion

    #region UIController 초기화
    /// <summary>
    /// The tooltips are created before SwitchVeteranPanel runs, because that method calls
    /// AllToolTipClose, which dereferences both. Returns this so callers can chain the call.
    /// </summary>
    public VeteranUIController InitVeteranUIController(PlayerCard playerCard)
    {
        // The data controller reports failing server result codes through
        // ShowServerPacketErrorPopup.
        _dataController.InitVeteranDataController(playerCard, ShowServerPacketErrorPopup);
        viewerFood_.InitVeteranUIViewerFood(this);

        _playerCard = playerCard;
        _pointOverToolTip = GetToolTipPopup();
        _countOverToolTip = GetToolTipPopup();

        _pointOverToolTip.ForceQuit();
        _countOverToolTip.ForceQuit();

        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, playerCard);
        effectPanel_.SetActive(false);

        return this;
    }
    public void ShowServerPacketErrorPopup(int resultCode)
    {
        // Shows the raw code only, e.g. 17 gives "Error Code :  17".
        string message = string.Format("Error Code :  {0}", resultCode);
        UnitySingleton<MessagePopup>.Instance.OpenPopupOK(message);
    }
    #endregion

    #region 베테랑 UI패널 변경
    /// <summary>
    /// 모든 Veteran 패널의 변경은 이 함수를 통해서만 진행됨
    /// 3개의 패널중 1개만 활성화 상태를 유지 시킨다.
    /// </summary>
    public void SwitchVeteranPanel(eVeteranPanel panelType, PlayerCard playerCard)
    {
        AllToolTipClose();

        // The enum value doubles as the array index, e.g. TRANSFER (1) activates veteranPanels_[1]
        // and deactivates every other entry.
        int idx = (int)panelType;
        for(int i=0; i<veteranPanels_.Length; i++)
        {
            veteranPanels_[i].SetActive(idx == i);
        }

        switch (panelType)
        {
            case VeteranUIController.eVeteranPanel.BASIC:
                VeteranBenefitInfo benefitInfo = _dataController.GetVeteranBenefitInfo(playerCard);
                VeteranBasicPanelInfo basicInfo = _dataController.GetVeteranBasicPanelInfo(playerCard);
                // Returning to basic drops any source cards chosen for transfer.
                _dataController.ClearSourceCardList();
                viewerBasic_.UpdateBasicPanel(basicInfo, benefitInfo);
                break;
            case VeteranUIController.eVeteranPanel.FOOD:
                // The indicator stays up while the food list is rebuilt and is hidden at the end
                // of this case.
                UnitySingleton<IndigatorManager>.Instance.Show(false);
                // Paired with CloseFoodPanelBackUpData in OnClickSelectComplete, which receives
                // whether the user cancelled.
                _dataController.OpenFoodPanelBackUpData();
                _dataController.UpdateFoodCardList();
                viewerFood_.UpdateFoodScrollViewPanel();
                VeteranFoodPanelSortInfo sortInfo = new VeteranFoodPanelSortInfo();
                // The refresh paths here and in Del_SortComplete pass 3; OnClickSortBtn passes the
                // pressed button's index instead.
                sortInfo = _dataController.GetVeteranFoodPanelSortInfo(3);
                viewerFood_.UpdateSortBtn(sortInfo);
                VeteranFoodPanelBottomInfo bottomInfo = new VeteranFoodPanelBottomInfo();
                bottomInfo = _dataController.GetVeteranFoodPanelBottomInfo(playerCard);
                viewerFood_.UpdateBottomInfo(bottomInfo);
                UnitySingleton<IndigatorManager>.Instance.Hide(false);
                break;
            case VeteranUIController.eVeteranPanel.TRANSFER:
                VeteranTransferPanelInfo transferInfo = _dataController.GetVeteranTransferPanelInfo(playerCard);
                viewerTransfer_.UpdateTransferPanel(transferInfo);
                break;
        }
    }
    private void AllToolTipClose()
    {
        // Closes the card detail popup's tooltip and both tooltips from InitVeteranUIController,
        // so those must already exist.
        cardDetailInfoPopup_.ToolTipPopup.ForceQuit();
        _countOverToolTip.ForceQuit();
        _pointOverToolTip.ForceQuit();
    }
    #endregion

    #region Itemuse UI
    void Del_ItemUsePopupSelectSlot(int itemIndex, int selectIndex)
    {
        // selectIndex is passed as the popup's data argument and comes back as the object
        // parameter of Del_PopupConfirmItemUse.
        UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_ItemCard(_dataController.GetItemUseConfirmMessage(_playerCard, selectIndex), itemIndex, Del_PopupConfirmItemUse, null, selectIndex);
    }

    void Del_PopupConfirmItemUse(object data)
    {
        // The list popup reference was stored in OnClickItemUseBtn.
        UnitySingleton<PopupControl>.Instance.Close(_itemUseListPopup);

        int selectIndex = (int)data;
        VeteranDataController.Res_Veteran pointEx;
        
        //단계가 인젝팅 투여 일 경우
        if (selectIndex == 6)
        {
            // Index 6 sends an inject request. Both responses refresh the basic panel, and inject
            // also plays the complete effect.
            pointEx = Del_VeteranInject;
            _dataController.Req_VeteranInject(Del_VeteranInject, _playerCard.index, _playerCard.slotIdx);
        }
        //모두 포인트 변환아이템인 경우
        else
        {
            pointEx = Del_VeteranPointExchange;
            // Any other index is a position in the same list the item use popup was built from in
            // OnClickItemUseBtn; its itemIndex is sent with the exchange request.
            uint itemIndex = (uint)_dataController.GetListPopupDataInfo(_playerCard)[selectIndex].itemIndex;
            _dataController.Req_VeteranPointExchange(Del_VeteranPointExchange, _playerCard.index, _playerCard.slotIdx, itemIndex);
        }

    }
    #endregion

    #region 패킷 요청에 대한 결과 처리
    void Del_VeteranEnchant(int result)
    {
        //카드갱신
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, _playerCard);
        // The coroutine is started by name, so the string must match the method name exactly.
        StartCoroutine("ShowVeteranCompleteEffect", null);
    }
    void Del_VeteranPoint(int result, float lucky)
    {
        // The thresholds are checked from highest down, e.g. lucky 1.7 gives SUPRISE, 2.0 or more
        // gives FATASTIC, and below 1.5 stays SUCCESS.
        VeteranUIController.eVeteranEffect effectType = VeteranUIController.eVeteranEffect.SUCCESS;
        if (lucky >= 2.0f) effectType = VeteranUIController.eVeteranEffect.FATASTIC;
        else if (lucky >= 1.5f) effectType = VeteranUIController.eVeteranEffect.SUPRISE;

        // The effect coroutine refreshes the transfer panel and afterwards checks whether the
        // points are full.
        StartCoroutine("ShowVeteranTransferEffect", effectType);
    }
    void Del_VeteranPointExchange(int result)
    {
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, _playerCard);
    }
    void Del_VeteranInject(int result)
    {
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, _playerCard);
        StartCoroutine("ShowVeteranCompleteEffect", null);
    }
    #endregion

    #region 버튼 클릭 메서드
    /// <summary>
    /// ItemUse 패널을 활성화하여 아이템 사용버튼을 활성화 한다.
    /// </summary>
    public void OnClickItemUseBtn()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
        _itemUseListPopup = UnitySingleton<PopupControl>.Instance.Open<ItemUseListPopup>("ItemUseListPopup") as ItemUseListPopup;
        // The popup calls Del_ItemUsePopupSelectSlot when a slot is picked.
        _itemUseListPopup.SetItemUsePopup(Del_ItemUsePopupSelectSlot, _playerCard, _dataController.GetListPopupDataInfo(_playerCard));
    }

    /// <summary>
    /// TransferPanel을 활성화 하여 재료카드 선택 패널을 활성화 한다.
    /// </summary>
    public void OnClickSelectTransferCard()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.TRANSFER, _playerCard);
    }

    /// <summary>
    /// 베테랑 완료 버튼 클릭
    /// </summary>
    public void OnClickVeteranComplete()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
        _dataController.Req_veteranEnchant(Del_VeteranEnchant, _playerCard.index, _playerCard.slotIdx);   
    }

    public void OnClickConfirmTransferCard()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        // The selection is capped at 8 in OnClickFoodListCard, so the count fits in a byte;
        // nothing is sent with no source card selected.
        byte count = (byte)_dataController.GetSourceCardListCount();
        if (count < 1) return;

        uint[] index = _dataController.GetSourceCardIndexArray();
        ushort[] slotIndex = _dataController.GetSourceCardSlotIndexArray();

        // The response comes back as Del_VeteranPoint with a lucky multiplier.
        _dataController.Req_VeteranPoint(Del_VeteranPoint, count, index, slotIndex, _playerCard.index, _playerCard.slotIdx);
    }

    /// <summary>
    /// Transfer판넬에서 취소버튼 눌렀다.
    /// </summary>
    public void OnClickTransferCancel(GameObject callObj)
    {
        if (callObj != null) UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
        // Cancel reuses the back logic, which on the transfer panel returns to basic.
        OnBackEvent();
    }

    /// <summary>
    /// Transfer판넬에서 Card슬롯을 클릭했다.
    /// </summary>
    public void OnClickCardSlot(GameObject callObj)
    {
        if (callObj != null) UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        // Slot object names are their view index written as digits. A filled slot is removed from
        // the selection; an empty one opens the food panel to pick cards.
        int viewIdx = int.Parse(callObj.name);
        if (viewerTransfer_.IsCardSlotActive(viewIdx))
        {
            // The view index is mapped to the card's slot index before removal, and the transfer
            // panel is then rebuilt to show the shortened list.
            _dataController.RemoveSourceCardList(_dataController.GetSourceCardSlotIndexByOrderIndex(viewIdx));
            SwitchVeteranPanel(VeteranUIController.eVeteranPanel.TRANSFER, _playerCard);
        }
        else
        {
            SwitchVeteranPanel(VeteranUIController.eVeteranPanel.FOOD, _playerCard);
        }
    }

    /// <summary>
    /// 정렬하기 버튼 눌러서 WheelDail Popup 오픈
    /// </summary>
    public void OnClickSortBtn(GameObject callObj)
    {
        if (callObj != null) UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        //이름은 0은 타입, 1은 정렬이다.
        int sortType = int.Parse(callObj.name);

        string[] inputList = null;
        int curIndex = 0;

        // The wheel opens on the current choice: the food type's enum value, or the sort type
        // converted to its position in the list.
        if (sortType == 0)
        {
            inputList = _dataController.GetVeteranFoodTypeName();
            curIndex = (int)_dataController.FoodType;
        }
        else
        {
            inputList = _dataController.GetVetranSortTypeName();
            curIndex = Singleton<CardSortUtil>.Instance.GetVeteranFoodSortTypeToOrderIndex(_dataController.SortType);
        }

        WheelDialPopup wheelDialPopup = UnitySingleton<PopupControl>.Instance.Open<WheelDialPopup>("WheelDialPopup") as WheelDialPopup;
        // sortType is handed back to Del_SortComplete as orderBy.
        wheelDialPopup.SetWheelDialPopupInfo(inputList, sortType, curIndex, Del_SortComplete);


        VeteranFoodPanelSortInfo sortInfo = new VeteranFoodPanelSortInfo();
        sortInfo = _dataController.GetVeteranFoodPanelSortInfo(sortType);
        viewerFood_.UpdateSortBtn(sortInfo);
    }

    /// <summary>
    /// Food리스트의 카드를 선택했다.
    /// </summary>
    public void OnClickFoodListCard(GameObject callObj)
    {
        // Clicks are wired in OnMakeBtnObj; an object without a CardObjectBase child is ignored.
        CardObjectBase cardObjBase = callObj.GetComponentInChildren<CardObjectBase>();
        if (cardObjBase == null) return;

        // SlotIndex was set in OnUpdateItem from the food list.
        int idx = cardObjBase.SlotIndex;

        //소스리스트에 포함되어 있으면 삭제후 슬롯이미지 생성
        if (_dataController.IsContainsSourceCardList(idx))
        {
            _dataController.RemoveSourceCardList(idx);
            cardObjBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_BASIC);
        }
        //최대 선택 개수보다 많이 선택한 경우 툴팁을 표시
        else if (_dataController.GetSourceCardListCount() >= 8)
        {
            // With 8 cards already selected a new pick is refused and the count tooltip shown;
            // deselecting still works.
            ShowCountOverToolTip();
        }
        else
        {
            _dataController.AddSourceCardList(idx);
            cardObjBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_SELECT);
        }

        // The bottom info and the point-over tooltip are refreshed after every click, including
        // refused ones.
        VeteranFoodPanelBottomInfo sortInfo = new VeteranFoodPanelBottomInfo();
        sortInfo = _dataController.GetVeteranFoodPanelBottomInfo(_playerCard);
        viewerFood_.UpdateBottomInfo(sortInfo);

        ShowPointOverToolTip(_playerCard);
    }

    /// <summary>
    /// 선택완료시 메서드
    /// </summary>
    public void OnClickSelectComplete(GameObject callObj)
    {
        if (callObj != null) UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        bool isCancel = false;
        if (callObj != null)
        {
            // Button names are digits: "0" cancels and any other number confirms. A null caller
            // (the back button) also confirms.
            int btnIndex = int.Parse(callObj.name);
            isCancel = (btnIndex == 0);
        }
        _dataController.CloseFoodPanelBackUpData(isCancel);

        // Either way the food panel closes back to the transfer panel.
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.TRANSFER, _playerCard);
    }
    #endregion

    #region 무한 스크롤뷰 관련
    /// <summary>
    /// Called by the recycling scroll view for each row object, which is renamed to its data index.
    /// Indexes past the food list, added as padding by OnGetItemCount, get their card hidden.
    /// </summary>
    public void OnUpdateItem(int index, GameObject callObj)
    {
        callObj.name = index.ToString();
        CardObjectBaseAboveSlot cardObjBaseAS = callObj.GetComponent<CardObjectBaseAboveSlot>();

        CardObjectBase cardObjBase = cardObjBaseAS.CardObjectBase;
        if (cardObjBase != null)
        {
            if (_dataController.GetFoodCardListCount() > index)
            {
                cardObjBase.gameObject.SetActive(true);
                cardObjBase.SlotIndex = _dataController.GetFoodCard(index).slotIdx;

                // The overlay is reset from the selection each time, so a recycled object does not
                // keep an old highlight.
                if (_dataController.IsContainsSourceCardList(cardObjBase.SlotIndex))
                    cardObjBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_SELECT);
                else
                    cardObjBase.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_BASIC);
            }
            else
            {
                cardObjBase.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sets up one scroll item. It binds a click delegate by method name to OnClickFoodListCard
    /// with the item itself as argument, adds drag forwarding to the scroll view, and sizes a
    /// collider.
    /// </summary>
    public void OnMakeBtnObj(GameObject callObj, Vector3 colSize, Vector3 center)
    {
        UIButton btn = callObj.GetComponent<UIButton>();
        if(btn == null) btn = callObj.AddComponent<UIButton>();

        EventDelegate del = new EventDelegate(this, "OnClickFoodListCard");
        // Parameter 0 is the GameObject that OnClickFoodListCard receives as callObj.
        del.parameters[0].obj = callObj;
        btn.onClick.Add(del);
        
        var dragView = callObj.GetComponent<UIDragScrollView>();
        if(dragView == null) callObj.AddComponent<UIDragScrollView>();

        var collider = callObj.GetComponent<BoxCollider>();
        if(collider == null) collider = callObj.AddComponent<BoxCollider>();

        collider.size = colSize;
        collider.center = -center;
    }
    /// <summary>
    /// Returns at least 9 items, rounded up to a full row. E.g. with 4 columns and 5 cards, 9 % 4 =
    /// 1, so 3 are added for 12; with 14 cards, 14 % 4 = 2, giving 16.
    /// </summary>
    public int OnGetItemCount()
    {
        int count = 0;
        int colCount = viewerFood_.listView_.ColumCount;
        
        //최대 갯수(9개) or 실제 카드 갯수(초과될 수 있음)
        count = (9 > _dataController.GetFoodCardListCount()) ? 9 : _dataController.GetFoodCardListCount();
        
        //줄단위로 카드갯수가 표시되어야 한다.
        int result = count % colCount;
        if (result != 0)
        {
            count += colCount - result;
        }
        
        return count;
    }
    #endregion


    #region 기타 함수
    /// <summary>
    /// 정렬방식이 바뀌었을 때 실행한다
    /// 0 필터, 1 정렬
    /// </summary>
    void Del_SortComplete(int orderBy, int outputIndex)
    {
        // orderBy 0 changes the food type filter and resets the sort to SORT_NONE; 1 changes the
        // sort order. Picking the current value only refreshes the sort buttons with a default
        // info object and returns without rebuilding the list.
        VeteranFoodPanelSortInfo sortInfo = new VeteranFoodPanelSortInfo();

        if(orderBy == 0)
        {
            if ((int)_dataController.FoodType != outputIndex)
            {
                _dataController.FoodType = (VeteranUtil.eFoodCardType)outputIndex;
                _dataController.SortType = CardSortUtil.eSortType.SORT_NONE;
            }
            else
            {
                viewerFood_.UpdateSortBtn(sortInfo);
                return;
            }
        }
        else
        {
            if (Singleton<CardSortUtil>.Instance.GetVeteranFoodSortTypeToOrderIndex(_dataController.SortType) != outputIndex)
            {
                _dataController.SortType = Singleton<CardSortUtil>.Instance.GetVeteranFoodOrderIndexToSortType(outputIndex);
            }
            else
            {
                viewerFood_.UpdateSortBtn(sortInfo);
                return;
            }
        }

        // Rebuilds the list, scroll view, sort buttons and bottom info in the same order as
        // opening the food panel.
        _dataController.UpdateFoodCardList();
        viewerFood_.UpdateFoodScrollViewPanel();
        sortInfo = _dataController.GetVeteranFoodPanelSortInfo(3);
        viewerFood_.UpdateSortBtn(sortInfo);

        VeteranFoodPanelBottomInfo bottomInfo = new VeteranFoodPanelBottomInfo();
        bottomInfo = _dataController.GetVeteranFoodPanelBottomInfo(_playerCard);
        viewerFood_.UpdateBottomInfo(bottomInfo);
    }

    void ShowPointOverToolTip(PlayerCard playerCard)
    {
        // Shown while the points gained from the current selection would pass the maximum, hidden
        // otherwise.
        if (CheckPointOver(playerCard))
        {
            _pointOverToolTip.ShowBasicText(viewerFood_.foodPointLbl_.transform, UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_OVER"), string.Empty, string.Empty, false);
        }
        else
        {
            _pointOverToolTip.ForceQuit();
        }
    }

    void ShowCountOverToolTip()
    {
        // Anchored to the count label; the final true differs from the point tooltip's false.
        _countOverToolTip.ShowBasicText(viewerFood_.foodCountLbl_.transform, UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_SOURCE_OVER"), string.Empty, string.Empty, true);
    }

    /// <summary>
    /// Adds the selection's points to the card's current points, e.g. current 900 plus 200 against
    /// a max of 1000 gives 1100, so true; a sum of exactly 1000 is not over.
    /// </summary>
    bool CheckPointOver(PlayerCard playerCard)
    {
        bool result = false;
        
        uint maxPoint = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        uint extractPoint = _dataController.ExtractResultPoint(playerCard);
        uint curPoint = playerCard.veteran.point;

        //베테랑 포인트가 넘친다면
        if ((curPoint + extractPoint) > maxPoint)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Runs at the end of the transfer effect: at or above the maximum the screen returns to basic,
    /// which then shows the full-points panel.
    /// </summary>
    void CheckVeteranPointFull()
    {
        float curPoint = _playerCard.veteran.point;
        float maxPoint = VeteranUtil.GetMaxPoint(_playerCard.slotIdx);
        if (curPoint >= maxPoint)
        {
            SwitchVeteranPanel(VeteranUIController.eVeteranPanel.BASIC, _playerCard);
        }
    }
    #endregion

    #region 이펙트 관련
    /// <summary>
    /// Plays the complete effect for about 4.3 seconds, then updates the card detail popup and
    /// opens the enchant chat popup for the card's slot.
    /// </summary>
    IEnumerator ShowVeteranCompleteEffect()
    {
        effectPanel_.SetActive(true);

        GameObject effectA = null;

        WaitForSeconds delayTime = new WaitForSeconds(4.333f);
        Vector3 localPos = new Vector3(0.0f, 50.0f, 0.0f);

        effectA = CreateEffectObject("Veteran_Complete_EF", localPos);
        effectA.SetActive(false);

        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "veteranChange");

        // Activated after the sound starts so both begin together.
        effectA.SetActive(true);
        yield return delayTime;

        effectA.SetActive(false);
        effectPanel_.SetActive(false);

        Destroy(effectA);

        cardDetailInfoPopup_.UpdateCardInfo();
        ChatUtil.OpenPopupVeteranEnchant(_playerCard.slotIdx);
    }

    /// <summary>
    /// SUCCESS runs: one frame, sound and card-add effect, 0.38 s, clear slots, 0.1533 s, A, 1.4667
    /// s, B, 1.3 s, C plus transfer refresh, 2.133 s, then cleanup, about 5.4 s in all. The other
    /// two types use a longer B delay and a shorter C delay.
    /// </summary>
    IEnumerator ShowVeteranTransferEffect(VeteranUIController.eVeteranEffect effectType)
    {
        effectPanel_.SetActive(true);


        GameObject effectCardAdd = CreateEffectObject("Veteran_development_CardAdd_EF", Vector3.zero);
        GameObject effectA = null;
        GameObject effectB = null;
        GameObject effectC = null;

        Vector3 effectBPos = new Vector3(-256f, 360f, 0f);
        Vector3 effectCPos = new Vector3(0f, -148f, 0f);

        WaitForSeconds clearTime = new WaitForSeconds(0.38f);
        WaitForSeconds delayTimeA = new WaitForSeconds(0.1533f);
        WaitForSeconds delayTimeB = null;
        WaitForSeconds delayTimeC = null;
        WaitForSeconds delayTimeEnd = null;

        string soundName = string.Empty;


        switch (effectType)
        {
            case VeteranUIController.eVeteranEffect.SUCCESS:
                effectA = CreateEffectObject("Veteran_development_A_01_EF", Vector3.zero);
                effectB = CreateEffectObject("Veteran_development_B_EF", effectBPos);
                effectC = CreateEffectObject("Veteran_Success_EF", effectCPos);

                delayTimeB = new WaitForSeconds(1.4667f);
                delayTimeC = new WaitForSeconds(1.3f);
                delayTimeEnd = new WaitForSeconds(2.133f);
                soundName = "veteranPointNomal";
                break;
            case VeteranUIController.eVeteranEffect.SUPRISE:
                effectA = CreateEffectObject("Veteran_development_A_02_EF", Vector3.zero);
                effectB = CreateEffectObject("Veteran_development_Surprise_EF", effectBPos);
                effectC = CreateEffectObject("Veteran_Suprise_EF", effectCPos);

                delayTimeB = new WaitForSeconds(2.7667f);
                delayTimeC = new WaitForSeconds(1.0f);
                delayTimeEnd = new WaitForSeconds(2.4f);
                soundName = "veteranPointPerfect";
                break;
            case VeteranUIController.eVeteranEffect.FATASTIC:
                effectA = CreateEffectObject("Veteran_development_A_02_EF", Vector3.zero);
                effectB = CreateEffectObject("Veteran_development_Surprise_EF", effectBPos);
                effectC = CreateEffectObject("Veteran_Fantastic_EF", effectCPos);

                delayTimeB = new WaitForSeconds(2.7667f);
                delayTimeC = new WaitForSeconds(1.0f);
                delayTimeEnd = new WaitForSeconds(2.4f);
                soundName = "veteranPointPerfect";
                break;
        }
        // Waits one frame after creating the instances before the sequence starts.
        yield return null;

        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, soundName);

        effectCardAdd.SetActive(true);
        yield return clearTime;

        viewerTransfer_.ClearUITransferCardSlot();
        yield return delayTimeA;
        effectA.SetActive(true);
        yield return delayTimeB;
        effectB.SetActive(true);
        yield return delayTimeC;
        effectC.SetActive(true);

        // Refreshing while C plays shows the new points under the effect.
        SwitchVeteranPanel(VeteranUIController.eVeteranPanel.TRANSFER, _playerCard);
        
        yield return delayTimeEnd;
        
        effectPanel_.SetActive(false);
        Destroy(effectCardAdd);
        Destroy(effectA);
        Destroy(effectB);
        Destroy(effectC);

        // Runs only after every effect object is destroyed and the effect panel is hidden.
        CheckVeteranPointFull();
    }

    /// <summary>
    /// Loads a prefab by name from the lobby FX folder and instantiates it under effectPanel_ with
    /// an identity local transform. It puts it on the UI_Effect_2 layer recursively and returns it
    /// inactive; callers activate and Destroy it.
    /// </summary>
    GameObject CreateEffectObject(string prefabName, Vector3 localPos)
    {
        GameObject effectObject = null;

        effectObject = ResourceLoader.Load<GameObject>(string.Format("Graphic/FX/Lobby/Prefab/{0}", prefabName));
        effectObject = Instantiate(effectObject) as GameObject;
        effectObject.transform.parent = effectPanel_.transform;
        
        effectObject.transform.localPosition = localPos;
        effectObject.transform.localRotation = Quaternion.identity;
        effectObject.transform.localScale = Vector3.one;

        GameObjectUtil.SetLayerRecursively(effectObject, "UI_Effect_2");


        effectObject.SetActive(false);
        
        return effectObject;
    }
    #endregion

    #region 타입별 툴팁 관련
    /// <summary>
    /// Instantiates the tooltip prefab under this controller's parent, as a sibling of it, and
    /// returns its ToolTipPopup component.
    /// </summary>
    ToolTipPopup GetToolTipPopup()
    {
        ToolTipPopup typedef = null;

        GameObject obj = ResourceLoader.Load<GameObject>("Prefab/Popup/ToolTipPopup");
        obj = Instantiate(obj) as GameObject;
        obj.transform.parent = transform.parent;

        typedef = obj.GetComponent<ToolTipPopup>();

        return typedef;
    }
    #endregion
}
