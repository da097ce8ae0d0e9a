/*
 * Numbers fifteen team record fields from 0 to 14 so they can serve as indexes. For example,
 * RecIdx_TEAM_ERA is 9 and RecIdx_TEAM_HRR_SCR is 14.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTeamRecordIndex
    {
        RecIdx_TEAM_GAME,
        RecIdx_TEAM_W,
        RecIdx_TEAM_L,
        RecIdx_TEAM_POINT,
        RecIdx_TEAM_WPCT,
        RecIdx_TEAM_AVG,
        RecIdx_TEAM_H,
        RecIdx_TEAM_HR,
        RecIdx_TEAM_IP,
        RecIdx_TEAM_ERA,
        RecIdx_TEAM_STR,
        RecIdx_TEAM_MSTR,
        RecIdx_TEAM_HRR_CNT,
        RecIdx_TEAM_HRR_DIST,
        RecIdx_TEAM_HRR_SCR,
    }
}
