/*
 * Lists the outcomes a TM round can have, from NONE = 0 to WIN_RIGHT = 4, with separate members
 * for a left win and a right win.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTMRoundStatus
    {
        TMRoundStatus_NONE,
        TMRoundStatus_TIMEOUT,
        TMRoundStatus_UNDETERMINED,
        TMRoundStatus_WIN_LEFT,
        TMRoundStatus_WIN_RIGHT,
    }
}
