/*
 * Holds a pitcher card's veteran points, enchant and potential experience, battle stamina, and a
 * battle-use value.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct PITCHER_EXPAND_INFO
    {
        public ushort m_veteranPoint; // 베테랑 포인트
        public bool m_veteranEnchant;
        public uint m_extend_veteranpoint;
        public uint m_enchant_experience;
        public uint m_poten_experience; // 해방의 포인트
        /// <summary>
        /// Battle stamina is a uint and is kept separate from the ushort m_curStamina in
        /// PITCHER_COMMON_INFO.
        /// </summary>
        public uint m_battle_stamina; // 배틀런에서 쓸 스태미나
        public uint m_isBattleUsed;
    }
}
