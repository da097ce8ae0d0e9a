/*
 * Runs the trade-market screen by pairing requests with responses. Public methods store the
 * caller's callback in a field for that operation, then send a request through the network
 * manager, which is created on first use. The matching Res_ handler takes the reply, updates the
 * data manager (also created on first use), shows any popup and invokes the stored callback. Each
 * operation keeps a single pending callback, so a second request of the same kind made before the
 * reply replaces the first callback. Buying runs as a chain of price check, optional single-card
 * search, then purchase. Search results are fetched in windows of eight by a coroutine that polls
 * until the data arrives or five seconds pass.
 */
using System.Collections;
using System.Collections.Generic;
using MaGuPacketLib.PktStruct;
using Trade.Search;
using UnityEngine;

namespace Trade
{
	public class Trader : UnityBehaviour
	{
		/// <summary>
		/// Selects the GetList branch to run; None, Top100 and any unlisted value fall to the
		/// default branch, which answers null at once.
		/// </summary>
		public enum ListType
		{
			None,
			BeginTrade,
			Top100,
			Search,
			RegistSelect,
			Registing,
			Interest
		}

		public delegate void OnGetList(List<TradeDataBase> pList);

		public delegate void OnGetPrice(TradeDataPrice pPrice);

		public delegate void OnResRecommend(byte error);

		public delegate void OnResRegInterest(byte error, uint resultcode);

		public delegate void OnResSearchResult(TradeDataSale receivedData);

		public delegate void OnResTradeBuyCard(byte error);

		public delegate void OnSellCancelReceive(byte error);

		public delegate void OnSellCardReceive(byte error);

		public delegate void OnSellNowReceive(byte error);

		/// <summary>
		/// The paging loops use the literal 8, which equals this value, as the size of one
		/// sale-list window.
		/// </summary>
		public const int PACKET_REQUEST_COUNT = 8;

		/// <summary>
		/// Time.time when the current window request started; RequestSaleListInternal gives up once
		/// more than 5 seconds have passed since then.
		/// </summary>
		private float _searchRequestTime;

		private OnGetList _delGetList;

		private OnGetPrice _delGetPrice;

		/// <summary>
		/// Card being bought, kept across the asynchronous price and search steps so each reply can
		/// be compared with it.
		/// </summary>
		private TradeDataSale _buyCardData;

		private OnResRecommend _delRecommend;

		private OnResTradeBuyCard _delBuyCardReceive;

		private OnSellCardReceive _delSellCardReceive;

		private OnSellNowReceive _delSellNowReceive;

		private OnSellCancelReceive _delSellCancelReceive;

		private OnResRegInterest _delInterestRegistReceive;

		private OnResRegInterest _delInterestUnRegistReceive;

		private OnResSearchResult _delSearchResult;

		private TradeDataManager _tradeDataManager;

		private TradeNetworkManager _tradeNetManager;

		/// <summary>
		/// GetList stores this together with _delGetList so that a later response can call GetList
		/// again with end true.
		/// </summary>
		private ListType _reqListType;

		/// <summary>
		/// When true, Res_TradeSearch passes the first returned entry to _delSearchResult as the
		/// seller lookup for a purchase; window searches clear it so their replies only fill sale
		/// data.
		/// </summary>
		private bool _searchPacketForBuy;

		public TradeDataManager DataManager
		{
			get
			{
				// Created on first access; after Destroy the next access builds a new, empty
				// manager.
				if (_tradeDataManager == null)
				{
					_tradeDataManager = new TradeDataManager();
				}
				return _tradeDataManager;
			}
		}

		public TradeNetworkManager TradeNetManager
		{
			get
			{
				if (_tradeNetManager == null)
				{
					_tradeNetManager = new TradeNetworkManager();
					// Links the manager back to this trader before anyone can use it.
					_tradeNetManager.SetTrader(this);
				}
				return _tradeNetManager;
			}
		}

		/// <summary>
		/// Releases both managers and clears the fields, so the properties recreate them on their
		/// next access.
		/// </summary>
		public void Destroy()
		{
			if (_tradeDataManager != null)
			{
				_tradeDataManager.Destroy();
				_tradeDataManager = null;
			}
			if (_tradeNetManager != null)
			{
				_tradeNetManager.Destroy();
				_tradeNetManager = null;
			}
		}

		public void TradeEnter()
		{
			// Res_TradeInterestIndexList stores the reply to this request.
			Req_TradeInterestIndexList();
		}

		public void ClearRecommend()
		{
			DataManager.ClearRecommend();
		}

		/// <summary>
		/// Returns a meaningful value only for RegistSelect, Registing and Interest; BeginTrade and
		/// Search always return false. Calls with end false may send a request, and the matching
		/// response calls back here with end true to deliver cached data.
		/// </summary>
		public bool GetList(ListType pListType, OnGetList del, bool end = false)
		{
			bool result = false;
			switch (pListType)
			{
			case ListType.BeginTrade:
			{
				// Example: with two pages cached, a first call asks for page 3, and if it is not
				// cached, requests page 3. After Res_TradeRecommend adds it, the count is 3 and
				// the end call uses 3 + 1 - 1 = 3, delivering that page. If the page is already
				// cached and end is false, nothing is delivered.
				int num = DataManager.GetRecommendPageCount() + 1;
				if (end)
				{
					num--;
				}
				List<TradeDataBase> recommendList = DataManager.GetRecommendList(num);
				if (recommendList == null && !end)
				{
					_reqListType = pListType;
					_delGetList = del;
					Req_TradeRecommend(num);
				}
				else if (end && del != null)
				{
					del(recommendList);
				}
				break;
			}
			case ListType.RegistSelect:
				result = DataManager.NeedRegistSelect(del);
				break;
			case ListType.Registing:
				// With end false, fresh info is always requested whatever NeedSellList returned.
				// On the end pass, null is sent only when NeedSellList returned false.
				result = DataManager.NeedSellList(del);
				if (!end)
				{
					_reqListType = pListType;
					_delGetList = del;
					Req_TradeInfo();
				}
				else if (!result && del != null)
				{
					del(null);
				}
				break;
			case ListType.Interest:
				result = DataManager.NeedWishList(del);
				if (!end)
				{
					_reqListType = pListType;
					_delGetList = del;
					Req_TradeReqInterest();
				}
				else if (!result && del != null)
				{
					del(null);
				}
				break;
			case ListType.Search:
				// The sale list itself is filled through TradeSearch and RequestSaleList, so the
				// result stays false here.
				DataManager.NeedSaleList(del);
				break;
			default:
				if (del != null)
				{
					del(null);
				}
				break;
			}
			return result;
		}

		public List<PlayerCard> GetSellEnableCardList(CardSortUtil.eStorage storage, bool isBatter, CardSortUtil.eSortType sortType)
		{
			// Sorts the reserve storage by card type before TradeUtil reads the sellable cards
			// from it.
			if (isBatter)
			{
				Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.BATTER, sortType);
			}
			else
			{
				Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.PITCHER, sortType);
			}
			return TradeUtil.GetSellEnableCardList(isBatter);
		}

		public void TradeBuy(TradeDataSale data, OnResTradeBuyCard del)
		{
			// A zero price returns silently, with no popup and no callback.
			if (data.GetPrice() == 0)
			{
				return;
			}
			if (data.GetPrice() > UnitySingleton<Session>.Instance.LoginUser.gameMoney)
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("NEED_MORE_MONEY"));
				return;
			}
			_buyCardData = data;
			_delBuyCardReceive = del;
			// Replaces any callback set by TradePrice, so the next price reply continues the
			// purchase.
			_delGetPrice = OnResPriceForBuy;
			Req_TradePrice(data.GetCardIndex());
			// Hidden again in OnResPriceForBuy or OnResSearchForBuy.
			UnitySingleton<IndigatorManager>.Instance.Show();
		}

		/// <summary>
		/// Continues the purchase only if the server still reports the same card and price; on a
		/// mismatch an error popup is shown and the buy callback is not invoked.
		/// </summary>
		private void OnResPriceForBuy(TradeDataPrice priceData)
		{
			UnitySingleton<IndigatorManager>.Instance.Hide();
			if (_buyCardData == null || priceData == null || _buyCardData.GetCardIndex() != priceData.GetCardIndex() || _buyCardData.GetPrice() != priceData.GetPrice())
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR"));
			}
			else
			{
				_buyCardData.SetMSRP(priceData.GetMSRP());
				// Without a registration tick or seller name, the card is searched first to fill
				// them. Reassigning _delSearchResult routes the Res_TradeSearch reply to
				// OnResSearchForBuy.
				if (_buyCardData.GetRegTick() == 0 || _buyCardData.GetRegisterName().Length == 0)
				{
					_searchPacketForBuy = true;
					_delSearchResult = OnResSearchForBuy;
					_tradeNetManager.Req_TradeSearch(_buyCardData.GetCardIndex());
				}
				else
				{
					Req_TradeBuy(_buyCardData);
				}
			}
		}

		private void OnResSearchForBuy(TradeDataSale receivedData)
		{
			_searchPacketForBuy = false;
			UnitySingleton<IndigatorManager>.Instance.Hide();
			// In addition to card and price, the sale sequence ID must match, so a relisting of
			// the same card at the same price is rejected.
			if (_buyCardData == null || receivedData == null || _buyCardData.GetCardIndex() != receivedData.GetCardIndex() || _buyCardData.GetPrice() != receivedData.GetPrice() || _buyCardData.GetSeqID() != receivedData.GetSeqID())
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR"));
			}
			else
			{
				// Keeps the local price and sequence ID; only the tick and seller name come from
				// the search reply.
				_buyCardData.SetPrice(_buyCardData.GetPrice(), _buyCardData.GetSeqID(), receivedData.GetRegTick(), receivedData.GetRegisterName());
				Req_TradeBuy(_buyCardData);
			}
		}

		public void TradeCancel(uint seqID, OnSellCancelReceive del)
		{
			_delSellCancelReceive = del;
			Req_TradeCancel(seqID);
		}

		public void TradePrice(uint pCardIndex, OnGetPrice del)
		{
			_delGetPrice = del;
			Req_TradePrice(pCardIndex);
		}

		public void TradeRecommend(int page, OnResRecommend del)
		{
			_delRecommend = del;
			Req_TradeRecommend(page);
		}

		public void TradeRegInterest(uint pCardIndex, OnResRegInterest del)
		{
			_delInterestRegistReceive = del;
			Req_TradeRegInterest(pCardIndex);
		}

		public void TradeUnRegInterest(uint pCardIndex, OnResRegInterest del)
		{
			_delInterestUnRegistReceive = del;
			Req_TradeUnRegInterest(pCardIndex);
		}

		public int TradeInterestCount()
		{
			return DataManager.InterestCount;
		}

		public int TradeInterestMaxCount()
		{
			return DataManager.InterestMaxCount;
		}

		public void TradeSell(TradeDataRegistSelect data, uint targetPrice, string pFirmBuyer, OnSellCardReceive del)
		{
			_delSellCardReceive = del;
			Req_TradeSell(data, targetPrice, pFirmBuyer);
		}

		public void TradeSellNow(TradeDataRegisting data, OnSellNowReceive del)
		{
			_delSellNowReceive = del;
			Req_TradeSellNow(data);
		}

		public void TradeSearch(TradeSearchData searchData, OnResSearchResult del)
		{
			UnitySingleton<IndigatorManager>.Instance.Show();
			_delSearchResult = del;
			_searchPacketForBuy = false;
			// TradeUtil.SearchCard runs as a coroutine and hands the matching card indexes to
			// TradeSearchList.
			StartCoroutine(TradeUtil.SearchCard(searchData, TradeSearchList));
		}

		/// <summary>
		/// An empty result closes the indicator and shows a popup. Otherwise it builds the sale
		/// list, sorts it by grade and fetches the first window starting at index 0, using the
		/// callback stored by TradeSearch.
		/// </summary>
		private void TradeSearchList(List<uint> searchEndList)
		{
			if (searchEndList.Count == 0)
			{
				UnitySingleton<IndigatorManager>.Instance.Hide();
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_SEARCH_CARD_NONE"));
				return;
			}
			DataManager.SetSaleData(searchEndList);
			DataManager.SortSaleList(eSortType_SaleProduct.Grade_Upper);
			RequestSaleList(0, true, _delSearchResult);
		}

		/// <summary>
		/// Returns false without requesting anything when the data manager reports no sale data for
		/// the window. Otherwise it resets the timeout clock and starts polling.
		/// </summary>
		public bool RequestSaleList(int arrayIndex, bool isDown, OnResSearchResult del)
		{
			if (!DataManager.HasSaleData(arrayIndex, isDown))
			{
				return false;
			}
			_searchRequestTime = Time.time;
			StartCoroutine(RequestSaleListInternal(arrayIndex, isDown, del));
			return true;
		}

		/// <summary>
		/// Example: index 16 downward marks entries 16 through 23; upward it marks 16, 15, down to
		/// 9.
		/// </summary>
		private void SetRequestTimeOutSaleList(int arrayIndex, bool isDown)
		{
			int num;
			int num2;
			if (isDown)
			{
				num = arrayIndex + 8;
				for (num2 = arrayIndex; num2 < num; num2++)
				{
					DataManager.SetSaleDataRequestTimeOut(num2);
				}
			}
			else
			{
				num = arrayIndex - 8;
				for (num2 = arrayIndex; num2 > num; num2--)
				{
					DataManager.SetSaleDataRequestTimeOut(num2);
				}
			}
		}

		/// <summary>
		/// Returns true only when no entry in the window is still pending. Entries in
		/// STATE_NEED_REQUEST move to STATE_SEND_REQUEST so that repeated polls do not resend them,
		/// and all new indexes go out in one search request.
		/// </summary>
		private bool RequestSaleListNextPage(int arrayIndex, bool isDown)
		{
			bool result = true;
			List<uint> list = new List<uint>();
			int num;
			int num2;
			if (isDown)
			{
				num = arrayIndex + 8;
				for (num2 = arrayIndex; num2 < num; num2++)
				{
					// Going down, entries with no sale data count as done; the upward branch has
					// no such check.
					if (DataManager.HasReceivedSaleData(num2) || DataManager.GetSaleData(num2) == null)
					{
						continue;
					}
					result = false;
					if (DataManager.GetSaleDataState(num2) == eSaleDataState.STATE_NEED_REQUEST)
					{
						DataManager.SetSaleDataState(num2, eSaleDataState.STATE_SEND_REQUEST);
						list.Add(DataManager.GetSaleDataCardIndex(num2));
					}
				}
			}
			else
			{
				num = arrayIndex - 8;
				for (num2 = arrayIndex; num2 > num; num2--)
				{
					if (!DataManager.HasReceivedSaleData(num2))
					{
						result = false;
						if (DataManager.GetSaleDataState(num2) == eSaleDataState.STATE_NEED_REQUEST)
						{
							DataManager.SetSaleDataState(num2, eSaleDataState.STATE_SEND_REQUEST);
							list.Add(DataManager.GetSaleDataCardIndex(num2));
						}
					}
				}
			}
			if (list.Count != 0)
			{
				_tradeNetManager.Req_TradeSearch(list);
			}
			return result;
		}

		/// <summary>
		/// Checks every 0.3 seconds and stops when the window is received, when
		/// RequestSaleListNextPage reports nothing pending, or on timeout, which marks the whole
		/// window as timed out. In every case del receives null, so it signals that the window is
		/// finished, not the data itself.
		/// </summary>
		private IEnumerator RequestSaleListInternal(int arrayIndex, bool isDown, OnResSearchResult del)
		{
			while (!DataManager.HasReceivedSaleData(arrayIndex, isDown))
			{
				float delta = Time.time;
				if (_searchRequestTime + 5f < delta)
				{
					SetRequestTimeOutSaleList(arrayIndex, isDown);
					break;
				}
				if (RequestSaleListNextPage(arrayIndex, isDown))
				{
					break;
				}
				yield return new WaitForSeconds(0.3f);
			}
			del(null);
		}

		private void Req_TradeBuy(TradeDataSale data)
		{
			// Blocks buying a listing whose seller name equals the player's team name; an empty
			// seller name skips this check.
			if (data.GetRegisterName().Length != 0 && UnitySingleton<Session>.Instance.LoginUser.teamName.Equals(data.GetRegisterName()))
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_MYCARD"));
			}
			else
			{
				TradeNetManager.Req_TradeBuy(data);
			}
		}

		private void Req_TradeCancel(uint seqID)
		{
			TradeNetManager.Req_TradeCancel(seqID);
		}

		private void Req_TradePrice(uint pCardIndex)
		{
			TradeNetManager.Req_TradePrice(pCardIndex);
		}

		private void Req_TradeRecommend(int page)
		{
			TradeNetManager.Req_TradeRecommend(page);
		}

		private void Req_TradeInfo()
		{
			TradeNetManager.Req_TradeInfo();
		}

		private void Req_TradeRegInterest(uint pCardIndex)
		{
			TradeNetManager.Req_TradeRegInterest(pCardIndex);
		}

		private void Req_TradeUnRegInterest(uint pCardIndex)
		{
			TradeNetManager.Req_TradeUnRegInterest(pCardIndex);
		}

		private void Req_TradeInterestIndexList()
		{
			TradeNetManager.Req_TradeInterestIndexList();
		}

		private void Req_TradeReqInterest()
		{
			TradeNetManager.Req_TradeReqInterest();
		}

		private void Req_TradeSell(TradeDataRegistSelect data, uint targetPrice, string pFirmBuyer)
		{
			TradeNetManager.Req_TradeSell(data.SlotIndex, data.GetCardIndex(), targetPrice, pFirmBuyer);
		}

		private void Req_TradeSellNow(TradeDataRegisting data)
		{
			GemCostInfo gemCostInfo = null;
			// The gem cost row is chosen by the card's grade.
			switch (data.GetPlayerCard().Grade)
			{
			case Card.eGrade.Rare:
				gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(4);
				break;
			case Card.eGrade.Legend:
				gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(5);
				break;
			}
			// If the player has too few jewels, the request is not sent and the callback stays
			// pending.
			if (gemCostInfo.cost > UnitySingleton<Session>.Instance.LoginUser.jewel)
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK("보석이 모자릅니다.");
			}
			else
			{
				TradeNetManager.Req_TradeSellNow(data);
			}
		}

		public void Res_EnterTrade(byte error)
		{
		}

		/// <summary>
		/// For a nonzero error, OnErrorPopupBuy shows the reason before the callback is invoked. On
		/// success, the first pitcher card, or else the first batter card, goes to reserve storage.
		/// A success reply with no card shows a failure popup and returns without invoking the
		/// callback.
		/// </summary>
		public void Res_TradeBuy(byte error, uint gameMoneyLeft, List<PITCHER_CARD> pitcher, List<BATTER_CARD> batter)
		{
			OnErrorPopupBuy(error);
			if (error == 0)
			{
				if (pitcher != null && pitcher.Count != 0)
				{
					UnitySingleton<CardManager>.Instance.AddReserveCard(pitcher[0]);
				}
				else if (batter != null && batter.Count != 0)
				{
					UnitySingleton<CardManager>.Instance.AddReserveCard(batter[0]);
				}
				else
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_FAILED"));
					return;
				}
				if (_delBuyCardReceive != null)
				{
					_delBuyCardReceive(error);
				}
				// Updates money from the server's remaining total rather than subtracting the
				// price locally.
				UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(gameMoneyLeft);
				TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI();
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_OK"));
			}
			else if (_delBuyCardReceive != null)
			{
				_delBuyCardReceive(error);
			}
		}

		public void Res_TradeCancel(byte error, uint seqID, List<PITCHER_CARD> pitcher, List<BATTER_CARD> batter)
		{
			switch (error)
			{
			case 0:
				// A success reply still counts as an error when it has no sequence ID or no
				// returned card.
				if (seqID == 0 || (pitcher.Count == 0 && batter.Count == 0))
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_ERROR"));
					break;
				}
				DataManager.RemoveSellList(seqID);
				if (pitcher != null && pitcher.Count != 0)
				{
					UnitySingleton<CardManager>.Instance.AddReserveCard(pitcher[0]);
				}
				else if (batter != null && batter.Count != 0)
				{
					UnitySingleton<CardManager>.Instance.AddReserveCard(batter[0]);
				}
				if (_delSellCancelReceive != null)
				{
					_delSellCancelReceive(error);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_SELL_CANCEL_OK"));
				break;
			case 1:
				// Error 1 still removes the listing locally before the callback and error popup.
				DataManager.RemoveSellList(seqID);
				if (_delSellCancelReceive != null)
				{
					_delSellCancelReceive(error);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_SELL_CANCEL_ERROR"));
				break;
			case 2:
				if (_delSellCancelReceive != null)
				{
					_delSellCancelReceive(error);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_SELL_CANCEL_ERROR_NEEDSPACE"));
				break;
			default:
				if (_delSellCancelReceive != null)
				{
					_delSellCancelReceive(error);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_ERROR"));
				break;
			}
		}

		/// <summary>
		/// The error code is not checked; the data is stored and, if a list callback is waiting,
		/// passed on through GetList.
		/// </summary>
		public void Res_TradeInfo(byte error, CARDAQ_INFO[] infoData, uint[] lastPrice, uint[] averagePrice)
		{
			DataManager.SetSellList(infoData, lastPrice, averagePrice);
			if (_delGetList != null)
			{
				GetList(_reqListType, _delGetList, true);
			}
		}

		public void Res_TradePrice(byte error, TradeDataPrice data)
		{
			DataManager.SetPriceInfo(data);
			if (_delGetPrice != null)
			{
				// Passes the copy stored by the data manager for that card index, looked up after
				// SetPriceInfo.
				_delGetPrice(DataManager.GetPriceInfo(data.CardIndex));
			}
		}

		public void Res_TradeRecommend(byte error, byte page, CARDAQ_INFO[] recommendList)
		{
			if (recommendList != null)
			{
				// A null list adds no page. GetList still runs, and on the BeginTrade end pass it
				// delivers whatever that page lookup returns.
				DataManager.AddRecommendPage(recommendList, page);
			}
			if (_delRecommend != null)
			{
				_delRecommend(error);
			}
			GetList(_reqListType, _delGetList, true);
		}

		public void Res_TradeRegInterest(byte error, uint resultcode)
		{
			OnPopupRegInterestResult(error, resultcode);
			if (_delInterestRegistReceive != null)
			{
				_delInterestRegistReceive(error, resultcode);
			}
		}

		public void Res_TradeUnRegInterest(byte error, uint resultcode)
		{
			OnPopupRegInterestResult(error, resultcode);
			if (_delInterestUnRegistReceive != null)
			{
				_delInterestUnRegistReceive(error, resultcode);
			}
		}

		public void Res_TradeInterestIndexList(List<uint> cardInterest)
		{
			DataManager.SetInterestList(cardInterest);
		}

		public void Res_TradeReqInterest(byte error, List<TradeDataInterest> resList)
		{
			DataManager.SetWishList(resList);
			// Stores the wish list, then lets GetList deliver it to the waiting callback on the
			// end pass.
			GetList(_reqListType, _delGetList, true);
		}

		public void Res_TradeSearch(byte error, CARDAQ_SERVER_INFO[] cardaqInfo)
		{
			// Codes 0 and 1 both store prices; any other code leaves the sale data unchanged.
			switch (error)
			{
			case 0:
				DataManager.SetSaleDataPrice(cardaqInfo);
				break;
			case 1:
				DataManager.SetSaleDataPrice(cardaqInfo);
				break;
			}
			// Runs for any error code when a buy check is pending and at least one entry came
			// back.
			if (_searchPacketForBuy && cardaqInfo.Length > 0)
			{
				TradeDataSale tradeDataSale = new TradeDataSale(cardaqInfo[0].nCardIndex, cardaqInfo[0].nOfferPrice, cardaqInfo[0].nSeqID);
				tradeDataSale.SetPrice(cardaqInfo[0].nOfferPrice, cardaqInfo[0].nSeqID, cardaqInfo[0].nRegTick, cardaqInfo[0].sCName);
				_delSearchResult(tradeDataSale);
			}
		}

		public void Res_TradeSell(MaGuPacketLib.WebResTradeSell resPacket)
		{
			switch (resPacket.nResultCode)
			{
			case 0:
			{
				Card cardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(resPacket.nSlotIndex);
				// Registration fails if the card in the slot no longer matches the listed card
				// index, unless the slot card is a fixed-price card.
				if (cardFromSlotIndex.index != resPacket.tInfo.nCardIndex && !TradeUtil.IsFixedPriceCard((int)cardFromSlotIndex.index))
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_ERROR_1"));
					break;
				}
				// The card leaves its storage slot and money takes the server's remaining total
				// before the UI refresh and callback.
				UnitySingleton<CardManager>.Instance.RemoveCard(resPacket.nSlotIndex);
				UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(resPacket.nGameMoneyLeft);
				TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
				if (_delSellCardReceive != null)
				{
					_delSellCardReceive(resPacket.nResultCode);
				}
				if (!TradeUtil.IsFixedPriceCard((int)cardFromSlotIndex.index))
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_OK"));
				}
				else
				{
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_OK_FIXED_PRICE"));
				}
				break;
			}
			case 1:
				if (_delSellCardReceive != null)
				{
					_delSellCardReceive(resPacket.nResultCode);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_ERROR_PRICE"));
				break;
			case 2:
				if (_delSellCardReceive != null)
				{
					_delSellCardReceive(resPacket.nResultCode);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_ERROR_FEE"));
				break;
			case 3:
				if (_delSellCardReceive != null)
				{
					_delSellCardReceive(resPacket.nResultCode);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_ERROR_2"));
				break;
			default:
				if (_delSellCardReceive != null)
				{
					_delSellCardReceive(resPacket.nResultCode);
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_ERROR_3"));
				break;
			}
		}

		public void Res_TradeSellNow(byte error, uint seqID, uint nGameMoneyLeft, uint gemMoneyLeft)
		{
			// Uses the same error popups as buying. The callback runs for every error code,
			// including success.
			OnErrorPopupBuy(error);
			if (error == 0)
			{
				DataManager.RemoveSellList(seqID);
				UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(nGameMoneyLeft);
				UnitySingleton<Session>.Instance.LoginUser.UpdateJewel(gemMoneyLeft);
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_SELL_NOW_OK"));
			}
			if (_delSellNowReceive != null)
			{
				_delSellNowReceive(error);
			}
		}

		/// <summary>
		/// Shared by buy and sell-now replies. Code 0 shows nothing, and code 1 also refreshes the
		/// common menu UI.
		/// </summary>
		private void OnErrorPopupBuy(byte error)
		{
			switch (error)
			{
			case 1:
				TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI();
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_ALREADYSELL"));
				break;
			case 2:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("NEED_MORE_MONEY"));
				break;
			case 3:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_NEEDSPACE"));
				break;
			case 4:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_DONT_SELL_NOW"));
				break;
			case 5:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_MYCARD"));
				break;
			case 6:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_ERROR_OVER_MONEY"));
				break;
			case 7:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("NEED_MORE_JEWEL"));
				break;
			case 0:
				break;
			default:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_FAILED"));
				break;
			}
		}

		/// <summary>
		/// Used for both register and unregister replies. On error 0, result code 0 adds to the
		/// interest list, 1 removes from it, and any other code changes nothing.
		/// </summary>
		private void OnPopupRegInterestResult(uint error, uint resultcode)
		{
			switch (error)
			{
			case 0u:
				if (resultcode.Equals(0u))
				{
					DataManager.AddInterestList();
				}
				else if (resultcode.Equals(1u))
				{
					DataManager.RemoveInterestList();
				}
				break;
			case 1u:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_WISHLIST_ERROR_OVERCOUNT"));
				break;
			case 2u:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_WISHLIST_ERROR_UNKNOWNCARD"));
				break;
			case 3u:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_WISHLIST_ERROR_ALREADYADDED"));
				break;
			default:
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_ERROR"));
				break;
			}
		}
	}
}
