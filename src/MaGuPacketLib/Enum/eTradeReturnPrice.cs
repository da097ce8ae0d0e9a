/*
 * Gives each trade return price as the member value itself, from NORMAL = 1000 up to LEGEND =
 * 500000. NONE is 0.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTradeReturnPrice
    {
        TRADE_RETURN_PRICE_NONE,
        TRADE_RETURN_PRICE_NORMAL = 1000,
        TRADE_RETURN_PRICE_SPECIAL = 5000,
        TRADE_RETURN_PRICE_RARE = 150000,
        TRADE_RETURN_PRICE_LEGEND = 500000,
    }
}
