/*
 * Watchlist entry for one card. It holds the previous selling price, the week average price, the
 * registered offer price, the sequence ID and the registrant name, with the display card built
 * once from the card index by TradeUtil. Through the base interface, GetPrice returns the
 * registered price, while the tick and MSRP are always 0 for this kind of entry.
 */
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public class TradeDataInterest : TradeDataBase
    {
        private uint _seqID;
        private uint _cardIndex;
        private uint _beforeSellingPrice;
        private uint _weekAveragePrice;
        private uint _registPrice;
        private string _registerName;
        private PlayerCard _playerCard;

        /// <summary>
        /// Leaves seqID at 0 and the register name null, so GetRegisterName returns null for an
        /// entry made this way.
        /// </summary>
        public TradeDataInterest()
        {
            _cardIndex = 0;
            _beforeSellingPrice = 0;
            _weekAveragePrice = 0;
            _registPrice = 0;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
        }
        public TradeDataInterest(uint cardIndex, uint beforePrice, uint weekPrice, uint registPrice, uint seqID, string registerName)
        {
            _cardIndex = cardIndex;
            _beforeSellingPrice = beforePrice;
            _weekAveragePrice = weekPrice;
            _registPrice = registPrice;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
            _seqID = seqID;
            _registerName = registerName;
        }

        public uint CardIndex
        {
            get
            {
                return _cardIndex;
            }
        }
        public uint BeforeSellingPrice
        {
            get
            {
                return _beforeSellingPrice;
            }
        }
        public uint WeekAveragePrice
        {
            get
            {
                return _weekAveragePrice;
            }
        }
        public PlayerCard PlayerCard
        {
            get
            {
                return _playerCard;
            }
        }

        /// <summary>
        /// Zeroes only the four numeric fields. The sequence ID, register name and display card
        /// keep their values, so GetPlayerCard still returns the card built for the old index.
        /// </summary>
        public void Clear()
        {
            _cardIndex = 0;
            _beforeSellingPrice = 0;
            _weekAveragePrice = 0;
            _registPrice = 0;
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
            return _registPrice;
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
            return 0;
        }

        public string GetRegisterName()
        {
            return _registerName;
        }
    }
}
