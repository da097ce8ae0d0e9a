/*
 * A registered listing, built from a CARDAQ_INFO packet plus a last price and an average price
 * supplied separately. It keeps the packet's sequence ID, card index, offer price and registration
 * tick, and derives EndTime from that tick through TimeManager.GetDotNetUTCTimeByUnixTick. Through
 * the base interface, GetPrice is the offer price and GetMSRP is always 0.
 */
using System;
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public class TradeDataRegisting : TradeDataBase
    {   
        private uint _seqID;
        private uint _cardIndex;
        private uint _registPrice;
        private uint _lastPrice;
        private uint _averagePrice;
        private uint _regTick;
        private DateTime _endTime;
        private PlayerCard _playerCard;

        public TradeDataRegisting()
        {
            _seqID = 0;
            _cardIndex = 0;
            _registPrice = 0;
            _lastPrice = 0;
            _averagePrice = 0;
            _regTick = 0;
            // DateTime(0) is DateTime.MinValue. Clear sets DateTime.Today instead, so a cleared
            // entry and a default-constructed one differ in EndTime.
            _endTime = new DateTime(0);
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
        }
        public TradeDataRegisting(CARDAQ_INFO info, uint lastPrice, uint averagePrice)
        {
            _seqID = info.nSeqID;
            _cardIndex = info.nCardIndex;
            _registPrice = info.nOfferPrice;
            _lastPrice = lastPrice;
            _averagePrice = averagePrice;
            _regTick = info.nRegTick;
            // EndTime comes from nRegTick, the same tick that GetRegTick returns, converted by
            // TimeManager; no separate end value is read from the packet.
            _endTime = UnitySingleton<TimeManager>.Instance.GetDotNetUTCTimeByUnixTick(info.nRegTick);
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
        }
        public uint SeqID
        {
            get
            {
                return _seqID;
            }
        }
        public uint CardIndex
        {
            get
            {
                return _cardIndex;
            }
        }
        public uint RegistPrice
        {
            get
            {
                return _registPrice;
            }
        }
        public uint LastPrice
        {
            get
            {
                return _lastPrice;
            }
        }
        public uint AveragePrice
        {
            get
            {
                return _averagePrice;
            }
        }
        public DateTime EndTime
        {
            get
            {
                return _endTime;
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
        /// Zeroes all the numbers and sets EndTime to today's date, but keeps the display card.
        /// </summary>
        public void Clear()
        {
            _seqID = 0;
            _cardIndex = 0;
            _registPrice = 0;
            _lastPrice = 0;
            _averagePrice = 0;
            _regTick = 0;
            _endTime = DateTime.Today;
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
            return RegistPrice;
        }

        public override uint GetSeqID()
        {
            return SeqID;
        }
        public override uint GetRegTick()
        {
            return _regTick;
        }

        public override uint GetMSRP()
        {
            return 0;
        }
    }
}
