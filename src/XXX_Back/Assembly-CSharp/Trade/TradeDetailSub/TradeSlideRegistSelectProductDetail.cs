/*
 * Drives the panel for putting a selected card up for sale: it sets a starting price, lets the
 * player adjust it with limit and step buttons, and then sends the listing. SetData loads the
 * card. For a fixed-price card it uses the card's minimum price; otherwise it asks the server for
 * price limits, and Res_CardPrice stores them in _registedPrice. Every price change goes through
 * SetPrice, which caps the value at the stored upper limit. The register button takes one of three
 * confirmation paths depending on the second sub category of the menu root, and every path ends in
 * Req_Sell.
 */
using UnityEngine;

namespace Trade
{
	public class TradeSlideRegistSelectProductDetail : TradeSlideBase
	{
		public UIButton btnLowLimitPrice_;
		public UIButton btnRegistinLowPrice_;
		public UIButton btnUpperLimitPrice_;
		public UIButton btnMillion_;
		public UIButton btnHundredThousand_;
		public UIButton btnTenThousand_;
		public UIButton btnThousand_;
		public UIButton btnHundred_;
		public UIButton btnRegistProduct_;
		public UILabel txtRegistProduct_;
		
		public TradePlayerType tradePlayerType_;
		public GameObject objFavoriteInnerParent_;

		/// <summary>
		/// Backing field for TradeFavorite; stays null until the property is first read.
		/// </summary>
		TradeFavoriteInner tradeFavoritInner_;
		/// <summary>
		/// Creates the favourites widget from its prefab on first access, parents it under
		/// objFavoriteInnerParent_ and gives it tradePlayerType_; later reads return the same
		/// instance.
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
		
		
		
		
		
		/// <summary>
		/// Server price limits for the current card, set by Res_CardPrice; null for fixed-price
		/// cards, and in that case SetPrice applies no cap.
		/// </summary>
		TradeDataPrice _registedPrice;
		
		public void Start()
		{
			base.Start();
			
			NGUIUtil.AddEventOnClick( this, "OnClick_LowLimitPrice", btnLowLimitPrice_);
			NGUIUtil.AddEventOnClick( this, "OnClick_RegistinLowPrice", btnRegistinLowPrice_);
			NGUIUtil.AddEventOnClick( this, "OnClick_UpperLimitPrice", btnUpperLimitPrice_);
			NGUIUtil.AddEventOnClick( this, "OnClick_Million", btnMillion_);
			NGUIUtil.AddEventOnClick( this, "OnClick_HundredThousand", btnHundredThousand_);
			NGUIUtil.AddEventOnClick( this, "OnClick_TenThousand", btnTenThousand_);
			NGUIUtil.AddEventOnClick( this, "OnClick_Thousand", btnThousand_);
			NGUIUtil.AddEventOnClick( this, "OnClick_Hundred", btnHundred_);
			NGUIUtil.AddEventOnClick( this, "OnClick_RegistProduct", btnRegistProduct_);
		}
		
		/// <summary>
		/// Button states depend on the card's grade and on whether its price is fixed, so they are
		/// rebuilt each time the panel opens.
		/// </summary>
		public override void OnPopup(bool viewTween = true)
		{
			base.OnPopup(viewTween);
			
			UpdateNumberButtons();
		}
		
		/// <summary>
		/// The order of steps matters here: TradeData must be assigned before the favourites
		/// widget, the button text and the price lookups read the card index.
		/// </summary>
		public void SetData(TradeDataRegistSelect data)
		{
			TradeData = data;

			TradeFavorite.SetData_CardIndex(TradeData.GetCardIndex());
			UpdateRegisterButtonText();
			if( TradeUtil.IsFixedPriceCard((int)TradeData.GetCardIndex()) == true )
			{
				// Cleared before SetPrice so that limits left over from a previously shown card
				// cannot cap the fixed minimum price.
				_registedPrice = null;
				SetPrice(TradeUtil.GetCardMinPrice((int)TradeData.GetCardIndex()));
			}
			else
			{
				// The reply comes back later through Res_CardPrice, which overwrites the zero set
				// below with the server's registering lowest price.
				TradeScene.Instance.TraderScript.TradePrice(TradeData.GetCardIndex(), Res_CardPrice);
				SetPrice(0);	// 금액란 0으로 일단 초기화.
			}
		}
		
		/// <summary>
		/// The default text is set first so that a sub category outside the cases below still shows
		/// the plain register label.
		/// </summary>
		public void UpdateRegisterButtonText()
		{
			txtRegistProduct_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER", "Default");
			
			// Index 1 of SubCategorys picks the trade mode; Normal registers a normal listing,
			// while Elite and Black ask for a named buyer.
			eTradeSubCategory curSub = TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().SubCategorys[1];
			
			switch(curSub)
			{
				case eTradeSubCategory.Normal:
				{
					if(TradeUtil.IsFixedPriceCard((int)TradeData.GetCardIndex()) == true)
						txtRegistProduct_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_FIXED_PRICE", "Default");
					else
						txtRegistProduct_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER", "Default");
				}
				break;
				
				case eTradeSubCategory.Elite:
				case eTradeSubCategory.Black:
				{
					txtRegistProduct_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_SELECT_BUYER", "Default");
				}
				break;
			}
		}
		
		/// <summary>
		/// All five step buttons are enabled first, then switched off by card grade, so the result
		/// depends only on the current card and not on an earlier one.
		/// </summary>
		public void UpdateNumberButtons()
		{
			// 전부 활성화.
			NGUIUtil.SetUIButtonEnable( btnMillion_, true);
			NGUIUtil.SetUIButtonEnable( btnHundredThousand_, true);
			NGUIUtil.SetUIButtonEnable( btnTenThousand_, true);
			NGUIUtil.SetUIButtonEnable( btnThousand_, true);
			NGUIUtil.SetUIButtonEnable( btnHundred_, true);

			UpdateRegisterButtonText();

			
			// 카드 등급에따른 금액 버턴 정렬.
			PlayerCardInfo PlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)TradeData.GetCardIndex(), 0);
			// The grade is read from the table's basic.lv field, which is cast to the grade enum.
			// Grades not listed keep all five step buttons.
			switch((MaGuPacketLib.Enum.eCardGrade)(PlayerCardInfo.basic.lv))
			{
				// Normal keeps 100,000, 10,000, 1,000 and 100.
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_NORMAL:
				{
					
					NGUIUtil.SetUIButtonEnable( btnMillion_, false);
				}
				break;
				
				// Special and Bronze keep 100,000, 10,000 and 1,000.
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_SPECIAL://스페셜
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_BRONZE:
				{
					NGUIUtil.SetUIButtonEnable( btnMillion_, false);
					NGUIUtil.SetUIButtonEnable( btnHundred_, false);
				}
				break;
				
				
				// Rare and Silver keep 1,000,000, 100,000 and 10,000.
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE:
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_SILVER:
				{
					NGUIUtil.SetUIButtonEnable( btnThousand_, false);
					NGUIUtil.SetUIButtonEnable( btnHundred_, false);
				}
				break;
				
				
				// Elite, Gold, Black and Legend keep only 1,000,000 and 100,000.
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE:
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_GOLD:
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_BLACK:
				{
					NGUIUtil.SetUIButtonEnable( btnTenThousand_, false);
					NGUIUtil.SetUIButtonEnable( btnThousand_, false);
					NGUIUtil.SetUIButtonEnable( btnHundred_, false);
				}
				break;
				
				case MaGuPacketLib.Enum.eCardGrade.CardGrade_LEGEND:
				{
					NGUIUtil.SetUIButtonEnable( btnTenThousand_, false);
					NGUIUtil.SetUIButtonEnable( btnThousand_, false);
					NGUIUtil.SetUIButtonEnable( btnHundred_, false);
				}
				break;
			}

			// A fixed-price card cannot be repriced, so every limit and step button is switched
			// off, overriding the grade rules above; this also keeps the limit buttons from
			// reading the null _registedPrice.
			if(TradeUtil.IsFixedPriceCard((int)TradeData.GetCardIndex()) == true)
			{
				NGUIUtil.SetUIButtonEnable( btnLowLimitPrice_, false);
				NGUIUtil.SetUIButtonEnable( btnRegistinLowPrice_, false);
				NGUIUtil.SetUIButtonEnable( btnUpperLimitPrice_, false);
				NGUIUtil.SetUIButtonEnable( btnMillion_, false);
				NGUIUtil.SetUIButtonEnable( btnHundredThousand_, false);
				NGUIUtil.SetUIButtonEnable( btnTenThousand_, false);
				NGUIUtil.SetUIButtonEnable( btnThousand_, false);
				NGUIUtil.SetUIButtonEnable( btnHundred_, false);
			}
			else
			{
				NGUIUtil.SetUIButtonEnable( btnLowLimitPrice_, true);
				NGUIUtil.SetUIButtonEnable( btnRegistinLowPrice_, true);
				NGUIUtil.SetUIButtonEnable( btnUpperLimitPrice_, true);
			}
		}
		
		/// <summary>
		/// Callback for the TradePrice request made in SetData; stores the limits so that later
		/// SetPrice calls and the range check in SellRegisterTargetCard can use them.
		/// </summary>
		public void Res_CardPrice(TradeDataPrice pServerPrice)
		{
			_registedPrice = pServerPrice;
			
			SetPrice(_registedPrice.RegistingLowestPrice);
		}
		
		/// <summary>
		/// Caps the price at UpperPrice only when limits are known and UpperPrice is nonzero; a
		/// zero upper price means no cap. For example, a request for 1,200,000 with an upper price
		/// of 1,000,000 becomes 1,000,000.
		/// </summary>
		void SetPrice(uint pPrice)
		{
			uint newValue = pPrice;
			

			if(_registedPrice != null && _registedPrice.UpperPrice != (uint)0)
				newValue = System.Math.Min(pPrice, _registedPrice.UpperPrice);
				

			SetPrice(newValue, false);
		}
		
		/// <summary>
		/// Adds a step amount to the shown price, so pressing 10,000 twice on 50,000 gives 70,000.
		/// A step of zero resets the price to DefaultLowestPrice instead. The sum then passes
		/// through SetPrice and is capped there.
		/// </summary>
		void AddPrice(uint addPrice)
		{
			uint addedPrice = GetPrice();
			if(addPrice == (uint)0)
				addedPrice = _registedPrice.DefaultLowestPrice;
			else
				addedPrice = addedPrice + addPrice;
			
			SetPrice(addedPrice);
		}
		
		#region Button
		void OnClick_LowLimitPrice(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			SetPrice(_registedPrice.DefaultLowestPrice);
		}
		
		void OnClick_RegistinLowPrice(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			SetPrice(_registedPrice.RegistingLowestPrice);
		}
		
		void OnClick_UpperLimitPrice(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			SetPrice(_registedPrice.UpperPrice);
		}
		
		void OnClick_Million(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			AddPrice((uint)1000000);
		}
		
		void OnClick_HundredThousand(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			AddPrice((uint)100000);
		}
		
		void OnClick_TenThousand(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			AddPrice((uint)10000);
		}
		
		void OnClick_Thousand(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			AddPrice((uint)1000);
		}
		
		void OnClick_Hundred(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			AddPrice((uint)100);
		}
		
		void OnClick_RegistProduct(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			// A zero price is refused with a message before any mode-specific checks run.
			if(GetPrice().Equals(0))
			{
				// 금액에 금액입력. err
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK( UnitySingleton<StringManager>.Instance.Get("TRADE_ENTER_SELL_PRICE", "Default") , null, null, true);
				return;
			}
			
			// Every path below ends in a confirmation popup, and each popup calls back into
			// OnSellConfirm or OnFirmBuyerRegist rather than sending anything directly.
			TradeDataRegistSelect registSelectData = TradeData as TradeDataRegistSelect;

			// 카드 카테고리에 따라 보낸다.
			eTradeSubCategory curSub = TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().SubCategorys[1];
			switch(curSub)
			{
				case eTradeSubCategory.Normal:
				{
					// 고정가격 요청을 확인.
					if(TradeUtil.IsFixedPriceCard((int)registSelectData.CardIndex) == true)
					// 고정가격이면. 고정가격 서버 보낸다.
						SellRegisterTargetCardFixedPrice(GetPrice(),registSelectData.SlotIndex);
					else
						SellRegisterTargetCard(GetPrice(), registSelectData.SlotIndex,_registedPrice.DefaultLowestPrice,_registedPrice.UpperPrice);
				}
				break;
				
				case eTradeSubCategory.Elite:
				case eTradeSubCategory.Black:
				{
					// 지정거래 서버 보낸다.
					SellRegisterTargetCardSafeTrade(GetPrice(), registSelectData.SlotIndex);
				}
				break;
			}
		}
		#endregion

		/// <summary>
		/// Rejects a price outside the server's lower and upper limits and shows both bounds in the
		/// error. Otherwise it asks for confirmation, showing the price together with the register
		/// and sell commissions computed for that price.
		/// </summary>
		bool SellRegisterTargetCard(uint price, int slotIndex, uint min, uint max)
		{
			if((price < min) || (price > max))
			{
				string text = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_INPUT_PRICE_ERROR", "Default"), min.ToString("0,000"), max.ToString("0,000"));
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(text, null, null, true);
				return false;
			}
			
			string message = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_GUNY", "Default"), price.ToString("#,##0"), TradeUtil.GetRegisterCommission(price).ToString("#,##0"), TradeUtil.GetSellCommission(price).ToString("#,##0"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupOKCancel(message, OnSellConfirm, null, null, true );
			return true;
		}
		
		
		/// <summary>
		/// No range check is done here, because the price is fixed; the popup shows the register
		/// and sell commissions added together as one amount.
		/// </summary>
		bool SellRegisterTargetCardFixedPrice(uint price, int slotIndex)
		{
			// 수수료 표시.
			uint commission = TradeUtil.GetRegisterCommission(price) + TradeUtil.GetSellCommission(price);
			string message = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_REGISTER_GUNY_FIXED_PRICE", "Default"), price.ToString("#,##0"), commission.ToString("#,##0"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupOKCancel(message, OnSellConfirm, null, null, true );
			return true;
		}

		/// <summary>
		/// Asks the player to type the buyer's name in an input popup, which returns through
		/// OnFirmBuyerRegist.
		/// </summary>
		bool SellRegisterTargetCardSafeTrade(uint price, int slotIndex)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupInput(UnitySingleton<StringManager>.Instance.Get("TRADE_INPUT_BUYER", "Default"), 10, OnFirmBuyerRegist , true);
			return true;
		}
		
		#region POPUP Callbacks
		/// <summary>
		/// The popup passes its UIInput object, so the cast and the label read rely on that. An
		/// empty name shows the prompt again as a message.
		/// </summary>
		void OnFirmBuyerRegist(object data)		// UIInput을 리턴.
		{
			UIInput uiInput = (UIInput)data;
			string inputTextFromPopup = uiInput.label.text;

			if(string.IsNullOrEmpty(inputTextFromPopup))
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK( UnitySingleton<StringManager>.Instance.Get("TRADE_INPUT_BUYER", "Default") , null, null, true);
				return;
			}
		}
		
		/// <summary>
		/// Null data means no named buyer, so an empty string is sent.
		/// </summary>
		void OnSellConfirm(object data)
		{
			// 지명구매일 때 넘어온 이름으로 리퀘스트에 동봉해서 보낸다.
			string firmBuyer = string.Empty;
			if(data != null)
				firmBuyer = (string)data;
			
			// 아무튼 서버에 등록요청.
			Req_Sell(firmBuyer);
		}
		#endregion

		#region Res & Req
		/// <summary>
		/// Returns without sending if no card is loaded; otherwise it sends the listing with the
		/// price currently shown.
		/// </summary>
		void Req_Sell(string firmBuyer)
		{
			if(TradeData == null)
				return;

			TradeDataRegistSelect registSelectData = TradeData as TradeDataRegistSelect;
			
			TradeScene.Instance.TraderScript.TradeSell(registSelectData, GetPrice(), firmBuyer, Res_Sell);
		}
		void Res_Sell(byte error)
		{
		}
		#endregion
	}
}
