/*
 * Sorts pitches into four categories, from FAST = 1 to KNUCKLE = 4, with NONE = 0 as the default.
 */
namespace MaGuPacketLib.Enum
{
    public enum eStuffCategory
    {
        STUFF_CAT_NONE,
        STUFF_CAT_FAST,
        STUFF_CAT_SLOW,
        STUFF_CAT_BREAKING,
        STUFF_CAT_KNUCKLE
    }
}
