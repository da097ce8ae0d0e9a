/*
 * Bundles a cheer card's identity with its common info block and its extend info block.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CHEER_CARD
    {
        public CARD_INFO m_cardInfo;
        public CHEER_COMMON_INFO m_commonInfo;
        public CHEER_EXTEND_INFO m_extendInfo;
    }
}
