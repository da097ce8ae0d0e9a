/*
 * Pairs a card's identity with its cash card common info, CASH_CI.
 */
using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
    public struct CASH_CARD
    {
        public CARD_INFO m_cardInfo;
        public CASH_CI m_commonInfo;
    }
}
