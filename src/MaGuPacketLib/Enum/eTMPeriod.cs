/*
 * Gives each TM period as its own value, in steps of 7 up to 28. MAX = 29 is one past the largest
 * period.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTMPeriod
    {
        TM_PERIOD_NONE = 0,
        TM_PERIOD_7 = 7,
        TM_PERIOD_14 = 14,
        TM_PERIOD_21 = 21,
        TM_PERIOD_28 = 28,
        TM_PERIOD_MAX = 29,
    }
}
