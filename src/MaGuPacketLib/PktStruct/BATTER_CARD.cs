/*
 * Bundles a batter card's identity (CARD_INFO) with its four batter info blocks. All of them are
 * structs, so assigning a BATTER_CARD copies every block.
 */
using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_CARD
    {
        public CARD_INFO m_cardInfo;
        public BATTER_COMMON_INFO m_commonInfo;
        public BATTER_EXTEND_INFO m_extendInfo;
        public BATTER_EXPAND_INFO m_expandInfo;
        public BATTER_EXTRA_INFO m_extraInfo;
    };
}
