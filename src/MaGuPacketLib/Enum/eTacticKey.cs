/*
 * Lists the tactic keys: NONE = 0, then Squeeze, SacrificeBunt, RunAndHit and DoubleSteal as 1 to
 * 4.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTacticKey
    {
        TacticKey_NONE,
        TacticKey_Squeeze,
        TacticKey_SacrificeBunt,
        TacticKey_RunAndHit,
        TacticKey_DoubleSteal
    }
}
