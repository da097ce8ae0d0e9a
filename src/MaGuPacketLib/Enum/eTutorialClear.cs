/*
 * Gives each tutorial its own bit, so cleared tutorials can be combined with bitwise OR.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTutorialClear
    {
        TUTORIAL_CLEAR_NONE = 0,
        TUTORIAL_CLEAR_PITCHING = 1,
        TUTORIAL_CLEAR_BATTING = 2,
        TUTORIAL_CLEAR_DEFENSE = 4,
        TUTORIAL_CLEAR_3INNING = 8,
        TUTORIAL_CLEAR_RUNNING = 16,
        /// <summary>
        /// Setting all six bits gives 63, and PITCHING | BATTING gives 3.
        /// </summary>
        TUTORIAL_CLEAR_THROWING = 32,
    }
}
