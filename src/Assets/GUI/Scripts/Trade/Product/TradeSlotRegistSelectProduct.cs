/*
 * A slot that holds the registration-selection data for one card and shows that card. SetData
 * swaps a null argument for an empty TradeDataRegistSelect, stores it and passes its card index to
 * the base SetCardIndex. The TradeData getter also creates an empty instance when nothing has been
 * set, so callers never get null.
 */
namespace Trade
{
    /// <summary>
    /// 트레이드 상품 등록 - 선택 - 선수 슬롯 - Slot Controller
    /// </summary>
    public class TradeSlotRegistSelectProduct : TradeSlotBase
    {
        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        private TradeDataRegistSelect _tradeData;



        //---------------------------------------------------------- 
        // Constructor
        //----------------------------------------------------------

        public TradeSlotRegistSelectProduct()
        {
        }



        //---------------------------------------------------------- 
        // Properties
        //----------------------------------------------------------

        public TradeDataRegistSelect TradeData
        {
            get
            {
                if (_tradeData == null)
                {
                    _tradeData = new TradeDataRegistSelect();
                }

                return _tradeData;
            }
        }



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 등록 선택 카드 슬롯 데이터를 설정한다.
        /// </summary>
        /// <param name="pTradeData">트레이드 데이터</param>
        public void SetData(TradeDataRegistSelect pTradeData)
        {
            if (pTradeData == null)
            {
                pTradeData = new TradeDataRegistSelect();
            }

            _tradeData = pTradeData;

            // This reads through TradeData, which here returns the instance just stored.
            SetCardIndex(TradeData.CardIndex);
        }
    }
}
