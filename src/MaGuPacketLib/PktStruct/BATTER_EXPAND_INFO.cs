/*
 * Holds a batter card's veteran points, enchant and potential experience, and a battle-use value.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_EXPAND_INFO
    {
        public ushort m_veteranPoint;
        public bool m_veteranEnchant;
        public uint m_extend_veteranpoint;
        public uint m_enchant_experience;
        public uint m_poten_experience;
        /// <summary>
        /// m_isBattleUsed is a uint, so it can carry any value from 0 to 4294967295, not only 0 or
        /// 1.
        /// </summary>
        public uint m_isBattleUsed; 
    };
}
