/*
 * Connects the trade screens to the server: each Req_ method builds a request packet and sends it
 * through OnRequest, which sends it only if the trade checks pass. Replies reach OnResponse
 * through NetManager, which parses them by request type, and each matching Res_ method passes the
 * result to the Trader set with SetTrader. When a check blocks a request, some request types get
 * an empty reply with result code 0 so the Trader still hears back. The constructor signs up with
 * NetManager and IndigatorManager, and Destroy undoes both, so the two calls must come in pairs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
//using MaGuPacketLib.Request;
//using MaGuPacketLib.Response;
using MaGuPacketLib;
using MaGuPacketLib.Enum;

namespace Trade
{
	// 네트워크 매니져
	public class TradeNetworkManager : IResponseReceiver {

		/// <summary>
		/// Target of every Res_ call, which uses it without a null check; SetTrader must run before
		/// any reply or blocked request comes in.
		/// </summary>
		private Trader _trader = null;
		/// <summary>
		/// Request types registered with IndigatorManager in the constructor and unregistered in
		/// Destroy; both loops read this same list, so the two sides stay matched.
		/// </summary>
		private List<RequestType> _useRequestType = new List<RequestType>();
		
		public TradeNetworkManager()
		{
			// Registering here is what makes NetManager call OnResponse for this instance.
			UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
			_useRequestType.Add(RequestType.TRADE_BUY);
			_useRequestType.Add(RequestType.TRADE_CANCEL);
			_useRequestType.Add(RequestType.TRADE_PRICE);
			_useRequestType.Add(RequestType.TRADE_INFO);
			_useRequestType.Add(RequestType.TRADE_RECOMMEND);
			_useRequestType.Add(RequestType.TRADE_REG_INTEREST);
			_useRequestType.Add(RequestType.TRADE_UNREG_INTEREST);
			_useRequestType.Add(RequestType.TRADE_INTEREST_INDEX_LIST);
			_useRequestType.Add(RequestType.TRADE_REQ_INTEREST);
			_useRequestType.Add(RequestType.TRADE_SELL);
			_useRequestType.Add(RequestType.TRADE_SELL_NOW);

			// The byte counter is enough because the list holds eleven entries.
			for (byte i = 0; i < _useRequestType.Count; ++i)
			{
				UnitySingleton<IndigatorManager>.Instance.Register(_useRequestType[i]);
			}
		}

		public void Destroy()
		{
			// Without this the NetManager keeps a reference and keeps sending replies to an
			// instance that is no longer in use.
			UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);

			for (byte i = 0; i < _useRequestType.Count; ++i)
			{
				UnitySingleton<IndigatorManager>.Instance.UnRegister(_useRequestType[i]);
			}
		}


		public void SetTrader(Trader pTrader)
		{
			_trader = pTrader;
		}


		// 강제 구매
		public void Req_TradeBuy(TradeDataSale data)
		{
			// A card that config marks as not buyable ends the call quietly: no packet, no popup
			// and no reply reaches the Trader.
			if (TableManager.IsBuyableCardByConfig( (int)data.GetCardIndex()) == false)
			{
				return;
			}

			WebReqTradeBuy packet = new WebReqTradeBuy();
			
			packet.m_Content.nCardIndex = data.GetCardIndex();
			packet.m_Content.nOfferPrice = data.GetPrice();
			packet.m_Content.nSeqID = data.GetSeqID();
			packet.m_Content.nRegTick = data.GetRegTick();
			packet.m_Content.nMSRP = data.GetMSRP();
			// False marks a normal purchase; Req_TradeSellNow sends the same packet type with this
			// set to true.
			packet.m_Content.confirmSellNow = false;

			OnRequest(RequestType.TRADE_BUY, packet);
		}

		// 등록 취소
		public void Req_TradeCancel(uint seqID)
		{
			WebReqTradeCancel packet = new WebReqTradeCancel();

			packet.m_Content.nSeqID = seqID;
			OnRequest(RequestType.TRADE_CANCEL, packet);
		}

		// 카드별, 현재가 조회
		public void Req_TradeInfo()
		{
			WebReqTradeInfo packet = new WebReqTradeInfo();

			OnRequest(RequestType.TRADE_INFO, packet);
		}


		// 카드 시세 조회
		public void Req_TradePrice(uint cardIndex)
		{
			WebReqv2tradecard packet = new WebReqv2tradecard();

			packet.m_Content.nCardIndex = cardIndex;

			OnRequest(RequestType.TRADE_PRICE, packet);
		}

		// 추천 목록
		public void Req_TradeRecommend(int page)
		{
			WebReqTradeRecommend packet = new WebReqTradeRecommend();

			// The page is cast to byte, so values above 255 wrap around, for example 256 becomes
			// 0.
			packet.m_Content.nPage = (byte)page;

			OnRequest(RequestType.TRADE_RECOMMEND, packet);
		}

		// 관심 카드 등록
		public void Req_TradeRegInterest(uint pCardIndex)
		{
			WebReqTradeRegInterest packet = new WebReqTradeRegInterest();

			packet.m_Content.cardidx = pCardIndex;
			// Register, unregister and index-list requests all use this one packet type and differ
			// only in the option byte, so their replies are all parsed as WebResTradeRegInterest.
			packet.m_Content.option = (byte)R_REG_CARD_INTEREST_CMD.REG_CARD;

			OnRequest(RequestType.TRADE_REG_INTEREST, packet);
		}

		// 관심 카드 해제
		public void Req_TradeUnRegInterest(uint pCardIndex)
		{
			WebReqTradeRegInterest packet = new WebReqTradeRegInterest();
			
			packet.m_Content.cardidx = pCardIndex;
			packet.m_Content.option = (byte)R_REG_CARD_INTEREST_CMD.UNREG_CARD;

			OnRequest(RequestType.TRADE_UNREG_INTEREST, packet);
		}

		// 관심 카드 모든 목록
		public void Req_TradeInterestIndexList()
		{
			WebReqTradeRegInterest packet = new WebReqTradeRegInterest();
			
			// No card index is set; this option asks for the whole list of marked cards.
			packet.m_Content.option = (byte)R_REG_CARD_INTEREST_CMD.GET_CARD_INTERESTED_INDEX_LIST;

			OnRequest(RequestType.TRADE_INTEREST_INDEX_LIST, packet);
		}

		// 관심 카드 정보
		public void Req_TradeReqInterest()
		{
			WebReqTradeReqInterest packet = new WebReqTradeReqInterest();
			
			OnRequest(RequestType.TRADE_REQ_INTEREST, packet);
		}


		// 판매 검색
		public void Req_TradeSearch(uint cardIndex)
		{
			// Wraps the single index so it goes through the list overload and its fixed-size
			// array.
			List<uint> list = new List<uint>();
			list.Add(cardIndex);
			Req_TradeSearch(list);
		}
		public void Req_TradeSearch(List<uint> cardList)
		{
			// The packet always carries eight slots: with 3 cards, slots 0 to 2 are filled and 5
			// to 7 keep 0; with 10 cards, the last two are dropped.
			uint[] arrCard = new uint[8];
			for (int i = 0; i < cardList.Count && i < arrCard.Length; i++)
			{
				arrCard[i] = cardList[i];
			}
			WebReqv2tradecardaq packet = new WebReqv2tradecardaq();
			packet.m_Content.nCardIndex = arrCard;

			OnRequest(RequestType.TRADE_SEARCH, packet);
		}

		// 판매
		public void Req_TradeSell(ushort pSlotIndex, uint pCardIndex, uint pOfferPrice, string pFirmBuyer)
		{
			// pFirmBuyer is not copied into the packet.
			WebReqTradeSell packet = new WebReqTradeSell();

			packet.m_Content.nSlotIndex = pSlotIndex;
			packet.m_Content.nCardIndex = pCardIndex;
			packet.m_Content.nOfferPrice = pOfferPrice;

			OnRequest(RequestType.TRADE_SELL, packet);
		}

		// 즉시 판매
		public void Req_TradeSellNow(TradeDataRegisting data)
		{
			// Sell-now reuses the buy packet with confirmSellNow set, taking its values from the
			// registered listing, and its reply is parsed as WebResTradeBuy.
			WebReqTradeBuy packet = new WebReqTradeBuy();

			packet.m_Content.nCardIndex = data.GetCardIndex();
			packet.m_Content.nOfferPrice = data.GetPrice();
			packet.m_Content.nSeqID = data.GetSeqID();
			packet.m_Content.nRegTick = data.GetRegTick();
			packet.m_Content.nMSRP = data.GetMSRP();
			packet.m_Content.confirmSellNow = true;

			OnRequest(RequestType.TRADE_SELL_NOW, packet);
		}



		/// <summary>
		/// Two checks: first that trading is open, then that this kind of request is enabled. It
		/// returns false as soon as either one fails, and for most types it shows a popup saying
		/// why.
		/// </summary>
		bool CheckCanConnectServer(RequestType reqType)
		{
			bool canConnect = true;

			// 거래 서버 체크
			switch (reqType)
			{
				// Search, price and interest-index requests check trading without a popup, because
				// they run in the background.
				case RequestType.TRADE_SEARCH:
				case RequestType.TRADE_PRICE:
				case RequestType.TRADE_INTEREST_INDEX_LIST:

					if (CheckOnTrade(false) == false)
					{
						canConnect = false;
					}
					break;
				// Every other type shows the trade-closed popup when it is blocked.
				default:

					if (CheckOnTrade() == false)
					{
						canConnect = false;
					}
					break;
			}

			// 액티브 체크
			if(canConnect == true)
			{
				switch (reqType)
				{
					case RequestType.TRADE_BUY :
						if (ActiveManager.isTradeBuy == false)
						{
							canConnect = false;
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeBuy);
						}
						break;
					case RequestType.TRADE_CANCEL :
						if (ActiveManager.isTradeBuyCancel == false)
						{
							canConnect = false;
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeCancel);
						}
						break;
					case RequestType.TRADE_INFO :
						if (ActiveManager.isTradeSellingList == false)
						{
							canConnect = false;
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeSellingList);
						}
						break;
					case RequestType.TRADE_RECOMMEND :
						if (ActiveManager.isTradeItem == false)
						{
							canConnect = false;
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeItem);
						}
						break;
					case RequestType.TRADE_UNREG_INTEREST :
					case RequestType.TRADE_REG_INTEREST :
					case RequestType.TRADE_REQ_INTEREST :
						if (ActiveManager.isTradeInterest == false)
						{
							canConnect = false;
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeInterest);
						}
						break;
					// Shares the interest flag with the cases above but blocks without a popup.
					case RequestType.TRADE_INTEREST_INDEX_LIST :
						if (ActiveManager.isTradeInterest == false)
						{
							canConnect = false;
						}
						break;
					// Uses the same flag as recommend but fails quietly.
					case RequestType.TRADE_SEARCH :
						if (ActiveManager.isTradeItem == false)
						{
							canConnect = false;
						}
						break;
					case RequestType.TRADE_SELL :
						if (ActiveManager.isTradeSell == false)
						{
							UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTradeSell);
							canConnect = false;
						}
						// TRADE_PRICE and TRADE_SELL_NOW have no case here, so for them only the
						// trading-open check applies.
						break;
				}
			}

			return canConnect;
		}

		void OnRequest(RequestType reqType, PacketLib.WebRequestBase reqPacket)
		{
			bool canConnect = CheckCanConnectServer(reqType);

			if (canConnect == true)
			{
				UnitySingleton<Session>.Instance.Request(reqType, reqPacket);
			}
			else
			{
				// A blocked request that has a case below gets an empty reply with code 0, as if
				// the server had answered with nothing, so the screen waiting for it can still go
				// on. Buy, cancel, sell, sell-now and interest register/unregister/list get no
				// reply at all.
				switch (reqType)
				{
					case RequestType.TRADE_INFO:
						WebResTradeInfo webInfo = new WebResTradeInfo();
						// With code 0 Res_TradeInfo does not stop early, so the Trader gets the
						// null arrays.
						webInfo.nResultCode = 0;
						webInfo.arrInfo		= null;
						webInfo.lastPrice	= null;
						webInfo.averagePrice = null;
						Res_TradeInfo(webInfo);
						break;
					case RequestType.TRADE_PRICE:
						// The card index is taken back from the request so the Trader can tell
						// which card the empty price is for.
						WebReqv2tradecard packetPrice = reqPacket as WebReqv2tradecard;
						WebResv2tradecard webPrice = new WebResv2tradecard();
						webPrice.nResultCode	= 0;
						webPrice.cardIndex	= packetPrice.m_Content.nCardIndex;
						webPrice.msrp	= 0;
						webPrice.offerPrice	= 0;
						Res_TradePrice(webPrice);
						break;
					case RequestType.TRADE_RECOMMEND:
						// The requested page is echoed back so the reply matches what was asked.
						WebReqTradeRecommend packetRecom = reqPacket as WebReqTradeRecommend;
						WebResTradeRecommend webRecom = new WebResTradeRecommend();
						webRecom.nResultCode	= 0;
						webRecom.nPage	= packetRecom.m_Content.nPage;
						webRecom.arrRecommendList	= null;
						Res_TradeRecommend(webRecom);
						break;
					case RequestType.TRADE_REQ_INTEREST:
						WebResTradeReqInterest webInterest = new WebResTradeReqInterest();
						webInterest.nResultCode = 0;
						// A null info makes Res_TradeReqInterest build an empty list.
						webInterest.info = null;
						webInterest.lastPrice = null;
						webInterest.averagePrice = null;
						Res_TradeReqInterest(webInterest);
						break;
					case RequestType.TRADE_SEARCH:
						WebReqv2tradecardaq packetSearch = reqPacket as WebReqv2tradecardaq;
						WebResv2tradecardaq webSearch = new WebResv2tradecardaq();
						webSearch.nResultCode = 0;
						webSearch.cardaqInfo = null;
						Res_TradeSearch(webSearch);
						break;
					default:
					break;
				}
			}
		}

		/// <summary>
		/// Called by NetManager for each reply. Each known trade type is parsed into its matching
		/// response class and handed to its Res_ method, and any other type is ignored.
		/// </summary>
		public void OnResponse(MaGuPacketLib.ResponsePacket resPacket)
		{
			switch(resPacket.reqType)
			{
				case RequestType.TRADE_BUY:
				{
					WebResTradeBuy webResponse = ParsePacket<WebResTradeBuy>(resPacket);
					Res_TradeBuy(webResponse);
					break;
				}
				case RequestType.TRADE_CANCEL:
				{
					WebResTradeCancel webResponse = ParsePacket<WebResTradeCancel>(resPacket);
					Res_TradeCancel(webResponse);
					break;
				}
				case RequestType.TRADE_INFO:
				{
					WebResTradeInfo webResponse = ParsePacket<WebResTradeInfo>(resPacket);
					Res_TradeInfo(webResponse);
					break;
				}
				case RequestType.TRADE_PRICE:
				{
					WebResv2tradecard webResponse = ParsePacket<WebResv2tradecard >(resPacket);
					Res_TradePrice(webResponse);
					break;
				}
				case RequestType.TRADE_RECOMMEND:
				{
					WebResTradeRecommend webResponse = ParsePacket<WebResTradeRecommend>(resPacket);
					Res_TradeRecommend(webResponse);
					break;
				}
				case RequestType.TRADE_REG_INTEREST:
				{
					WebResTradeRegInterest webResponse = ParsePacket<WebResTradeRegInterest>(resPacket);
					Res_TradeRegInterest(webResponse);
					break;
				}
				case RequestType.TRADE_UNREG_INTEREST:
				{
					WebResTradeRegInterest webResponse = ParsePacket<WebResTradeRegInterest>(resPacket);
					Res_TradeUnRegInterest(webResponse);
					break;
				}
				case RequestType.TRADE_INTEREST_INDEX_LIST:
				{
					WebResTradeRegInterest webResponse = ParsePacket<WebResTradeRegInterest>(resPacket);
					Res_TradeInterestIndexList(webResponse);
					break;
				}
				case RequestType.TRADE_REQ_INTEREST:
				{
					WebResTradeReqInterest webResponse = ParsePacket<WebResTradeReqInterest>(resPacket);
					Res_TradeReqInterest(webResponse);
					break;
				}
				case RequestType.TRADE_SELL:
				{
					WebResTradeSell webResponse = ParsePacket<WebResTradeSell>(resPacket);
					Res_TradeSell(webResponse);
					break;
				}
				case RequestType.TRADE_SEARCH :
				{
					WebResv2tradecardaq webResponse = ParsePacket<WebResv2tradecardaq>(resPacket);
					Res_TradeSearch(webResponse);
					break;
				}
				// Sell-now replies use the buy response class, in line with the packet sent in
				// Req_TradeSellNow.
				case RequestType.TRADE_SELL_NOW:
				{
					WebResTradeBuy webResponse = ParsePacket<WebResTradeBuy>(resPacket);
					Res_TradeSellNow(webResponse);
					break;
				}
				default:
				{
					break;
				}
			}
		}

		void Res_TradeBuy(WebResTradeBuy resPacket)
		{
			_trader.Res_TradeBuy(resPacket.nResultCode, resPacket.nGameMoneyLeft, resPacket.m_pitcherCards, resPacket.m_batterCards);
		}

		void Res_TradeCancel(WebResTradeCancel resPacket)
		{
			_trader.Res_TradeCancel(resPacket.nResultCode, resPacket.nSeqID, resPacket.m_pitcherCards, resPacket.m_batterCards);
		}

		void Res_TradeInfo(WebResTradeInfo resPacket)
		{
			// Any code other than 0 stops here, so the Trader only gets successful info replies;
			// the other Res_ methods pass the code on.
			if (resPacket.nResultCode != 0)
				return;

			_trader.Res_TradeInfo(resPacket.nResultCode, resPacket.arrInfo, resPacket.lastPrice, resPacket.averagePrice);
		}

		void Res_TradePrice(WebResv2tradecard resPacket)
		{
			// The last TradeDataPrice argument is fixed at 0 because the reply gives only the
			// index, MSRP and offer price.
			_trader.Res_TradePrice(resPacket.nResultCode, new TradeDataPrice(resPacket.cardIndex, resPacket.msrp, resPacket.offerPrice, 0));
		}

		void Res_TradeRecommend(WebResTradeRecommend resPacket)
		{
			_trader.Res_TradeRecommend(resPacket.nResultCode, resPacket.nPage, resPacket.arrRecommendList);
		}

		void Res_TradeRegInterest(WebResTradeRegInterest resPacket)
		{
			_trader.Res_TradeRegInterest(resPacket.nResultCode, resPacket.option);
		}

		void Res_TradeUnRegInterest(WebResTradeRegInterest resPacket)
		{
			_trader.Res_TradeUnRegInterest(resPacket.nResultCode, resPacket.option);
		}

		void Res_TradeInterestIndexList(WebResTradeRegInterest resPacket)
		{
			// Only the index list is passed on; the result code is dropped.
			_trader.Res_TradeInterestIndexList(resPacket.cardInterest);
		}

		void Res_TradeReqInterest(WebResTradeReqInterest resPacket)
		{
			// Turns the parallel reply arrays into TradeDataInterest items. Entry i of info goes
			// with lastPrice[i] and averagePrice[i], so both arrays must be at least as long as
			// info.
			List<TradeDataInterest> list = new List<TradeDataInterest>();
			if (resPacket.info != null)
			{
				for (int i = 0; i < resPacket.info.Length; i++)
				{
					list.Add(new TradeDataInterest(
						                             resPacket.info[i].nCardIndex
						                           , resPacket.lastPrice[i]
						                           , resPacket.averagePrice[i]
						                           , resPacket.info[i].nOfferPrice
						                           , resPacket.info[i].nSeqID
						                           , string.Empty
					                             )
					         );
				}
			}
			// Called even when info is null, so the Trader always gets a list, which may be empty.
			_trader.Res_TradeReqInterest(resPacket.nResultCode, list);
		}	

		void Res_TradeSearch(WebResv2tradecardaq packet)
		{	
			_trader.Res_TradeSearch(packet.nResultCode, packet.cardaqInfo);
		}

		void Res_TradeSell(WebResTradeSell resPacket)
		{
			// Unlike the other handlers, the whole response object is passed on.
			_trader.Res_TradeSell(resPacket);
		}

		void Res_TradeSellNow(WebResTradeBuy resPacket)
		{
			_trader.Res_TradeSellNow(resPacket.nResultCode, resPacket.seqID, resPacket.nGameMoneyLeft, resPacket.gemMoneyLeft);
		}

		// 패킷 실행 및 해독
		T ParsePacket<T>(ResponsePacket resPacket) where T : PacketLib.WebResultBase, new() 
		{
			// Parsing is done by NetManager; the constraint requires a parameterless response
			// type.
			return UnitySingleton<NetManager>.Instance.ParsePacket<T>(resPacket);
		}

		/// <summary>
		/// Builds a sample listing from index alone: for index 2 it gives seqID 3, card and offer
		/// 100021, MSRP 100051, and a reg tick equal to the current DateTime ticks minus 100021.
		/// </summary>
		MaGuPacketLib.PktStruct.CARDAQ_INFO Test_CardAQInfo(uint index)
		{
			MaGuPacketLib.PktStruct.CARDAQ_INFO info = new MaGuPacketLib.PktStruct.CARDAQ_INFO();
			info.nSeqID = (uint)(index + 1);
			info.nCardIndex = (uint)(100000 + 1 + index * 10);
			info.nOfferPrice = (uint)(100000 + 1 + index * 10);
			info.nMSRP = (uint)(100000 + 1 + index * 25);
			info.nRegTick = (uint)(DateTime.Now.Ticks - (100000 + 1 + index * 10));
			return info;
		}

		// 거래소 가능 여부
		bool CheckOnTrade(bool onMsg = true)
		{
			if (ActiveManager.isOnTrade == false)
			{
				if (true == onMsg)
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(ActiveManager.msgTrade);
				}
				return false;
			}
			return true;
		}
	}
}
