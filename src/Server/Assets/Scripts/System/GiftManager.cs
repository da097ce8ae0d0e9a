/*
 * Keeps the client's gift list and sends the server requests that list, check, receive, delete and
 * block gifts, with each reply coming back through OnResponse after Awake registers this object
 * with NetManager. Receive, delete and block work one gift at a time. A caller fills
 * recieveCheckQueue, deleteCheckQueue or blockAvailableList with giftList indices or team names
 * and starts the chain. Each reply opens a popup whose confirm callback sends the next request.
 * When every block reply has arrived, the gifts from the blocked teams are queued for deletion, so
 * the block chain feeds the delete chain. _handleGiftCount measured against _totalGiftListCount
 * decides whether the new-gift icon stays lit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using MaGuPacketLib;
using PktStruct = MaGuPacketLib.PktStruct;

/// <summary>
/// Acts as a scene-level singleton and as the response receiver for the GIFT_* request types.
/// </summary>
public class GiftManager : UnitySingleton<GiftManager>, IResponseReceiver
{
    // 선물 이미지 타입
    public const string IMAGE_GIFT_CARD = "gift_icon_card";
    public const string IMAGE_GIFT_GUNY = "gift_icon_guny";
    public const string IMAGE_GIFT_ITEM = "gift_icon_item";
    public const string IMAGE_GIFT_MISSON_DAILY = "gift_icon_mission_daily";
    public const string IMAGE_GIFT_MISSON_PCBANG = "gift_icon_mission_pcbang";
    public const string IMAGE_GIFT_MISSON_SPECIAL = "gift_icon_mission_special";
    public const string IMAGE_GIFT_MISSON_WEEKLY = "gift_icon_mission_weekly";

    /// <summary>
    /// 삭제 예외 종류
    /// </summary>
    enum eDeleteGiftFail : byte
    {
        /// <summary>
        /// Values are matched against the raw delete result code. 0 means success, 1 to 3 each set
        /// one specific failure flag, and any other code sets the generic failure flag.
        /// </summary>
        NONE,
        CASHGIFT,       // 인게임 아이템(캐시 아이템) 보상
        CUNYGIFT,       // 구니 보상
        NOVICEGIFT,     // 튜토리얼 보상
    }

    /// <summary>
    /// 삽니다. 환불
    /// </summary>
    enum eTradeReturnPrice : int
    {
        TRADE_RETURN_PRICE_NONE = 0,
        /// <summary>
        /// Refund amounts picked by card grade in CheckNextReceiveGift. For example, a RARE card
        /// gives 150000, which the popup shows with group separators through "n0".
        /// </summary>
        TRADE_RETURN_PRICE_NORMAL = 1000,      
        TRADE_RETURN_PRICE_SPECIAL = 5000,     
        TRADE_RETURN_PRICE_RARE = 150000,      
        TRADE_RETURN_PRICE_LEGEND = 500000,    
    }

    #region 멤버변수

    /// <summary>
    /// Filled lazily by GiftRoot and reset to null in Clear, so the next access searches the scene
    /// again.
    /// </summary>
    GiftBoxRoot         _giftBoxRoot    = null;

    /// <summary>
    /// Holds the last full list from GIFT_INFO. The queues below store positions in this list, so
    /// refilling it while a queue is pending makes those positions point into the new order.
    /// </summary>
    public List<PktStruct.GIFT> giftList = new List<PktStruct.GIFT>();
    
    /// <summary>
    /// giftList indices waiting to be received. The head is removed only after its request is sent,
    /// so it stays in place while the Yes/No popup is open and TradeFailTakeGunny/Card can still
    /// read it.
    /// </summary>
    public List<int> recieveCheckQueue = new List<int>();
    /// <summary>
    /// giftList indices waiting to be deleted, dequeued one per request.
    /// </summary>
    public Queue<int> deleteCheckQueue = new Queue<int>();
    /// <summary>
    /// Team names to block. They are consumed from the end and the list is cleared once every block
    /// has been answered.
    /// </summary>
    public List<string> blockAvailableList = new List<string>();

    /// <summary>
    /// _blockReqCount is the list size when the chain started. _blockResCount counts replies and
    /// also serves as the offset from the end of blockAvailableList.
    /// </summary>
    int _blockReqCount = 0;
    int _blockResCount = 0;    

    /// <summary>
    /// Total comes from the last full list, and handled counts gifts received or deleted since
    /// then. For example, with 5 gifts and 3 handled the icon stays on; at 5 handled it goes off.
    /// </summary>
    int _totalGiftListCount = 0;
    int _handleGiftCount    = 0;

    /// 삭제 확인용 bool값
    bool    _isDeleteSucess    = false;
    /// <summary>
    /// Cleared by InitDeleteBoolValue before every delete request, so each popup reflects only the
    /// reply to that one request.
    /// </summary>
    bool    _isDeleteFail      = false;
    bool    _isDeleteFailCash  = false;
    bool    _isDeleteFailGuny  = false;
    bool    _isDeleteFailNovice= false;
    bool    _isDeleteFailEtc   = false;

    bool _isShowNewIcon         = false;
    /// <summary>
    /// Starts true and Clear sets it back to true. This class only exposes it through
    /// isOnlyOnceReq.
    /// </summary>
    bool _isOnlyOnceReq         = true;

    // 현재 선물함
    public GiftBoxRoot GiftRoot
    {
        get
        {
            // FindObjectOfType searches the loaded scene. If nothing is found the field stays null
            // and the next access searches again.
            if (_giftBoxRoot == null)
                _giftBoxRoot = FindObjectOfType(typeof(GiftBoxRoot)) as GiftBoxRoot;
            return _giftBoxRoot;
        }
    }

    public bool IsShowNewIcon
    {
        get { return _isShowNewIcon; }
        set { _isShowNewIcon = value; }
    }

    public bool isOnlyOnceReq
    {
        get { return _isOnlyOnceReq; }
        set { _isOnlyOnceReq = value; }
    }

    #endregion

    #region 유틸, 초기화
    /// <summary>
    /// 선물함 초기화
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        // Without this registration OnResponse would never be called for the gift requests.
        NetManager.Instance.AddResponseReceiver(this);

        // Only info, receive, delete and block are registered here; GIFT_CHECK is not among them.
        IndigatorManager.Instance.Register(RequestType.GIFT_INFO);
        IndigatorManager.Instance.Register(RequestType.GIFT_RECEIVE);
        IndigatorManager.Instance.Register(RequestType.GIFT_DELETE);
        IndigatorManager.Instance.Register(RequestType.GIFT_BLOCK);
    }

    public void RequestCheckNewGiftInfo()
    {
        // Shows the cached icon state at once; OnResponseGiftCheck overwrites it when the reply
        // arrives.
        CommonMainUI.Instance.NewGift = _isShowNewIcon;

        WebReqGiftInfo pktGift = new WebReqGiftInfo();
        // The reply is parsed as WebResGiftInfo, as for the full list, but the GIFT_CHECK handler
        // only sets the icon and never touches giftList.
        pktGift.m_Content.type = MaGuPacketLib.Enum.eGiftListType.TopList;      // 최근 리스트 가져오기
        Session.Instance.Request( RequestType.GIFT_CHECK, pktGift );
    }

    public void RequestGiftInfo()
    {
        WebReqGiftInfo pktGift = new WebReqGiftInfo();
        pktGift.m_Content.type = MaGuPacketLib.Enum.eGiftListType.All;      // 전체 리스트 가져오기
        Session.Instance.Request( RequestType.GIFT_INFO, pktGift );
    }

    public void RequestGiftRecevie(uint seqID)
    {
        WebReqReceiveGift content = new WebReqReceiveGift();
        content.m_Content.nSeqID        = seqID;
        // A plain receive. The trade-return form is sent only from TradeFailTakeGunny.
        content.m_Content.isTradeReturn = false;

        Session.Instance.Request(RequestType.GIFT_RECEIVE, content);
    }

    /// <summary>
    /// Entry point for the delete chain. deleteCheckQueue must already hold giftList indices; if it
    /// is empty, nothing is sent.
    /// </summary>
    public void RequestGiftDelete()
    {
        CheckNextDeleteGift();
    }

    private void RequestGiftDelete(uint seqID)
    {
        // Resets the flags here so the reply's popup ignores earlier results.
        InitDeleteBoolValue();
        WebReqDeleteGift content = new WebReqDeleteGift();
        content.m_Content.nSeqID = seqID;

        Session.Instance.Request(RequestType.GIFT_DELETE, content);
    }

    /// <summary>
    /// blockAvailableList must be filled first. If the list is empty, both counts are 0, so
    /// CheckNextBlockGift goes straight to the sweep, which finds nothing to delete.
    /// </summary>
    public void RequestGiftBlock()
    {
        _blockReqCount = this.blockAvailableList.Count;
        _blockResCount = 0;
        
        CheckNextBlockGift();
    }

    private void RequestGiftBlock(string teamName)
    {
        WebReqBlockChat pktBlock = new WebReqBlockChat();
        // One BlockGift request per team name.
        pktBlock.m_Content.operation = eBlockChatOperation.BlockGift;
        pktBlock.m_Content.target = teamName;

        Session.Instance.Request(RequestType.GIFT_BLOCK, pktBlock);
    }

    /// <summary>
    /// First callback of the Yes/No popup. It resends the receive for the queue head with
    /// isTradeReturn true, and that reply then takes the tradeReturn branch in
    /// OnResponseGiftReceive.
    /// </summary>
    public void TradeFailTakeGunny(object data)
    {
        int curQueue = this.recieveCheckQueue[0];
        
        WebReqReceiveGift reqPkt = new WebReqReceiveGift();
        
        reqPkt.m_Content.nSeqID = UnitySingleton<GiftManager>.Instance.giftList[curQueue].SeqID;
        reqPkt.m_Content.isTradeReturn = true;

        Session.Instance.Request(RequestType.GIFT_RECEIVE, reqPkt);
        recieveCheckQueue.RemoveAt(0);
    }

    /// <summary>
    /// Second callback of the same popup. It sends the same receive with isTradeReturn false and
    /// then drops the head.
    /// </summary>
    public void TradeFailTakeCard(object data)
    { 
        int curQueue = this.recieveCheckQueue[0];

        WebReqReceiveGift reqPkt = new WebReqReceiveGift();
                
        reqPkt.m_Content.nSeqID = UnitySingleton<GiftManager>.Instance.giftList[curQueue].SeqID;
        reqPkt.m_Content.isTradeReturn = false;

        Session.Instance.Request(RequestType.GIFT_RECEIVE, reqPkt);
        recieveCheckQueue.RemoveAt(0);
    }

    /// <summary>
    /// Handles only the queue head. The OK popup after each receive reply calls this method again,
    /// so the queue drains by one gift per confirmation. An empty queue does nothing.
    /// </summary>
    public void CheckNextReceiveGift(object data = null)
    {
        if (recieveCheckQueue.Count > 0)
        {
            int curQueue = this.recieveCheckQueue[0];
            PktStruct.GIFT sendGift = UnitySingleton<GiftManager>.Instance.giftList[curQueue];
            if (sendGift.Type == eGiftType.GiftType_CARDAQ_INCOME)
            {
                // GM권환으로 선저 받거나, EMS대사를 통해 CARDAQ_INCOM 인데, gameMoney가 0, card만 들어있는데 이미 카드는 창한테 넘어갔는데 콘텐츠에는 남아있으면 gameMoney는 0이니 드릴 DB 없고 Release_.. 디버그 에러 발생.
                int cardID      = 0;
                int cardPrice   = 0;

                // Takes the card ID from the first batter card, or else from the first pitcher
                // card. If neither list holds a card, cardID stays 0.
                if (giftList[curQueue].batterCards.Count > 0)
                {
                    cardID = (int)giftList[curQueue].batterCards[0].m_cardInfo.m_index;
                }
                else if (giftList[curQueue].pitcherCards.Count > 0)
                {
                    cardID = (int)giftList[curQueue].pitcherCards[0].m_cardInfo.m_index;
                }

                PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardID);

                #region 환불금
                if (cardInfo != null)
                {
                    // Grades outside the four listed leave cardPrice at 0, which sends the plain
                    // receive below. For example, a LEGEND card gives 500000.
                    switch ((eCardGrade)cardInfo.basic.lv)
                    {
                        case eCardGrade.CardGrade_NORMAL:
                            cardPrice = (int)eTradeReturnPrice.TRADE_RETURN_PRICE_NORMAL;
                            break;

                        case eCardGrade.CardGrade_SPECIAL:
                            cardPrice = (int)eTradeReturnPrice.TRADE_RETURN_PRICE_SPECIAL;
                            break;

                        case eCardGrade.CardGrade_RARE:
                            cardPrice = (int)eTradeReturnPrice.TRADE_RETURN_PRICE_RARE;
                            break;

                        case eCardGrade.CardGrade_LEGEND:
                            cardPrice = (int)eTradeReturnPrice.TRADE_RETURN_PRICE_LEGEND;
                            break;
                    }
                }
                #endregion
    
                // The refund question is asked only when the gift carries no money and a price was
                // found. Otherwise the gift is received directly and the head is removed at once.
                if (UnitySingleton<GiftManager>.Instance.giftList[curQueue].GameMoney <= 0 && cardPrice > 0)       // 거래소에 판매하여 얻은 카드인 경우
                {
                    // The format arguments are the card name and the refund price with group
                    // separators.
                    string questionStr = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_TRADE_FAIL_SELL_IMMEDI", "Default"), cardInfo.basic.name, cardPrice.ToString("n0"));
                    UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(questionStr,
                                                                         TradeFailTakeGunny, TradeFailTakeCard);
                }
                else
                {
                    this.RequestGiftRecevie(UnitySingleton<GiftManager>.Instance.giftList[curQueue].SeqID);
                    recieveCheckQueue.RemoveAt(0);
                }
            }
            else
            {
                this.RequestGiftRecevie(UnitySingleton<GiftManager>.Instance.giftList[curQueue].SeqID);
                recieveCheckQueue.RemoveAt(0);
            }

        }
    }

    public void CheckNextDeleteGift(object data = null)
    {
        if (deleteCheckQueue.Count > 0)
            this.RequestGiftDelete(UnitySingleton<GiftManager>.Instance.giftList[deleteCheckQueue.Dequeue()].SeqID);        
    }

    public void CheckNextBlockGift(object data = null)
    {        
        if (blockAvailableList.Count - _blockResCount > 0)
        {
            this.RequestGiftBlock(blockAvailableList[blockAvailableList.Count - _blockResCount - 1]);
        }
        else if(_blockReqCount == _blockResCount)
        {
            this.AllFindBlockHandleCurGiftList();
        }
    }

    #endregion

    #region 응답 처리

    /// <summary>
    /// 선물 정보
    /// </summary>
    void OnResponseGiftInfo(WebResGiftInfo giftInfo)
    {
        // A failed parse makes GiftRoot reinitialise the gift box.
        if (giftInfo == null)
        {
            ExceptionHandling();
            return;
        }
                
        // On confirm, this popup calls OnError, which reboots to the "Intro" scene.
        if (giftInfo.nResultCode == 1)
        {
            // 동시접속 게임 차단
            SystemPopup.Create(
                SystemPopup.Type.OK,
                UnitySingleton<StringManager>.Instance.Get("ERROR", "Default"),
                UnitySingleton<StringManager>.Instance.Get("GIFTBOX_MAGUMAGUM_NOT_TAKE", "Default"),
                new SystemPopup.OnConfirmDelegate(OnError));
            return;
        }   

        if (giftInfo.Gifts == null)
        {
            ExceptionHandling();
            return;
        }

        // The icon is lit whenever the full list is non-empty.
        _isShowNewIcon = (giftInfo.Gifts.Count > 0) ? true : false;
        CommonMainUI.Instance.NewGift = _isShowNewIcon;

        // The list is replaced as a whole, not merged.
        this.giftList.Clear();
        this.giftList.AddRange(giftInfo.Gifts);

        // The counters are reset only when a gift box exists in the scene. Without one, giftList
        // is updated but the counters keep their old values.
        if(GiftRoot != null)
        {
            GiftRoot.RefreshGiftPlate();

            _totalGiftListCount = this.giftList.Count;
            _handleGiftCount    = 0;
        }
    }

    /// <summary>
    /// 선물 갯수 확인
    /// </summary>
    void OnResponseGiftCheck(WebResGiftInfo giftInfo)
    {
        // Check replies are dropped silently when empty, without resetting the box.
        if (giftInfo == null)
            return;

        if (giftInfo.Gifts == null)
            return;

        _isShowNewIcon = (giftInfo.Gifts.Count > 0) ? true : false;

		CommonMainUI.Instance.NewGift = _isShowNewIcon;
    }

    /// <summary>
    /// 선물 받기
    /// </summary>
    void OnResponseGiftReceive(WebResReceiveGift receiveGift)
    {
        if (receiveGift == null)
        {
            ExceptionHandling();
            return;
        }

        string dispText = string.Empty;
        bool   needCardOpen = false;

        if (receiveGift.nResultCode == 0)
        {
            // The count goes up before the gift lookup, so it still counts when the method returns
            // early below.
            _handleGiftCount++;       // 카운트 먼저! (아래 RefreshNewIcon 에 걸리니까)

            // Money, jewels and cards are applied to the login user before the lookup, so they are
            // applied even on the early-return paths.
            this.SaveClientList(receiveGift);

            PktStruct.GIFT recieveGift = new PktStruct.GIFT();;

            // Maps the reply's seq back to a giftList position. When it is -1, the method returns
            // without a popup, so CheckNextReceiveGift is not called for this reply.
            int recieveGiftIndex = GetSeqIDFromGiftListIndex(receiveGift.nSeqID);
            
            if (0 <= recieveGiftIndex && recieveGiftIndex < this.giftList.Count)
            {
                recieveGift = this.giftList[recieveGiftIndex];

                // With no gift box in the scene, no popup or slot update happens.
                if (GiftRoot == null)
                {
                    return;
                }
            }
            else
            {
                return;
            }
				
            switch (recieveGift.Type)
            {
                case eGiftType.GiftType_PYRAMID_EVENT:
                    break;

                case eGiftType.GiftType_TOURNAMENT_PRIZE:
                    dispText = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_TOURMENT_REWARD", "Default"), receiveGift.nGameMoney);
                    break;

                case eGiftType.GiftType_TOURNAMENT_RETURN:
                    dispText = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_TOURMENT_CANCEL", "Default"), receiveGift.nGameMoney);
                    break;

                case eGiftType.GiftType_CARDAQ_INCOME:
                    // The trade-return reply has its own OK popup and returns early, so
                    // RefreshNewIcon at the end is not reached on this path.
                    if (receiveGift.tradeReturn)
                    {
                        UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_CARD_SELL", "Default"), 
                                                                          UnitySingleton<GiftManager>.Instance.CheckNextReceiveGift, null, true);
                        _giftBoxRoot.SetEmptySlot(GetSeqIDFromGiftListIndex(receiveGift.nSeqID));       // 빈슬롯처리
                        return;
                    }
                    else if (receiveGift.nGameMoney > 0)
                    {
                        dispText = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_GUNY", "Default"), receiveGift.nGameMoney.ToString("n0"));       // 입찰
                    }
                    else
                    {
                        // Uses the gift box label at this gift's index as the format argument.
                        dispText = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_CARD_RETURN", "Default"), _giftBoxRoot.contentLabel_[recieveGiftIndex].text);       // 판매 후 환불        
                    }

                    break;

                case eGiftType.GiftType_DO_MA9_EVENT:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_FROM_GM", "Default"); ;
                    break;

                case eGiftType.GiftType_EXODUS_EVENT:
                    // Gifts with pack cards open the pack-card popup instead of text; without them
                    // dispText stays empty.
                    if (recieveGift.packCards.Count > 0)
                        needCardOpen = true;
                    else { }
                    break;
                    
                case eGiftType.GiftType_4WEEKS_EVENT:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_FROM_GM", "Default"); ;
                    break;

                case eGiftType.GiftType_WHITE_DAY_EVENT:
                case eGiftType.GiftType_VALENTINE_DAY_EVENT:
                    if (recieveGift.packCards.Count > 0)
                        needCardOpen = true;
                    else {  }
                    break;

                case eGiftType.GiftType_DAILY_MISSION_CLEAR:
                case eGiftType.GiftType_WEEKLY_MISSION_CLEAR:
                    if (recieveGift.packCards.Count > 0)
                        needCardOpen = true;
                    else
                        dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_MISSION_REWARD", "Default"); ;
                    break;

                case eGiftType.GiftType_MA9CAMP_EVENT:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_FROM_GM", "Default");
                    break;

                default:
                    // Any type not listed opens pack cards when it has some, or else names the
                    // sending team.
                    if( recieveGift.packCards.Count > 0 )
                        needCardOpen = true;
					else
						dispText = string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_RECEIVE_FROM_USER", "Default"), recieveGift.FromTeamName);
                    break;                
            }
        }
        else
        {
            // Non-zero codes each pick a message key: 1 is GIFTBOX_TOO_MANY_GUNY, 2 is
            // GIFTBOX_TOO_MANY_CARD, 3 is GIFTBOX_GIFT_NOT_EXIST, and anything else is
            // GIFTBOX_NOT_RECEIVED.
            switch( receiveGift.nResultCode )
            {
                case 1:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_TOO_MANY_GUNY", "Default");
                    break;

                case 2:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_TOO_MANY_CARD", "Default");
                    break;

                case 3:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_GIFT_NOT_EXIST", "Default");
                    break;

                default:
                    dispText = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_NOT_RECEIVED", "Default");
                    break;
            }
        }
        
        if (needCardOpen)
            _giftBoxRoot.PackCardOpenPopup(receiveGift);
        else
            UnitySingleton<MessagePopup>.Instance.OpenPopupOK(dispText, CheckNextReceiveGift);       
        
        // Failure replies also reach this line, so the slot for that seq is emptied whatever the
        // result.
        _giftBoxRoot.SetEmptySlot(GetSeqIDFromGiftListIndex(receiveGift.nSeqID));        // 빈슬롯처리

        this.RefreshNewIcon();
    }

    /// <summary>
    /// 삭제 응답 처리
    /// </summary>
    void OnResponseGiftDelete(WebResDeleteGift deleteGift)
    {
        if(deleteGift == null)
        {
            ExceptionHandling();
            return;
        }

        // The raw result code is cast straight to the enum, so codes above 3 land in the default
        // branch.
        eDeleteGiftFail deleteState = (eDeleteGiftFail)deleteGift.nResultCode;

        if (deleteState == eDeleteGiftFail.NONE)
        {
            _handleGiftCount++;
            _isDeleteSucess = true;

            // 빈 슬롯처리
            int giftSlotArrayIndex = this.GetSeqIDFromGiftListIndex(deleteGift.nSeqID);

            // The index is bounds-checked against the slot button array before the slot is
            // emptied.
            if(0 <= giftSlotArrayIndex && giftSlotArrayIndex < _giftBoxRoot.checkBoxBtn_.Length)
                _giftBoxRoot.SetEmptySlot(giftSlotArrayIndex);
            
        }
        else
        {
            _isDeleteFail = true;

            switch(deleteState)
            {
                case eDeleteGiftFail.CASHGIFT:      _isDeleteFailCash   = true;     break;
                case eDeleteGiftFail.CUNYGIFT:      _isDeleteFailGuny   = true;     break;
                case eDeleteGiftFail.NOVICEGIFT:    _isDeleteFailNovice = true;     break;
                default:                            _isDeleteFailEtc    = true;     break;
            }
        }

        string printStr = string.Empty;

        // Only one reply is reflected, and on failure only its matching reason is appended. For
        // example, code 2 shows GIFTBOX_DELETE_SELECT_ERROR followed by GIFTBOX_GUNY_STAR.
        if(_isDeleteSucess)
        {
            printStr = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DELETE_SELECT", "Default");
        }
        else if(_isDeleteFail)
        {
            printStr = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DELETE_SELECT_ERROR", "Default");
            if (_isDeleteFailCash)   printStr += UnitySingleton<StringManager>.Instance.Get("GIFTBOX_PAY_ITEM", "Default");
            if (_isDeleteFailGuny)   printStr += UnitySingleton<StringManager>.Instance.Get("GIFTBOX_GUNY_STAR", "Default");
            if (_isDeleteFailNovice) printStr += UnitySingleton<StringManager>.Instance.Get("GIFTBOX_BEGIN_GUIDE", "Default");
            if (_isDeleteFailEtc)    printStr += UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DONT_DELETE_ITEM", "Default");
        }

        // Confirming the popup dequeues and sends the next delete.
        UnitySingleton<MessagePopup>.Instance.OpenPopupOK(printStr, CheckNextDeleteGift);
        this.RefreshNewIcon();
    }

    void OnResponseGiftBlock()
    {
        // Counting first makes Count - _blockResCount point at the name just sent. For example,
        // with 3 names the first request used index 2; after this reply the count is 1 and the
        // popup names index 3-1=2.
        _blockResCount++;
        UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_BLOCK_USER", "Default"), 
                                                                        blockAvailableList[blockAvailableList.Count - _blockResCount]), 
                                                          CheckNextBlockGift);
    }

    public void OnResponse(ResponsePacket resPacket)
    {
        // Set for every response, including types that the switch below ignores.
        Singleton<SlidingUserInfo>.Instance.NeedPanelUpdate = true;

        switch (resPacket.reqType)
        {
            case RequestType.GIFT_INFO: OnResponseGiftInfo(NetManager.Instance.ParsePacket<WebResGiftInfo>(resPacket)); break;
            case RequestType.GIFT_CHECK: OnResponseGiftCheck(NetManager.Instance.ParsePacket<WebResGiftInfo>(resPacket)); break;
            case RequestType.GIFT_RECEIVE: OnResponseGiftReceive(NetManager.Instance.ParsePacket<WebResReceiveGift>(resPacket)); break;
            case RequestType.GIFT_DELETE: OnResponseGiftDelete(NetManager.Instance.ParsePacket<WebResDeleteGift>(resPacket)); break;
            // The block reply body is not parsed; only its arrival counts.
            case RequestType.GIFT_BLOCK: OnResponseGiftBlock(); break;
        }        
    }
    #endregion

    #region 이벤트, 기타
    /// <summary>
    /// 선물 종류에 따른 이미지 명
    /// </summary>
    public string GetSlotIconSpriteName(PktStruct.GIFT gift)
    {
        // Money-carrying types show the guny icon when GameMoney > 0 and the card icon otherwise.
        // The two mission types have their own icons, and every other type gets the item icon.
        switch (gift.Type)
        {
            case eGiftType.GiftType_CARDAQ_INCOME:
            case eGiftType.GiftType_TOURNAMENT_PRIZE:
            case eGiftType.GiftType_TOURNAMENT_RETURN:
                if (gift.GameMoney > 0)
                    return GiftManager.IMAGE_GIFT_GUNY;
                else
                    return GiftManager.IMAGE_GIFT_CARD;                    

            case eGiftType.GiftType_DAILY_MISSION_CLEAR:
                return GiftManager.IMAGE_GIFT_MISSON_DAILY;

            case eGiftType.GiftType_WEEKLY_MISSION_CLEAR:
                return GiftManager.IMAGE_GIFT_MISSON_WEEKLY;

            default:
                return GiftManager.IMAGE_GIFT_ITEM;
        }
    }

    /// <summary>
    /// Adds money and jewels to the user's current totals, then passes every card, cash, pack and
    /// item entry to AddReserveCard in list order.
    /// </summary>
    private void SaveClientList(WebResReceiveGift gift)
    {
        if(gift.nGameMoney > 0)
        {
            Session.Instance.LoginUser.UpdateGameMoney(Session.Instance.LoginUser.gameMoney + gift.nGameMoney);
        }

        if(gift.nGemMoney > 0)
        {
            Session.Instance.LoginUser.UpdateJewel(Session.Instance.LoginUser.jewel + gift.nGemMoney);
        }


        if(gift.m_batterCards.Count > 0)
        {
            for (int i = 0; i < gift.m_batterCards.Count; i++)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.m_batterCards[i]);
            }
        }

        if(gift.m_pitcherCards.Count > 0)
        {
			for(int i = 0; i < gift.m_pitcherCards.Count; i++)
			{
				UnitySingleton<CardManager>.Instance.AddReserveCard(gift.m_pitcherCards[i]);
			}
            
        }

        if(gift.m_coachCards.Count > 0)
        {
            for(int i = 0; i < gift.m_coachCards.Count; i++)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.m_coachCards[i]);
            }
        }

        if(gift.m_cheerCards.Count > 0)
        {
            for(int i = 0; i < gift.m_cheerCards.Count; i ++)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.m_cheerCards[i]);
            }
        }

        if(gift.cashs.Count > 0)
        {
            for (int i = 0; i < gift.cashs.Count; ++i)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.cashs[i]);
            }
        }

        if(gift.packs.Count > 0)
        {
            for(int i=0; i<gift.packs.Count; i++)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.packs[i]);
            }
        }
        

        if(gift.m_itemCards.Count > 0)
        {
            for(int i = 0; i < gift.m_itemCards.Count; i++)
            {
                UnitySingleton<CardManager>.Instance.AddReserveCard(gift.m_itemCards[i]);
            }
        }
    }

    /// <summary>
    /// Pending deletes are discarded first. Each gift whose sender matches any blocked name is
    /// queued once, because break stops at the first match. The block list is then cleared and the
    /// delete chain starts.
    /// </summary>
    private void AllFindBlockHandleCurGiftList()
    {
        // find all
        this.deleteCheckQueue.Clear();

        for (int i = 0; i < giftList.Count; i++)
        {
            for (int j = 0; j < blockAvailableList.Count; j++)
            {
                if(blockAvailableList[j] == giftList[i].FromTeamName)
                {
                    deleteCheckQueue.Enqueue(i);
                    break;
                }
            }
        }

        blockAvailableList.Clear();

        this.RequestGiftDelete();
    }

    /// <summary>
    /// Returns the index of the first giftList entry whose SeqID equals seqID, or -1 when there is
    /// none.
    /// </summary>
    private int GetSeqIDFromGiftListIndex(uint seqID)
    {
        if(this.giftList.Count < 1)
            return -1;

        for (int i = 0; i < this.giftList.Count; ++i)
        {
            if(this.giftList[i].SeqID == seqID)
                return i;
        }

        return -1;
    }

    public void InitDeleteBoolValue()
    {
        _isDeleteSucess    = false;
        _isDeleteFail      = false;
        _isDeleteFailCash  = false;
        _isDeleteFailGuny  = false;
        _isDeleteFailNovice= false;
        _isDeleteFailEtc   = false;
    }

    private void ExceptionHandling()
    {
        GiftRoot.InitGiftBox();
    }

    private void RefreshNewIcon()
    {
        // For example, with total 4 and handled 4 the icon goes off; with handled 3 it stays on.
        _isShowNewIcon = !(_handleGiftCount >= _totalGiftListCount);
        CommonMainUI.Instance.NewGift = _isShowNewIcon;
    }

    // 동시접속 게임 차단
    private void OnError(bool confirm)
    {
        // Reboots to "Intro" whatever the confirm value is.
        SceneManager.Instance.ForceReboot("Intro");
    }
    #endregion

    /// <summary>
    /// Resets every list, counter and flag to its initial value and drops the cached box root, but
    /// does not unregister from NetManager.
    /// </summary>
    public void Clear()
    {
        this.giftList.Clear();
        this.recieveCheckQueue.Clear();
        this.deleteCheckQueue.Clear();
        this.blockAvailableList.Clear();

        _giftBoxRoot  = null;

        _blockReqCount      = 0;
        _blockResCount      = 0;

        _totalGiftListCount = 0;
        _handleGiftCount    = 0;

        _isDeleteSucess     = false;
        _isDeleteFail       = false;
        _isDeleteFailCash   = false;
        _isDeleteFailGuny   = false;
        _isDeleteFailNovice = false;
        _isDeleteFailEtc    = false;

        _isShowNewIcon      = false;
        _isOnlyOnceReq      = true;
    }
}
