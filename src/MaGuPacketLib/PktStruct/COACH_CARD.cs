/*
 * Bundles a coach card's identity with its common info block and its extend info block.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct COACH_CARD
    {
        public CARD_INFO m_cardInfo;
        public COACH_COMMON_INFO m_commonInfo;
        public COACH_EXTEND_INFO m_extendInfo;
    }
}
