/*
 * Shows one watch-list card with its previous selling price, weekly average and current price,
 * plus delete, refresh and buy buttons. SetData stores the data (or an empty one for null) and
 * then drives the card view and the buy button state. Buying runs through an optional captcha,
 * then a confirm popup, then Trader.TradeBuy, and finally a menu refresh. Deleting confirms, calls
 * TradeUnRegInterest, shows the result and refreshes the menu.
 */
namespace Trade
{
	using MaGuClientEnums;
	using System;
	using UnityEngine;

	public class TradeSlotInterestProduct : TradeSlotBase
	{
		public GameObject objCardDatdParent_;

		public TradePlayerType tradePlayerType_;

		public TradeFavoriteInner favoriteInner_;

		public ShopItemPrice beforeSellingPrice_;

		public ShopItemPrice weekAveragePrice_;

		public UIButton btnDelete_;

		public UIButton btnRefresh_;

		public UIButton btnBuy_;

		/// <summary>
		/// Interest data currently shown; SetData never leaves it null.
		/// </summary>
		private TradeDataInterest _tradeData;

		public TradeDataInterest TradeData
		{
			get
			{
				return this._tradeData;
			}
		}

		/// <summary>
		/// Each access reconfigures favoriteInner_ with the player type and the coach-training
		/// delegate before returning it.
		/// </summary>
		private TradeFavoriteInner TradeFavorite
		{
			get
			{
				this.favoriteInner_.SetTradePlayerType(this.tradePlayerType_);
				this.favoriteInner_.SetDelCoachTrainingView(new TradeFavoriteInner.DelViewCoachTraining(this.IsViewCoachTraining));
				return this.favoriteInner_;
			}
		}

		public void Start()
		{
			// Handlers are bound by method name, so renaming one breaks its button.
			NGUIUtil.AddEventOnClick((MonoBehaviour) this, "OnClick_Delete", this.btnDelete_, new UnityEngine.Object[0]);
			NGUIUtil.AddEventOnClick((MonoBehaviour) this, "OnClick_Refresh", this.btnRefresh_, new UnityEngine.Object[0]);
			NGUIUtil.AddEventOnClick((MonoBehaviour) this, "OnClick_Buy", this.btnBuy_, new UnityEngine.Object[0]);
		}

		public void SetData(TradeDataInterest interestData)
		{
			this._tradeData = interestData;
			if (this._tradeData == null)
			{
				this._tradeData = new TradeDataInterest();
			}
			// The card index is set before the prices, and the current price comes from GetPrice.
			this.SetData_CardData(this.TradeData.CardIndex);
			this.beforeSellingPrice_.SetPrice(ePayType.GAME_MONEY, this.TradeData.BeforeSellingPrice, true);
			this.weekAveragePrice_.SetPrice(ePayType.GAME_MONEY, this.TradeData.WeekAveragePrice, true);
			base.SetPrice(ePayType.GAME_MONEY, this.TradeData.GetPrice(), true);
		}

		private void SetData_CardData(uint cardIndex)
		{
			base.SetCardIndex(cardIndex);
			// Card index 0 means an empty slot: the card view is hidden and buying is disabled.
			if (base.GetCardIndex() == 0)
			{
				this.objCardDatdParent_.SetActive(false);
				NGUIUtil.SetUIButtonEnable(this.btnBuy_, false);
			}
			else
			{
				this.objCardDatdParent_.SetActive(true);
				if (this.TradeFavorite != null)
				{
					this.TradeFavorite.SetData_CardIndex(this);
				}
				// Buying is only enabled when the config allows the card and the price is nonzero,
				// so a price of 0 leaves the button disabled.
				if (TableManager.IsBuyableCardByConfig((int) cardIndex))
				{
					NGUIUtil.SetUIButtonEnable(this.btnBuy_, this.TradeData.GetPrice() != 0);
				}
				else
				{
					NGUIUtil.SetUIButtonEnable(this.btnBuy_, false);
				}
			}
		}

		private void OnClick_Delete(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
			string message = UnitySingleton<StringManager>.Instance.Get("TRADE_DELETE_WATCH_LIST");
			// Confirming the popup calls Del_PopupDeleteInterest.
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(message, (int) base.GetCardIndex(), new MessagePopup.PopupDelegate(this.Del_PopupDeleteInterest), null, null, null, true);
		}

		private void OnClick_Refresh(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
		}

		private void OnClick_Buy(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
			// The generator is reseeded from the tick count. Range(0, 2) yields 0 or 1, so the
			// captcha size is captchaSize or captchaSize - 1.
			UnityEngine.Random.seed = Environment.TickCount;
			int num = UnityEngine.Random.Range(0, 2);
			// Without a captcha requirement, the flow goes straight to the purchase confirmation.
			if (TradeUtil.IsNeedCaptchaGrade((int) this.TradeData.GetCardIndex()))
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupCaptcha(UnitySingleton<StringManager>.Instance.Get("POPUP_CAPTCHA_DESC"), Singleton<AppManager>.Instance.Config.captchaSize - num, new MessagePopup.PopupDelegate(this.PopupDelegateOnBuy), true);
			}
			else
			{
				this.PopupDelegateOnBuy(null);
			}
		}

		private void PopupDelegateOnBuy(object data)
		{
			// The price is formatted with group separators, for example 1234567 becomes
			// "1,234,567" under a comma-grouping culture.
			string message = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_THIS_CARD"), this.TradeData.GetPrice().ToString("#,##0"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(message, (int) this.GetCardIndex(), new MessagePopup.PopupDelegate(this.Req_Buy), null, null, null, true);
		}

		private void Req_Buy(object data)
		{
			// The purchase request is built from the interest entry's card index, price and seq
			// ID.
			TradeDataSale tradeData = new TradeDataSale(this.TradeData.GetCardIndex(), this.TradeData.GetPrice(), this.TradeData.GetSeqID());
			TradeScene.Instance.TraderScript.TradeBuy(tradeData, new Trader.OnResTradeBuyCard(this.Res_Buy));
		}

		private void Del_PopupDeleteInterest(object data)
		{
			// Removes this card from the watch list; the reply arrives in Del_ReqUnRegInterest.
			TradeScene.Instance.TraderScript.TradeUnRegInterest(this.TradeData.CardIndex, new Trader.OnResRegInterest(this.Del_ReqUnRegInterest));
		}

		private void Del_ReqUnRegInterest(byte error, uint resultcode)
		{
			// The byte error is widened to uint for the result check.
			this.OnPopupRegInterestResult(error, resultcode);
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
		}

		private void DelReqRefreshInterest(byte error)
		{
		}

		private void Res_Buy(byte error)
		{
			// The menu is refreshed whatever error value comes back.
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
		}

		private void OnPopupRegInterestResult(uint error, uint resultcode)
		{
			// The confirmation is shown only for error 0 with result code 1; any other outcome
			// shows nothing.
			if (error.Equals((uint) 0) && resultcode.Equals((uint) 1))
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TRADE_DELETED_WISH_LIST"), null, null, true);
			}
		}

		private bool IsViewCoachTraining()
		{
			TradeTopOther tradeTopOther_ = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopOther_;
			// The coach-training view is only reported while the other-top panel is active.
			if (tradeTopOther_.IsActive())
			{
				return tradeTopOther_.IsCoachTraining;
			}
			return false;
		}
	}
}
