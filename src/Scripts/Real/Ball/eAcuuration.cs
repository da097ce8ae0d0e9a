/*
 * Timing grades listed from too fast through right to too slow; values run 0 to 6 in declared
 * order.
 */
namespace BallFuncs
{
    public enum eAccuration {
        ACCURATION_TOO_FAST,
        ACCURATION_FAST,
        ACCURATION_RIGHT,
        ACCURATION_WRONG,
        ACCURATION_CUTSWING,
        ACCURATION_SLOW,
        ACCURATION_TOO_SLOW
    }
}
