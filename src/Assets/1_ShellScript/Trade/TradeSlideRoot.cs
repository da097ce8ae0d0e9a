using System.Collections.Generic;
//using Trade.Product;

namespace Trade
{
    /// <summary>
    /// Holds the three slide popups and opens or closes them as a group.
    /// </summary>
    public class TradeSlideRoot : TradeRootBase
    {
        public TradeSlideSaleProductDetail tradeSlideSaleProductDetail_;  // 다른 유저 판매 정보 팝업
        public TradeSlideRegistSelectProductDetail tradeSlideRegistSelectProductDetail_;  // 판매 등록 카드 정보 팝업
        public TradeSlideRegistingProductDetail tradeSlideRegistingProductDetail_;  // 현재 판매 등록 정보 팝업

        #region Slide 팝업창 기능
        /// <summary>
        /// Slide 팝업 리스트
        /// </summary>
        List<TradeSlideBase> _tradeSlides = new List<TradeSlideBase>(5);

        /// <summary>
        /// Slide 팝업 창 중 켜져있는 팝업창이 존재하는지 여부
        /// </summary>
        public bool IsOnPopup
        {
            get
            {
                for(int i = 0; i < _tradeSlides.Count; i++)
                {
                    if(_tradeSlides[i].IsActive)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        bool _isInit;
        /// <summary>
        /// Init and AllOffPopup call each other. The flag stops the recursion and keeps the list
        /// from being filled twice.
        /// </summary>
        public override void Init()
        {
            if(_isInit)
            {
                return;
            }

            // Must be set before AllOffPopup below, or Init would re-enter without end.
            _isInit = true;

            _tradeSlides.Add(tradeSlideSaleProductDetail_);
            _tradeSlides.Add(tradeSlideRegistSelectProductDetail_);
            _tradeSlides.Add(tradeSlideRegistingProductDetail_);

            // Popups start hidden with no tween.
            AllOffPopup(false);
        }

        /// <summary>
        /// SlidePopup을 닫는다.
        /// </summary>
        /// <param name="viewTween"></param>
        public void AllOffPopup(bool viewTween = true)
        {
            // Lets AllOffPopup be called before Init has run elsewhere.
            Init();

            for(int i = 0; i < _tradeSlides.Count; i++)
            {
                // Only active popups are closed, so inactive ones do not unregister or clear the
                // selection again.
                if(_tradeSlides[i].IsActive)
                {
                    _tradeSlides[i].OffPopup(viewTween);
                }
            }
        }

        /// <summary>
        /// 다른 유저 판매 정보 팝업을 연다.
        /// </summary>
        /// <param name="data"></param>
        public void OnPopup_SaleProductDetail(TradeDataSale data)
        {
            // Null data or card index 0 means nothing to show: every popup is closed instead.
            if(data == null || data.GetCardIndex() == 0)
            {
                AllOffPopup();
                return;
            }

            // Data is set before opening because OnPopup reads TradeData to show the card. Other
            // open popups are not closed here.
            tradeSlideSaleProductDetail_.SetData(data);
            tradeSlideSaleProductDetail_.OnPopup();
        }

        /// <summary>
        /// 판매 등록 카드 정보 팝업을 연다.
        /// </summary>
        /// <param name="data"></param>
        public void OnPopup_RegistProductDetail(TradeDataRegistSelect data)
        {
            // For this popup a SlotIndex of 0 counts as empty.
            if (data == null || data.SlotIndex == 0)
            {
                AllOffPopup();
                return;
            }

            tradeSlideRegistSelectProductDetail_.SetData(data);
            tradeSlideRegistSelectProductDetail_.OnPopup();
        }

        /// <summary>
        /// 현재 판매 등록 정보 팝업을 연다.
        /// </summary>
        /// <param name="pCardData"></param>
        public void OnPopup_RegistingProductDetail(TradeDataRegisting pCardData)
        {
            if (pCardData == null || pCardData.CardIndex == 0)
            {
                AllOffPopup();
                return;
            }

            tradeSlideRegistingProductDetail_.SetData(pCardData);
            tradeSlideRegistingProductDetail_.OnPopup(true);
        }
    }
}
