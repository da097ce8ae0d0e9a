using MaGuClientEnums;
using MaGuPacketLib.Enum;

namespace Trade
{
    /// <summary>
    /// 트레이트 상품 판매 - 선수 슬롯 - Slot Controller
    /// </summary>
    public class TradeSlotSaleProduct : TradeSlotBase
    {

        //----------------------------------------------------------
        // Member Variable
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 판매 - 플레이어 종류
        /// </summary>
        public TradePlayerType tradePlayerType_;

        /// <summary>
        /// 트레이드 - 상품 판매 - 즐겨찾기 전체
        /// </summary>
        public TradeFavoriteInner favoriteInner_;



        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 판매 - 데이터
        /// </summary>
        private TradeDataSale _tradeData;

        

        //---------------------------------------------------------- 
        // Constructor
        //----------------------------------------------------------

        public TradeSlotSaleProduct()
        {

        }



        //---------------------------------------------------------- 
        // Properties
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 판매 - 데이터
        /// </summary>
        public TradeDataSale TradeData
        {
            get
            {
                if (_tradeData == null)
                {
                    _tradeData = new TradeDataSale();
                }

                return _tradeData;
            }
        }



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 상품 판매 슬롯 데이터를 설정한다.
        /// </summary>
        /// <param name="tradeData">트레이드 상품 판매 데이터</param>
        public void SetData(TradeDataSale tradeData)
        {
            if (tradeData == null)
            {
                tradeData = new TradeDataSale();
            }

            _tradeData = tradeData;

            // TradeData here is the just-assigned data, never null.
            SetCardIndex(TradeData.GetCardIndex());
            
            // 카드 즐겨찾기 능력치 설정
            if (favoriteInner_ != null)
            {
                // A delegate is passed rather than a value, so favoriteInner_ can read the
                // coach-training state of the top panel whenever it asks.
                favoriteInner_.SetDelCoachTrainingView(IsViewCoachTraining);
                favoriteInner_.SetTradePlayerType(tradePlayerType_);
                favoriteInner_.SetData_PlayerCard(TradeData.PlayerCard);
            }

            // 가격 설정
            SetPrice(ePayType.GAME_MONEY, TradeData.GetPrice(), false);
        }

        /// <summary>
        /// 포메이션 추가 카드인 경우 변경 된 능력치를 출력 처리
        /// </summary>
        /// <param name="addSetdeck">포메이션 추가 카드 여부</param>
        /// <param name="pYear">시즌 정보</param>
        /// <param name="pTeamIndex">팀 인덱스</param>
        /// <param name="pCardLeague">카드 리그</param>
        /// <param name="viewPlayer">포메이션 보기 여부</param>
        /// <param name="viewFullSetdeck">포메이션 추가 전체 보기 여부</param>
        public void SetSetdeckAbility(bool addSetdeck, int pYear, int pTeamIndex, eCardLeague pCardLeague, bool viewPlayer, bool viewFullSetdeck)
        {
            // Does nothing on slots without favoriteInner_.
            if (favoriteInner_ != null)
            {
                favoriteInner_.SetData_SetdeckAbility(addSetdeck, pYear, pTeamIndex, pCardLeague, viewPlayer, viewFullSetdeck);
            }
        }

        /// <summary>
        /// 코치 훈련 정보를 보여줄지 여부를 돌려준다.
        /// </summary>
        private bool IsViewCoachTraining()
        {
            // Coach training is reported only while the other-top panel is active; otherwise the
            // answer is false. tradeTopOther_ must be assigned on the top root.
            TradeTopOther tradeTopOther = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopOther_;
            if (tradeTopOther.IsActive() == true)
            {
                return tradeTopOther.IsCoachTraining;
            }

            return false;
        }

    }
}
