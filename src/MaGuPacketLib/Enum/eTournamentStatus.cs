/*
 * Lists the tournament statuses with explicit values from 0 to 9, so reordering the members does
 * not change their numbers.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTournamentStatus
    {
        TMStatus_NONE = 0,
        TMStatus_PREPARE = 1,
        TMStatus_OPEN = 2,
        TMStatus_ONGOING = 3,
        TMStatus_CLOSED = 4,
        TMStatus_DELETE = 5,
        TMStatus_MYPAGE = 6,
        TMStatus_SEARCH = 7,
        TMStatus_REOPEN = 8,
        /// <summary>
        /// END = 9 is one past REOPEN, the last real status.
        /// </summary>
        TMStatus_END = 9,
    }
}
