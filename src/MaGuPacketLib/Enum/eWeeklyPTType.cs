/*
 * Lists the weekly PT types: NONE = 0, StrongPoint = 1 and WeakPoint = 2.
 */
namespace MaGuPacketLib.Enum
{
    public enum eWeeklyPTType
    {
        WeeklyPT_NONE,
        WeeklyPT_StrongPoint,
        WeeklyPT_WeakPoint
    }
}
