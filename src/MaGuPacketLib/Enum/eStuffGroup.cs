/*
 * Names eight stuff groups, from W = 1 to F = 8, between NONE = 0 and END = 9.
 */
namespace MaGuPacketLib.Enum
{
    public enum eStuffGroup
    {
        STUFF_GROUP_NONE,
        STUFF_GROUP_W,
        STUFF_GROUP_A,
        /// <summary>
        /// The letters are ordered differently from eStuffKey, so the same letter has a different
        /// value in each enum: S is 3 here but 1 there.
        /// </summary>
        STUFF_GROUP_S,
        STUFF_GROUP_D,
        STUFF_GROUP_C,
        STUFF_GROUP_Z,
        STUFF_GROUP_X,
        STUFF_GROUP_F,
        STUFF_GROUP_END,
    }
}
