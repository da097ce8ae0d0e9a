/*
 * Pairs a card's identity with its pack common info, PACK_CI.
 */
using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
    public struct PACK_CARD
    {
        public CARD_INFO m_cardInfo;
        public PACK_CI m_commonInfo;
    }
}
