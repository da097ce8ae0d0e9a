/*
 * Price bounds for registering one card for sale. The constructor gets an upper price from
 * TradeUtil.GetCardMaxPrice using the card index and MSRP, and a default lowest price from
 * TradeUtil.GetCardMinPrice. The offer price passed in is kept as the current registering lowest
 * price, which is what GetPrice returns.
 */
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public class TradeDataPrice : TradeDataBase
    {
        private uint _cardIndex;
        private uint _upperPrice;
        private uint _registingLowestPrice;
        private uint _defaultLowestPrice;
        private uint _msrp;
        private uint _seqID;
        private PlayerCard _playerCard;

        /// <summary>
        /// The argument order is (cardIndex, msrp, offerPrice, seqID); offerPrice becomes
        /// RegistingLowestPrice, not the MSRP.
        /// </summary>
        public TradeDataPrice(uint cardIndex, uint msrp, uint offerPrice, uint seqID)
        {
            _cardIndex = cardIndex;
            _registingLowestPrice = offerPrice;
            _msrp = msrp;
            _upperPrice = TradeUtil.GetCardMaxPrice((int)cardIndex, _msrp);
            _defaultLowestPrice = TradeUtil.GetCardMinPrice((int)cardIndex);
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _seqID = seqID;

            // Keeps UpperPrice at or above the card minimum. If the maximum derived from the MSRP
            // is below that minimum, the upper price is raised to it; for example, a max of 500
            // and a min of 800 give UpperPrice 800. DefaultLowestPrice itself is set only here.
            if (_upperPrice < _defaultLowestPrice)
            {
                _upperPrice = _defaultLowestPrice;
            }
        }

        public PlayerCard PlayerCard
        {
            get
            {
                return _playerCard;
            }
        }
        public uint CardIndex
        {
            get
            {
                return _cardIndex;
            }
        }
        public uint UpperPrice
        {
            get
            {
                return _upperPrice;
            }
        }
        public uint RegistingLowestPrice
        {
            get
            {
                return _registingLowestPrice;
            }
        }
        public uint DefaultLowestPrice
        {
            get
            {
                return _defaultLowestPrice;
            }
        }
        public uint Msrp
        {
            get
            {
                return _msrp;
            }
        }

        public override uint GetCardIndex()
        {
            return CardIndex;
        }
        public override PlayerCard GetPlayerCard()
        {
            return PlayerCard;
        }

        public override uint GetPrice()
        {
            return RegistingLowestPrice;
        }


        public override uint GetSeqID()
        {
            return _seqID;
        }
        public override uint GetRegTick()
        {
            return 0;
        }

        public override uint GetMSRP()
        {
            return _msrp;
        }
    }
}
