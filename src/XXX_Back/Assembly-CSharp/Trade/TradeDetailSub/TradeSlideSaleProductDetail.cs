/*
 * Shows a card that is on sale and lets the player buy it or add it to the interest list. SetData
 * stores the card, shows its price and sets the buy and interest buttons. Buying can pass through
 * a captcha, depending on the card's grade, before the purchase confirmation. Adding to the
 * interest list checks the current count against the maximum, asks for confirmation, and after a
 * successful reply offers to jump to the interest list.
 */
using UnityEngine;

namespace Trade
{
	public class TradeSlideSaleProductDetail : TradeSlideBase
	{
		public UIButton interestRegist_;
		public UIButton viewDetailInfo_;
		public UIButton buyProduct_;
		
		public void Start()
		{
			base.Start();

			// Handlers are attached only to buttons that are assigned; the detail-view button is
			// then disabled in every case.
			if(interestRegist_ != null)
				NGUIUtil.AddEventOnClick( this, "OnClick_InterestRegist", interestRegist_);
			if(viewDetailInfo_ != null)
				NGUIUtil.AddEventOnClick( this, "OnClick_ViewDetailInfo", viewDetailInfo_);
			if(buyProduct_ != null)
				NGUIUtil.AddEventOnClick( this, "OnClick_BuyProduct", buyProduct_);

				// 2014.01.14. 상세정보보기 디자인 다른곳으로.
			NGUIUtil.SetUIButtonEnable(viewDetailInfo_, false);

		}

		/// <summary>
		/// The buy button is enabled only when the config allows buying this card and its price is
		/// not zero.
		/// </summary>
		public void SetData(TradeDataSale data)
		{
			TradeData = data;
			SetPrice(data.GetPrice(),true);
			
			// 구매가능카드이면 가격이 있을 때 구매 버튼 활성.
			if(TableManager.IsBuyableCardByConfig((int)data.GetCardIndex()) == true)
				NGUIUtil.SetUIButtonEnable(buyProduct_, !(TradeData.GetPrice() == 0));
			else
				NGUIUtil.SetUIButtonEnable(buyProduct_, false);

			// 관심등록 상태 업데이트 보이기
			UpdateInterestButton();
		}

		/// <summary>
		/// Elite and Black cards can never be added to the interest list. Any other grade can be
		/// added only while the current count is below the maximum.
		/// </summary>
		private void UpdateInterestButton()
		{
			PlayerCardInfo PlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)TradeData.GetCardIndex(), 0);
			switch((MaGuPacketLib.Enum.eCardGrade)(PlayerCardInfo.basic.lv))
			{
				
			case MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE:
			case MaGuPacketLib.Enum.eCardGrade.CardGrade_BLACK:
				{	//윈드밀 매니악은 관심등록을 불가능하게 한다.
											// 리턴해서 버튼 비활성화.
					NGUIUtil.SetUIButtonEnable(interestRegist_, false);
				}
				break;
				
			default:
				{
					// 현재관심등록 수 읽어와서 관심등록 버튼 활성화 체크
					int curCount = TradeScene.Instance.TraderScript.TradeInterestCount();
					int maxCount = TradeScene.Instance.TraderScript.TradeInterestMaxCount();

					if(curCount >= maxCount)
					{
						// 리턴해서 버튼 비활성화.
						NGUIUtil.SetUIButtonEnable(interestRegist_, false);
						
					}
					else
						NGUIUtil.SetUIButtonEnable(interestRegist_, true);
				}
				break;
			}
		}

		#region Callbacks
		void OnClick_InterestRegist(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			Req_RegInterest();
		}
		
		void OnClick_ViewDetailInfo(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
		}
		
		/// <summary>
		/// Random.Range with integer bounds excludes the upper bound, so probability is 0 or 1. The
		/// captcha size is therefore the configured size or one less, for example 5 or 4 when the
		/// config holds 5.
		/// </summary>
		void OnClick_BuyProduct(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1.0f );
			
			// 보호캡챠.
			UnityEngine.Random.seed = System.Environment.TickCount;
			int probability = UnityEngine.Random.Range(0, 2);
			if(TradeUtil.IsNeedCaptchaGrade((int)TradeData.GetCardIndex()) == true)
				UnitySingleton<MessagePopup>.Instance.OpenPopupCaptcha( UnitySingleton<StringManager>.Instance.Get("POPUP_CAPTCHA_DESC", "Default"), Singleton<AppManager>.Instance.Config.captchaSize-probability, PopupDelegateOnBuy, true);
			else
				PopupDelegateOnBuy(null);
			
		}
		
		void PopupDelegateOnBuy(object data)
		{
			string text2 = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_BUY_THIS_CARD", "Default"), GetPrice().ToString("#,##0"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(text2, (int)TradeData.GetCardIndex(), Req_Buy);
		}
		#endregion

		#region Res & Req
		void Req_Buy(object data)
		{
			TradeScene.Instance.TraderScript.TradeBuy(TradeData as TradeDataSale, Res_Buy);
		}
		/// <summary>
		/// Error codes 0 and 1 both count as a completed purchase: the card is removed from the
		/// local sale list and the menu is refreshed. Any other code leaves both unchanged.
		/// </summary>
		void Res_Buy(byte pError)
		{
			if(pError == 0 || pError == 1)
			{
				TradeScene.Instance.TraderScript.DataManager.RemoveSaleList(TradeData.GetCardIndex());
				TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
			}
		}
		
		/// <summary>
		/// The count is checked again when the button is clicked, not only when the button state
		/// was set. The confirmation shows the current count and the maximum.
		/// </summary>
		void Req_RegInterest()
		{
			// 현재관심등록 수 읽어와서 관심등록 버튼 활성화 체크
			int curCount = TradeScene.Instance.TraderScript.TradeInterestCount();
			int maxCount = TradeScene.Instance.TraderScript.TradeInterestMaxCount();
			if(curCount >= maxCount)
			{
				// 경고 팝업이 필요해
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK( UnitySingleton<StringManager>.Instance.Get("TRADE_WISHLIST_IS_FULL", "Default") , null, null, true );
			}
			else
			{
				
				string text = string.Format(UnitySingleton<StringManager>.Instance.Get("TRADE_ADD_TO_WISH", "Default"), curCount, maxCount);
				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card( text, (int)TradeData.GetCardIndex(), Del_PopupRegInterest, null, null, null, true );
			}
		}
		
		/// <summary>
		/// Forwards the byte error to the result handler, which takes it as a uint.
		/// </summary>
		void Res_RegInterest(byte error, uint resultcode)
		{
			OnPopupRegInterestResult(error, resultcode);
		}
		
		void Del_PopupRegInterest(object data)
		{
				TradeScene.Instance.TraderScript.TradeRegInterest(TradeData.GetCardIndex(), Res_RegInterest);
		}
		
		// 관심 등록 후 결과
		void OnPopupRegInterestResult(uint error, uint resultcode)
		{
			if(error == 0 && resultcode == 0)
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOKCancel( UnitySingleton<StringManager>.Instance.Get("TRADE_MOVE_TO_WISHLIST", "Default"), Del_PopupInterestView, null, null, true );
				UpdateInterestButton();
			}
		}
		
		/// <summary>
		/// Switches the main category to the interest list with an empty sub category array.
		/// </summary>
		void Del_PopupInterestView(object data)
		{
			// 내 관심물품 목록이동.
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().ChangeCategory(eTradeMainCategory.InterestProduct, new eTradeSubCategory[]{});
		}
		#endregion
	}
}
