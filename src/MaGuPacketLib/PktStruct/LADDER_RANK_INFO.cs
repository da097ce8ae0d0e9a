/*
 * Holds the current and past ladder rank and point values side by side.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct LADDER_RANK_INFO
    {
        public uint m_nRank;
        public uint m_nPastRank;
        public uint m_nPoint;
        public uint m_nPastPoint;
    };
}
