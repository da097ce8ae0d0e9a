/*
 * Holds the common state of a batter card: current position, enchant level and count, validity,
 * potential type and points, recruit figures, and four ownership flags.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_COMMON_INFO
    {
        public eCardPosition m_curPosition;
        public byte m_enchantLv;
        public ePlayerCardValidThru m_validThru;
        public byte m_enchantCount;
        public eCardPotential m_potentialType;
        public byte m_potentialPoint;

        /// <summary>
        /// Both recruit fields are bytes, so each holds a value from 0 to 255.
        /// </summary>
        public byte m_recruitPercent;
        public byte m_recruitCount;

        public bool m_isByCash;
        public bool m_isOwned;
        public bool m_isExpired;
        public bool m_isDefault;
    };
}
