/*
 * Lists the sub game modes FULLCNT = 1 through HOMERUNRACE = 6. NONE = 0 comes before them, and
 * MAX = 7 is one past the last mode.
 */
namespace MaGuPacketLib.Enum
{
    public enum eSubGameMode
    {
        SUBMODE_NONE,
        SUBMODE_FULLCNT,
        SUBMODE_FIREPOW,
        SUBMODE_FORCE,
        SUBMODE_SPELL,
        SUBMODE_CASUAL,
        SUBMODE_HOMERUNRACE,
        SUBMODE_MAX,
    }
}
