/*
 * Holds an item card's validity and four independent flags: bought with cash, owned, expired and
 * default.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct ITEM_COMMON_INFO
    {
        public eItemCardValidThru m_validThru;

        public bool m_isByCash;
        public bool m_isOwned;
        public bool m_isExpired;
        public bool m_isDefault;
    }
}
