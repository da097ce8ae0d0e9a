/*
 * Lists the TM types. ALL = 0 comes first, and MAX = 4 is one past TOURNAMENT_PLAYOFF.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTMType
    {
        TMTYPE_ALL,
        TMTYPE_LEAGUE,
        TMTYPE_TOURNAMENT,
        TMTYPE_TOURNAMENT_PLAYOFF,
        TMTYPE_MAX,
    }
}
