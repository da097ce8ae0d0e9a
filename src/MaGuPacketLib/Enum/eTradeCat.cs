/*
 * Lists the trade categories PLAYER = 1 to SEARCH = 5, with NONE = 0 before them and END = 6 after
 * them.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTradeCat
    {
        TradeCat_NONE,
        TradeCat_PLAYER,
        TradeCat_SPELL,
        TradeCat_ITEM,
        TradeCat_ETC,
        TradeCat_SEARCH,
        TradeCat_END
    }
}
