/*
 * Holds a cheer card's validity and four independent flags: bought with cash, owned, expired and
 * default.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct CHEER_COMMON_INFO
    {
        public ePlayerCardValidThru m_validThru;

        public bool m_isByCash;
        public bool m_isOwned;
        public bool m_isExpired;
        public bool m_isDefault;
    };
}
