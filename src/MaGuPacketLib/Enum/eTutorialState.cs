/*
 * Lists the tutorial states: NONE = 0, HALF = 1, FULL = 2 and PRIZE = 3.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTutorialState
    {
        TUTORIAL_STATE_NONE,
        TUTORIAL_STATE_HALF,
        TUTORIAL_STATE_FULL,
        TUTORIAL_STATE_PRIZE,
    }
}
