/// <summary>
/// Stat range steps at 60, 70, 80 and 90; ALL is 0 and MAX is 999.
/// </summary>
public enum eTradeStatRange
{
    STAT_ALL            =   0,
    STAT_LOW            =   60,
    STAT_MIDDLE         =   70,
    STAT_HIGH           =   80,
    STAT_VERYHIGH       =   90,
    STAT_MAX            =   999,
}
