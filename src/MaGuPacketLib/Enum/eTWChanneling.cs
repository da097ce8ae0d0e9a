/*
 * Lists the TW channeling values: NONE = 0, JB = 1, and END = 2, one past the last.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTWChanneling
    {
        TWChanneling_NONE,
        TWChanneling_JB,
        TWChanneling_END
    }
}
