/*
 * Holds a coach card's validity, enchant level and count, three leadership flags and four
 * ownership flags.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct COACH_COMMON_INFO
    {
        public ePlayerCardValidThru m_validThru;
        public byte m_enchantLv;
        public byte m_enchantCount;
        /// <summary>
        /// The three leadership flags are separate bools, so any combination of them can be set at
        /// once.
        /// </summary>
        public bool m_leadershipType1;
        public bool m_leadershipType2;
        public bool m_leadershipType3;

        public bool m_isByCash;
        public bool m_isOwned;
        public bool m_isExpired;
        public bool m_isDefault;
    }
}
