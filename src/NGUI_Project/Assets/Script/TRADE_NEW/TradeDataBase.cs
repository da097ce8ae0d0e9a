/*
 * Common read interface that every kind of trade list entry implements: card index, display card,
 * price, sequence ID, registration tick and MSRP.
 */
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public abstract class TradeDataBase
    {
        public abstract uint GetCardIndex();
        public abstract PlayerCard GetPlayerCard();

        public abstract uint GetPrice();

        public abstract uint GetSeqID();
        public abstract uint GetRegTick();
        public abstract uint GetMSRP();
    }
}
