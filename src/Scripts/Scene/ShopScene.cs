/*
 * Processes the server's replies to shop purchases and cash-card use. OnResponse sends each reply
 * to a handler that parses it and stops with a popup on a nonzero result code. Otherwise the
 * handler updates the money or item-card count, and AddCards logs the received cards, gives them
 * to CardManager and calls ViewPopup. ViewPopup reads the current listing from shopRoot_ and
 * chooses a plain pack popup, a premium popup or the fusion roulette. shopRoot_ must be assigned
 * before a reply arrives, and fusionRoulettePopup is created on first use and kept for later
 * calls.
 */
using System;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using MaGuPacketLib;
using MaGuPacketLib.PktStruct;

public class ShopScene : PortraitScene
{
    //----------------------------------------------------------
    // Misc Member
    //----------------------------------------------------------
    public ShopRoot shopRoot_;
    /// <summary>
    /// Cached fusion popup: BuyChangeableCard opens it only while this field is null, then reuses
    /// the same instance on later calls.
    /// </summary>
    public CardFusionPopup fusionRoulettePopup;
    
    //----------------------------------------------------------
    // PortraitScene Overriding Members
    //----------------------------------------------------------
    public override void OnAwakeScene()
    {
        // CommonMainUI Attach
        CommonMainUI commonMainUI = UnitySingleton<CommonMainUI>.Instance;
        commonMainUI.Attach();
        
        // 인디게이터 등록
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.SHOP_BUY);
        // These two registrations match the two request types that OnResponse handles.
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.SHOP_USE_CASH_CARD);
    }
    
    public override void OnBackEvent()
    {
        // The back action only steps the scene manager back to its previous scene and does no
        // cleanup here.
        UnitySingleton<SceneManager>.Instance.Prev();
    }
    
    /// <summary>
    /// Replies of any other request type skip the switch, but they still reach the panel flag
    /// below.
    /// </summary>
    public override void OnResponse(ResponsePacket resPacket)
    {
        switch (resPacket.reqType)
        {
        case RequestType.SHOP_BUY:
            {
                ReceivePacket_Buy(resPacket);
                break;
            }
        case RequestType.SHOP_USE_CASH_CARD:
            {
                ReceivePacket_UseCashCard(resPacket);
                break;
            }
        }
        
        // This is set after every reply, including error replies and unhandled types, so the
        // sliding user-info panel refreshes whether or not money or cards changed.
        Singleton<SlidingUserInfo>.Instance.NeedPanelUpdate = true;
    }

    //----------------------------------------------------------
    // ReceivePacket
    //----------------------------------------------------------
    public void ReceivePacket_Buy(ResponsePacket resPacket)
    {
        MaGuPacketLib.WebResBuy resBuy = UnitySingleton<NetManager>. Instance.ParsePacket<MaGuPacketLib.WebResBuy>(resPacket);
        
        // A true result means an error popup is already shown, so money and cards are left exactly
        // as they were.
        if (CheckError_ReceivePacket_Buy(resBuy.nResultCode, resBuy.paytype)) { return; }
        
        // The server's remaining balance is stored as the new value rather than subtracting a
        // price on the client.
        UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(resBuy.moneyleft);
        
        // All seven card lists are passed, even empty or null ones, because AddCards and its
        // helpers test each list themselves.
        AddCards(resBuy.batterCards, resBuy.pitcherCards, resBuy.coachCards, resBuy.cheerCards, resBuy.itemCards, resBuy.packs, resBuy.cashs);
    }
    
    public void ReceivePacket_UseCashCard(ResponsePacket resPacket)
    {
        MaGuPacketLib.WebResUseCashCard resUseCashCard = UnitySingleton<NetManager>. Instance.ParsePacket<MaGuPacketLib.WebResUseCashCard>(resPacket);
        
        if (CheckError_ReceivePacket_UseCashCard(resUseCashCard.nResultCode)) { return; }
        
        // The item card is read before any removal so that its current countRemain is still
        // available to the else branch below.
        ItemCard param = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex(resUseCashCard.nSlotIdx);
        
        // 슬롯 인덱스로 아이템을 가지고 옴 아이템 정보를 가지고 남은 수량을 체크함.
        if (resUseCashCard.bRemoved)
        {
            // 사라진 경우
            UnitySingleton<CardManager>.Instance.RemoveCard(resUseCashCard.nSlotIdx);
        }
        else
        {
            // 수량만 차감
            UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(resUseCashCard.nSlotIdx, param.countRemain - 1);
        }
        
        // 티켓 카운트 UI 업데이트
        shopRoot_.UpdateUI_TicketCount();

        // The ticket count is refreshed before the new cards are added and before any reveal popup
        // opens.
        AddCards(resUseCashCard.batterCards, resUseCashCard.pitcherCards, resUseCashCard.coachCards, resUseCashCard.cheerCards, resUseCashCard.itemCards, resUseCashCard.packs, resUseCashCard.cashs);
    }
    
    /// <summary>
    /// Returns true when it has shown an error popup, which tells the caller to stop. Code 0 breaks
    /// out of the switch and returns false. Code 1 shows the "need space" message. Code 2 depends
    /// on payType. Every other code shows the generic error text with the code appended.
    /// </summary>
    private bool CheckError_ReceivePacket_Buy(byte errorCode, byte payType)
    {
        switch (errorCode)
        {
        case 0: break; // 정상. 오류 패킷 안왔을 때.
        case 1: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("SHOP_BUY_NEED_SPACE", "Default"), null, null, true); return true; }
        case 2:
            {
                // 페이타입-> 1 : 캐쉬, 0 : 게임머니
                if (payType == 1)
                {
                    // This is the cash branch (payType 1), which gets the generic error text. For
                    // code 2 the result is the "ERROR" string followed by "(2)".
                    UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true);
                }
                else
                {
                    // Any payType other than 1 is treated as game money, so the player sees the
                    // shortage message.
                    UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("SHOP_BUY_NEED_GUNY", "Default"), null, null, true);
                }
                
                return true;
            }
        case 3: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        case 4: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        default: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        }
        
        // This line is reached only for code 0, because every other case returns true inside the
        // switch.
        return false;
    }
    
    /// <summary>
    /// This works like the buy check but with a different mapping: here code 3 is the "need space"
    /// case, and codes 1, 2, 4 and any unknown code get the generic "ERROR(n)" popup.
    /// </summary>
    private bool CheckError_ReceivePacket_UseCashCard(byte errorCode)
    {
        switch (errorCode)
        {
        case 0: break; // 정상. 오류 패킷 안왔을 때.
        case 1: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        case 2: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        case 3: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("SHOP_BUY_NEED_SPACE", "Default"), null, null, true); return true; }
        case 4: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        default: { UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(UnitySingleton<StringManager>.Instance.Get("ERROR", "Default") + "({0})", errorCode), null, null, true); return true; }
        }
        
        return false;
    }
    
    //----------------------------------------------------------
    // 패킷 처리 후 카드 Add
    //----------------------------------------------------------
    private void AddCards(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards, List<COACH_CARD> pCoachCards, List<CHEER_CARD> pCheerCards, List<ITEM_CARD> pItemCards, List<PACK_CARD> pPacks, List<CASH_CARD> pCashs)
    {
        // Log
        AddCardsLog(pBatterCards, pPitcherCards, pCoachCards, pCheerCards, pItemCards, pPacks, pCashs);
        
        // 보유카드 추가 작업을 함.
        UnitySingleton<CardManager>. Instance.AddReserveCardList(ref pBatterCards, ref pPitcherCards, ref pCoachCards, ref pCheerCards, ref pItemCards, ref pPacks, ref pCashs);
        
        // View Popup
        ViewPopup(pBatterCards, pPitcherCards, pCoachCards, pCheerCards, pItemCards, pPacks, pCashs);
    }
    
    /// <summary>
    /// Builds one warning-log entry listing each batter and pitcher card by m_index, plus only the
    /// counts of item and pack cards. Coach, cheer and cash lists are not written.
    /// </summary>
    private void AddCardsLog(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards, List<COACH_CARD> pCoachCards, List<CHEER_CARD> pCheerCards, List<ITEM_CARD> pItemCards, List<PACK_CARD> pPacks, List<CASH_CARD> pCashs)
    {
        // The text grows by string concatenation, one line per card, and is logged even when it
        // stays empty.
        string temp = string.Empty;
        
        // 타자/투수 카드
        if (pBatterCards != null && pBatterCards.Count > 0)
        {
            for (int i = 0; i < pBatterCards.Count; i++)
            {
                BATTER_CARD card = pBatterCards[i];
                // Each batter card adds a line of the form "[B] Index : " followed by its m_index
                // and a newline.
                temp = temp + "[B] Index : " + card.m_cardInfo.m_index + "\n";
            }
        }
        
        if (pPitcherCards != null && pPitcherCards.Count > 0)
        {
            for (int i = 0; i < pPitcherCards.Count; i++)
            {
                PITCHER_CARD card = pPitcherCards[i];
                temp = temp + "[P] Index : " + card.m_cardInfo.m_index + "\n";
            }
        }
        
        // 물품 카드
        if (pItemCards != null && pItemCards.Count > 0) { temp = temp + "item Count : " + pItemCards.Count + "\n"; }
        
        // 팩 카드
        if (pPacks != null && pPacks.Count > 0) { temp = temp + "pack Count : " + pPacks.Count + "\n"; }
        
        // 로그
        DebugUtil.LogWarning(temp);
    }
    
    //----------------------------------------------------------
    // View Popup
    //----------------------------------------------------------
    private void ViewPopup(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards, List<COACH_CARD> pCoachCards, List<CHEER_CARD> pCheerCards, List<ITEM_CARD> pItemCards, List<PACK_CARD> pPacks, List<CASH_CARD> pCashs)
    {
        // Only a PLAYER_STAFF listing with the PLAYER subcategory leads to a popup; every other
        // listing returns without one.
        ShopListInfo shopInfo = shopRoot_.ShopInfo;
        
        if (shopInfo.category == (byte)MaGuClientEnums.eShopCategory.PLAYER_STAFF && shopInfo.subCategory == (byte)MaGuClientEnums.eShopSubCategory.PLAYER)
        {
            // The listing's useableCoupon byte is cast to an item feature, and that value selects
            // which of the three reveal flows runs. Any other value shows nothing.
            MaGuClientEnums.eItemFeature itemType = (MaGuClientEnums.eItemFeature)(shopInfo.useableCoupon);
            
            if (itemType == MaGuClientEnums.eItemFeature.CARD_30PACK_COUPON)
            {
                BuyPlayerCardPack(pBatterCards, pPitcherCards);
            }
            else if (itemType == MaGuClientEnums.eItemFeature.PREMIUM_BIG5_COUPON)
            {
                BuyBig5CardPack(pBatterCards, pPitcherCards);
            }
            else if (itemType == MaGuClientEnums.eItemFeature.CARD_CHANGEABLE_COUPON)
            {
                BuyChangeableCard(pBatterCards, pPitcherCards);
            }
        }
    }
    
    /// <summary>
    /// Collects slot indexes from batters first and then pitchers, skipping a null list. The 5 is
    /// only the initial capacity, so more cards still fit.
    /// </summary>
    private List<int> GetAddCardIndexList(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards)
    {
        List<int> slotList = new List<int>(5);
        
        if (pBatterCards != null)
        {
            for (int i = 0; i < pBatterCards.Count; i++)
            {
                slotList.Add(pBatterCards[i].m_cardInfo.m_slotIdx);
            }
        }
        
        if (pPitcherCards != null)
        {
            for (int i = 0; i < pPitcherCards.Count; i++)
            {
                slotList.Add(pPitcherCards[i].m_cardInfo.m_slotIdx);
            }
        }
        
        return slotList;
    }
    
    private void BuyPlayerCardPack(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards)
    {
        List<int> listSlot = GetAddCardIndexList(pBatterCards, pPitcherCards);
        
        // When the reply holds no batter or pitcher cards, no pack popup is opened.
        if (listSlot.Count == 0) { return; }
        
        ChatUtil.PackParam param = new ChatUtil.PackParam(listSlot, false);
        // The title string is formatted with the number of received cards, and the same slot list
        // goes both to the popup and into the gacha parameter.
        UnitySingleton<MessagePopup>.Instance.OpenPopupCardPack(string.Format(UnitySingleton<StringManager>.Instance.Get("POPUP_CARDPACK_SET", "Default"), listSlot.Count), listSlot, ChatUtil.OpenPopupGachaCardPack, param, true);
    }
    
    /// <summary>
    /// Finds the received card with the highest basicInfo.lv, checking batters before pitchers.
    /// Because the comparison is strict, a tie keeps the card seen first. For example, levels 3, 5,
    /// 5 select the first level-5 card.
    /// </summary>
    private void BuyBig5CardPack(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards)
    {
        List<int> listSlot = GetAddCardIndexList(pBatterCards, pPitcherCards);
        PlayerCard bigPlayerCard = null;
        
        if (pBatterCards != null)
        {
            for (int i = 0; i < pBatterCards.Count; i++)
            {
                if (bigPlayerCard == null)
                {
                    // Cards are looked up by slot index in CardManager, so this relies on
                    // AddReserveCardList having already stored them.
                    bigPlayerCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pBatterCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
                }
                else
                {
                    PlayerCard otherCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pBatterCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
                    
                    if (otherCard.basicInfo.lv > bigPlayerCard.basicInfo.lv)
                    {
                        bigPlayerCard = otherCard;
                    }
                }
            }
        }
        
        if (pPitcherCards != null)
        {
            for (int i = 0; i < pPitcherCards.Count; i++)
            {
                if (bigPlayerCard == null)
                {
                    bigPlayerCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pPitcherCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
                }
                else
                {
                    PlayerCard otherCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pPitcherCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
                    
                    if (otherCard.basicInfo.lv > bigPlayerCard.basicInfo.lv)
                    {
                        bigPlayerCard = otherCard;
                    }
                }
            }
        }
        
        // With no resolvable card there is nothing to feature, so no premium popup opens.
        if (bigPlayerCard == null) { return; }
        
        // Remove drops the first occurrence of the chosen slot and Add appends it, so the featured
        // card ends up last in the list. For example, [10, 11, 12] with slot 11 chosen becomes
        // [10, 12, 11].
        listSlot.Remove(bigPlayerCard.slotIdx);
        listSlot.Add(bigPlayerCard.slotIdx);

        ChatUtil.PackParam param = new ChatUtil.PackParam(listSlot, true);
        // The premium popup receives both the featured slot and the full reordered list.
        PremiumCardPopup popup = UnitySingleton<PopupControl>.Instance.Open<PremiumCardPopup>("PremiumCardPopup") as PremiumCardPopup;
        popup.SetCardPackData( bigPlayerCard.slotIdx, listSlot, ChatUtil.OpenPopupGachaCardPack, param);
    }
    
    private void BuyChangeableCard(List<BATTER_CARD> pBatterCards, List<PITCHER_CARD> pPitcherCards)
    {
        // The popup is opened before any card is checked, so it can exist even when the method
        // returns early below.
        if (fusionRoulettePopup == null)
        {
            IPopupWindow popup = UnitySingleton<PopupControl>.Instance.Open<CardFusionPopup>("CardFusionPopup");
            fusionRoulettePopup = popup as CardFusionPopup;
        }

		PlayerCard bigPlayerCard = null;

		// Pitchers are searched first, and the first card that resolves to a PlayerCard is taken;
		// its level is not compared.
		for (int i=0; pPitcherCards != null && i<pPitcherCards.Count; i++)
		{
			bigPlayerCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pPitcherCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
			if(bigPlayerCard != null){
				break;
			}
		}
		
		// Batters are searched only when no pitcher card resolved.
		if(bigPlayerCard == null){
			for (int i=0; pBatterCards != null && i<pBatterCards.Count; i++)
			{
				bigPlayerCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pBatterCards[i].m_cardInfo.m_slotIdx) as PlayerCard;
				if(bigPlayerCard != null){
					break;
				}
			}
		}

        // With no resolvable card, the roulette is not started, but the cached popup stays
        // assigned.
        if (bigPlayerCard == null) { return; }

        // The roulette is set up as a changeable, upper-rare fusion with no position, staff, gem,
        // lucky or treasure-box options.
        FusionRouletteParameter parameter 	= new FusionRouletteParameter();
        parameter.preType					= FusionUtil.eFusionPreservationType.PreservationType_CHANGEABLE;
        parameter.posType					= FusionUtil.eFusionPositionType.PositionType_None;
        parameter.slotIndex					= bigPlayerCard.slotIdx;
        parameter.cardIndex					= (int)bigPlayerCard.index;
        parameter.league					= (eCardLeague)bigPlayerCard.basicInfo.leagueCode;
        parameter.staff						= 0;
        // Pitcher cards map to player type 1 and all other cards to 2.
        parameter.playerType				= ((bigPlayerCard.isPitcherCard == true) ? 1 : 2);
        parameter.isLuckyFusion				= false;
        parameter.isUpperRare				= true;
        parameter.fusionMessage				= false;
        parameter.league2					= (MaGuClientEnums.eCardLeague2)bigPlayerCard.basicInfo.leagueCode2;
        parameter.recvTreasureBox			= 0;
        parameter.useGem					= false;
        parameter.gemBonusCardGrade			= 0;
        // The roulette starts on the cached popup instance, which may have been created on an
        // earlier call.
        fusionRoulettePopup.OpenPopup(parameter);
    }
}
