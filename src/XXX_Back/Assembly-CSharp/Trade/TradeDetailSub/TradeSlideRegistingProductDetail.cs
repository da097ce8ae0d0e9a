/*
 * Shows a card the player has already listed: its listed price, last trade price and seven-day
 * average, with buttons to withdraw the listing or sell it at once. SetData fills in the prices
 * and decides whether the sell-now button is enabled. Each button opens a card confirmation popup,
 * and only a confirmed popup sends the cancel or sell-now request. The replies refresh either the
 * menu root or the trade list.
 */
using UnityEngine;

namespace Trade
{
	public class TradeSlideRegistingProductDetail : TradeSlideBase
	{
		private const int kNeedRareGem = 18;
		private const int kNeedLegendGem = 35;
		
		public TradePlayerType tradePlayerType_;
		public GameObject objFavoriteInnerParent_;
		public UILabel lblItemDetailPrice_;
		public UIButton btnRegistCancel_;
		public UIButton btnNowSell_;
		
		/// <summary>
		/// Backing field for TradeFavorite; stays null until the property is first read.
		/// </summary>
		TradeFavoriteInner tradeFavoritInner_;
		/// <summary>
		/// Creates the favourites widget from its prefab on first access, parented under
		/// objFavoriteInnerParent_; later reads return the same instance.
		/// </summary>
		TradeFavoriteInner TradeFavorite
		{
			get
			{
				if (tradeFavoritInner_ == null)
				{
					GameObject prefab = ResourceLoader.Load<GameObject>( "Prefab/Trade/TradeFavoriteInner" );
					GameObject inner = (GameObject)NGUITools.AddChild(objFavoriteInnerParent_, prefab);
					tradeFavoritInner_ = inner.GetComponent<TradeFavoriteInner>( );
					tradeFavoritInner_.SetTradePlayerType( tradePlayerType_ );
				}
				
				return tradeFavoritInner_;
			}
		}
		
		public UILabel txtTradePriceBeforeTitle_;
		public UILabel txtTradePriceBefore_;
		
		public UILabel txtTradePriceWeekAverageTitle_;
		public UILabel txtTradePriceWeekAverage_;
		
		public void Start()
		{
			base.Start();
			
			NGUIUtil.SetEventOnClick( this, "OnClick_UnRegist", btnRegistCancel_);
			NGUIUtil.SetEventOnClick( this, "OnClick_NowSell", btnNowSell_);
			
			txtTradePriceBeforeTitle_.text 			= UnitySingleton<StringManager>.Instance.Get("TRADE_PREVIOUS_PRICE", "Default");
			txtTradePriceWeekAverageTitle_.text 	= UnitySingleton<StringManager>.Instance.Get("TRADE_7DAYS_AVERAGE", "Default");
		}
		
		/// <summary>
		/// TradeData must be set first, because the favourites widget, SetPrice and SetButtons all
		/// read it.
		/// </summary>
		public void SetData(TradeDataRegisting pCardData)
		{
			TradeData = pCardData;
			// 즐겨찾칸 세팅.
			TradeFavorite.SetData_CardIndex(TradeData.GetCardIndex());
			
			SetPrice();
			
			SetButtons();
		}
		
		/// <summary>
		/// Assumes TradeData is a TradeDataRegisting; the prices are formatted with thousands
		/// separators and followed by the currency string.
		/// </summary>
		void SetPrice()
		{
			TradeDataRegisting registingData = TradeData as TradeDataRegisting;
			SetPrice(registingData.RegistPrice,true);
			
			txtTradePriceBefore_.text		= registingData.LastPrice.ToString("#,##0")+" "+ UnitySingleton<StringManager>.Instance.Get("GUNY", "Default");
			txtTradePriceWeekAverage_.text	= registingData.AveragePrice.ToString("#,##0")+" "+ UnitySingleton<StringManager>.Instance.Get("GUNY", "Default");
		}
		
		/// <summary>
		/// Selling at once is offered only for Rare and Legend cards; every other grade gets a
		/// disabled button.
		/// </summary>
		void SetButtons()
		{
			// 카드가 레어냐/렌개아냐.
			if(TradeData.GetPlayerCard().Grade == Card.eGrade.Rare || TradeData.GetPlayerCard().Grade == Card.eGrade.Legend)
			{
				NGUIUtil.SetUIButtonEnable(btnNowSell_, true);
			}
			else
			{
				NGUIUtil.SetUIButtonEnable(btnNowSell_, false);
			}
				
		}
		
		void OnClick_UnRegist(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card( UnitySingleton<StringManager>.Instance.Get("TRADE_CANCEL_SALE_POPUP", "Default") , (int)TradeData.GetCardIndex(), OnConfirmUnRegist);
		}
		
		/// <summary>
		/// Only Rare and Legend set a money amount and a gem cost entry. This path is reachable
		/// only through the button that SetButtons enables for those grades, so gemCostInfo is not
		/// read while null.
		/// </summary>
		void OnClick_NowSell(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			// 레어렌개별로 다른가격.
			int nowSellMoney = 0;
			int nowSellGem = 0;
			GemCostInfo gemCostInfo = null;
			
			if(TradeData.GetPlayerCard().Grade == Card.eGrade.Rare)
			{
				nowSellMoney = 150000;
				gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(4);
				
			}
			else if(TradeData.GetPlayerCard().Grade == Card.eGrade.Legend)
			{
				nowSellMoney = 500000;
				gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(5);
			}
			
			nowSellGem = (int)gemCostInfo.cost;
			
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(
				string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_IMMEDI_SALE_CARD", "Default"), nowSellMoney.ToString("#,##0"), nowSellGem.ToString("#,##0")),(int)TradeData.GetCardIndex(), OnConfirmNowSell);
		}

		#region Callbacks
		/// <summary>
		/// Runs only after the player confirms; the listing is identified by its sequence id.
		/// </summary>
		void OnConfirmUnRegist(object data)
		{
			// 리퀘스트
			TradeScene.Instance.TraderScript.TradeCancel(TradeData.GetSeqID(), ResUnRegist);
		}
		
		/// <summary>
		/// The panel is closed before the request is sent.
		/// </summary>
		void OnConfirmNowSell(object data)
		{
			OffPopup(true);			// 슬라이드 피하기 위해..
			
			TradeScene.Instance.TraderScript.TradeSellNow(TradeData as TradeDataRegisting, ResSellNow);
		}
		#endregion

		/// <summary>
		/// Refreshes the menu root whatever error code comes back.
		/// </summary>
		void ResUnRegist(byte error)
		{
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
		}
		
		void ResSellNow(byte error)
		{
			TradeScene.Instance.GetRoot<TradeListRoot>().RefreshList();
		}
	}
}
