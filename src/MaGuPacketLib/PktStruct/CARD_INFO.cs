/*
 * Identifies one card by its index, its slot index and a 64-bit unsigned UID.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CARD_INFO
    {
        public uint m_index;
        public ushort m_slotIdx;
        public ulong m_UID;
    };
}
