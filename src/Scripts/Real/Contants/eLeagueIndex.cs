/*
 * League indexes 1 to 6 follow NONE; LEAGUEIDX_COUNT equals 7, one past the last league.
 */
namespace MaGuClientEnums
{
    public enum eLeagueIndex
    {
        LEAGUEIDX_NONE = 0,
        LEAGUEIDX_KBO,
        LEAGUEIDX_MLB,
        LEAGUEIDX_TW,
        LEAGUEIDX_NPB_CENTRAL,
        LEAGUEIDX_NPB_PACIFIC,
        LEAGUEIDX_WORLD,
        LEAGUEIDX_COUNT,    // count
    }
}
