/*
 * Maps the stuff keys to the values S = 1 through F = 8, with MAX = 9 one past the last key.
 */
namespace MaGuPacketLib.Enum
{
    public enum eStuffKey
    {
        StuffKey_NONE,
        StuffKey_S,
        StuffKey_W,
        StuffKey_A,
        StuffKey_D,
        StuffKey_C,
        StuffKey_Z,
        StuffKey_X,
        StuffKey_F,
        StuffKey_MAX,
        /// <summary>
        /// Invalid is an alias of NONE, so both are 0, and a default eStuffKey reads as either
        /// name.
        /// </summary>
        StuffKey_Invalid = StuffKey_NONE
    }
}
