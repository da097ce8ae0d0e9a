/*
 * Holds a pitcher card's current stamina, enchant level and count, validity, potential type and
 * points, and four ownership flags.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct PITCHER_COMMON_INFO
    {
        /// <summary>
        /// Current stamina is a ushort, so it ranges from 0 to 65535.
        /// </summary>
        public ushort m_curStamina;
        public byte m_enchantLv;
        public ePlayerCardValidThru m_validThru;
        public byte m_enchantCount;
        public eCardPotential m_potential_type;
        public byte m_potential_point;

        public bool m_isByCash;
        public bool m_isOwned;
        public bool m_isExpired;
        public bool m_isDefault;
    };
}
