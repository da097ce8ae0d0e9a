/*
 * Numbers the staff roles. The coaching roles run from 20 to 25, and Cheergirl is 30.
 */
namespace MaGuPacketLib.Enum
{
    public enum eStaffPosition
    {
        Staff_Manager = 20,
        Staff_HeadCoach = 21,
        Staff_PitchingCoach = 22,
        Staff_BattingCoach = 23,
        Staff_1BaseCoach = 24,
        Staff_3BaseCoach = 25,
        Staff_Cheergirl = 30,
        /// <summary>
        /// Staff_Max reuses the value 30, so it compares equal to Staff_Cheergirl.
        /// </summary>
        Staff_Max = 30,
    }
}
