/*
 * A slot for a card that is registered for sale. It shows the card, its registered price in game
 * money and the time left in a two-day registration window. SetData replaces null with empty data,
 * stores it, and works out the remaining time from the server's current UTC time and the
 * registration tick. TradeData lazily creates empty data, so it never returns null.
 */
using MaGuClientEnums;

namespace Trade
{
    /// <summary>
    /// 트레이드 상품 등록 중 - 선수 슬롯 - Slot Controller
    /// </summary>
    public class TradeSlotRegistingProduct : TradeSlotBase
    {

        //----------------------------------------------------------
        // Member Variable
        //----------------------------------------------------------

        /// <summary>
        /// 라벨 - 남은 시간
        /// </summary>
        public UILabel limitTime_;



        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 등록 중 - 데이터
        /// </summary>
        private TradeDataRegisting _tradeData;



        //---------------------------------------------------------- 
        // Constructor
        //----------------------------------------------------------

        public TradeSlotRegistingProduct()
        {
        }



        //---------------------------------------------------------- 
        // Properties
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 등록 중 - 데이터
        /// </summary>
        public TradeDataRegisting TradeData
        {
            get
            {
                if (_tradeData == null)
                {
                    _tradeData = new TradeDataRegisting();
                }

                return _tradeData;
            }
        }



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        /// <summary>
        /// 슬롯 데이터를 설정한다.
        /// </summary>
        /// <param name="pTradeData">트레이드 데이터</param>
        public void SetData(TradeDataRegisting pTradeData)
        {
            if (pTradeData == null)
            {
                pTradeData = new TradeDataRegisting();
            }

            _tradeData = pTradeData;

            SetCardIndex(pTradeData.CardIndex);
            SetPrice(ePayType.GAME_MONEY, pTradeData.RegistPrice, false);
            
            // 상품 등록 가능 기간 처리
            System.DateTime now = UnitySingleton<TimeManager>.Instance.GetServerNowUTCTime();
            // The stored Unix tick is turned into a .NET UTC DateTime so it can be subtracted from
            // the server time.
            System.DateTime regTime = UnitySingleton<TimeManager>.Instance.GetDotNetUTCTimeByUnixTick(pTradeData.GetRegTick());
            System.TimeSpan spanTime = now - regTime;
            // Remaining time is two days minus elapsed time. For example, a card registered 30 h
            // 30 min ago gives 17 h 30 min, and an expired entry gives a negative span.
            System.TimeSpan limitTimeSpan = new System.TimeSpan(2, 0, 0, 0) - spanTime;

            // Counts whole hours across days. For example, 17 h 30 min gives 17, and the label
            // then shows only hours, dropping the minutes.
            int hourNum = GetHour(limitTimeSpan);
            if (hourNum > 0)
            {
                limitTime_.text = string.Format("{0}" + UnitySingleton<StringManager>.Instance.Get("TIME_HOUR"), hourNum.ToString());
            }
            else if (limitTimeSpan.Minutes > 0)
            {
                // Reached when less than one hour remains. For example, 45 min shows zero hours
                // and 45 minutes.
                limitTime_.text = string.Format("0" + UnitySingleton<StringManager>.Instance.Get("TIME_HOUR") +" {0}" + UnitySingleton<StringManager>.Instance.Get("TIME_MIN"), limitTimeSpan.Minutes.ToString());
            }
            else
            {
                // Covers less than one minute and expired entries: a negative span has hours and
                // minutes that are zero or below, so it lands here.
                limitTime_.text = string.Format("<1" + UnitySingleton<StringManager>.Instance.Get("TIME_MIN"));
            }            
        }

        /// <summary>
        /// 타임스펜을 시간으로 환산하여 돌려준다.
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        private int GetHour(System.TimeSpan deltaTime)
        {
            // Days times 24 plus the hour part. For example, 1 day 5 h gives 29. Minutes and
            // seconds are dropped, and a negative span gives a negative count.
            return ((deltaTime.Days * 24) + deltaTime.Hours);
        }

    }
}
