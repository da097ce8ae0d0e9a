/*
 * Ranks the team classes from NEIGHBOR_C = 0 to ALLSTAR_A = 14, with END = 15 one past the last.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTeamClass
    {
        /// <summary>
        /// There are five tiers of three grades each, ordered C, B, A, so a value is tier times 3
        /// plus grade; MAJOR_A is 3 * 3 + 2 = 11.
        /// </summary>
        TeamClass_NEIGHBOR_C,
        TeamClass_NEIGHBOR_B,
        TeamClass_NEIGHBOR_A,
        TeamClass_AMATEUR_C,
        TeamClass_AMATEUR_B,
        TeamClass_AMATEUR_A,
        TeamClass_MINOR_C,
        TeamClass_MINOR_B,
        TeamClass_MINOR_A,
        TeamClass_MAJOR_C,
        TeamClass_MAJOR_B,
        TeamClass_MAJOR_A,
        TeamClass_ALLSTAR_C,
        TeamClass_ALLSTAR_B,
        TeamClass_ALLSTAR_A,
        TeamClass_END,
    }
}
