/*
 * Pairs a CARD_INFO with three info values that are held as plain uints rather than structs.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CARD_DATA
    {
        public CARD_INFO m_cardInfo;
        public uint m_commonInfo;
        public uint m_extendInfo;
        public uint m_expandInfo;
    };
}
