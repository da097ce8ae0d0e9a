/*
 * Pairs a card's identity with its item common info.
 */
using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
    public struct ITEM_CARD
    {
        public CARD_INFO m_cardInfo;
        public ITEM_COMMON_INFO m_commonInfo;
    }
}
