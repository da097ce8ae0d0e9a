/*
 * Swing kinds: none, up, level and down; SWING_NONE is the zero default.
 */
namespace BallFuncs
{
    public enum SWING_TYPE
    {
        SWING_NONE,
        SWING_UP,
        SWING_LEVEL,
        SWING_DOWN
    }
}
