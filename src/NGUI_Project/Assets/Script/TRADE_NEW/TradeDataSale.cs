/*
 * Holds one card's sale listing together with a small request state. An entry starts in
 * NEED_REQUEST, or in a state the caller gives. SetSendData moves it to SEND_REQUEST, and SetPrice
 * or the packet and price constructors put it in RECEIVED with the offer data filled in. Each
 * constructor builds the display card once from the card index with TradeUtil.GetFakeCardForTrade,
 * and it is not rebuilt when other fields change.
 */
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public class TradeDataSale : TradeDataBase
    {
        /// <summary>
        /// The Is* methods read this request state. The State setter lets callers assign any value
        /// directly, which bypasses the guard in SetSendData.
        /// </summary>
        private eSaleDataState _state;        
        private uint _cardIndex;
        private uint _price;
        private uint _seqID;
        private uint _regTick;
        private string _registerName;
        private uint _msrp;
        private PlayerCard _playerCard;

        public TradeDataSale()
        {
            _cardIndex = 0;
            // A default entry uses card index 0, so its display card is whatever TradeUtil returns
            // for index 0.
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _state = eSaleDataState.STATE_NEED_REQUEST;
            _price = 0;
            _registerName = string.Empty;
            _regTick = 0;
            _msrp = 0;
        }
        public TradeDataSale(uint pCardIndex)
        {
            _cardIndex = pCardIndex;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _state = eSaleDataState.STATE_NEED_REQUEST;
            _price = 0;
            _registerName = string.Empty;
            _regTick = 0;
            _msrp = 0;
        }
        public TradeDataSale(uint pCardIndex, eSaleDataState state)
        {
            _cardIndex = pCardIndex;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _state = state;
            _price = 0;
            _registerName = string.Empty;
            _regTick = 0;
            _msrp = 0;
        }
        /// <summary>
        /// Built from a received packet, so the entry starts as RECEIVED. The register name is not
        /// in the packet and stays empty until SetPrice supplies one.
        /// </summary>
        public TradeDataSale(CARDAQ_INFO info)
        {
            _cardIndex = info.nCardIndex;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _state = eSaleDataState.STATE_RECEIVED;
            _price = info.nOfferPrice;
            _seqID = info.nSeqID;
            _regTick = info.nRegTick;
            _registerName = string.Empty;  
            _msrp = info.nMSRP;
        }
        /// <summary>
        /// Marks the entry RECEIVED without setting a registration tick, so GetRegTick returns the
        /// field default of 0.
        /// </summary>
        public TradeDataSale(uint pCardIndex, uint price, uint seqID)
        {
            _cardIndex = pCardIndex;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _state = eSaleDataState.STATE_RECEIVED;
            _price = price;
            _seqID = seqID;
            _registerName = string.Empty;
            _msrp = 0;
        }

        public PlayerCard PlayerCard
        {
            get
            {
                return _playerCard;
            }
        }
        public eSaleDataState State
        {
            set
            {
                _state = value;
            }
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// Only moves NEED_REQUEST to SEND_REQUEST. An entry that is already sending, received or
        /// in RECOMMENDLAST is left unchanged, so a repeated call has no effect.
        /// </summary>
        public void SetSendData()
        {
            if(IsNeedRequest() == false)
                return;
            _state = eSaleDataState.STATE_SEND_REQUEST;
        }

        /// <summary>
        /// Resets the data but not State, and sets the display card to null. After this, PlayerCard
        /// and GetPlayerCard return null until a new entry is made.
        /// </summary>
        public void Clear()
        {
            _cardIndex = 0;
            _price = 0;
            _playerCard = null;
            _seqID = 0;
            _registerName = string.Empty;
            _regTick = 0;
            _msrp = 0;
        }
        public bool IsNeedRequest()
        {
            return _state == eSaleDataState.STATE_NEED_REQUEST;
        }
        public bool IsReceived()
        {
            return _state == eSaleDataState.STATE_RECEIVED;
        }
        public bool IsSending()
        {
            return _state == eSaleDataState.STATE_SEND_REQUEST;
        }
        public bool IsRecommendLast()
        {
            return _state == eSaleDataState.STATE_RECOMMENDLAST;
        }

        public void SetMSRP(uint msrp)
        {
            _msrp = msrp;
        }

        public override uint GetCardIndex()
        {
            return _cardIndex;
        }
        public override PlayerCard GetPlayerCard()
        {
            return PlayerCard;
        }

        public override uint GetPrice()
        {
            return _price;
        }

        public override uint GetSeqID()
        {
            return _seqID;
        }
        public override uint GetRegTick()
        {
            return _regTick;
        }

        public override uint GetMSRP()
        {
            return _msrp;
        }

        public string GetRegisterName()
        {
            return _registerName;
        }

        /// <summary>
        /// Fills the offer fields from a reply and forces RECEIVED whatever the previous state was.
        /// Card index, display card and MSRP are left unchanged.
        /// </summary>
        public void SetPrice(uint price, uint seqID, uint regTick, string registerName)
        {
            _price = price;
            _seqID = seqID;
            _state = eSaleDataState.STATE_RECEIVED;
            _registerName = registerName;
            _regTick = regTick;
        }
    }
}
