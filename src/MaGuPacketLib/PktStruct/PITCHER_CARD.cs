/*
 * Bundles a pitcher card's identity with four pitcher info blocks. All of them are structs, so
 * assignment copies every block.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct PITCHER_CARD
    {
        public CARD_INFO m_cardInfo;
        public PITCHER_COMMON_INFO m_commonInfo;
        public PITCHER_EXTEND_INFO m_extendInfo;
        public PITCHER_EXPAND_INFO m_expandInfo;
        public PITCHER_EXTRA_INFO m_extraInfo;
    }
}
