/*
 * Rates a tactic on a scale of 1 to 5, declared from VeryHigh = 5 down to VeryLow = 1. No member
 * is 0, so an unset eTactics has no name.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTactics
    {
        Tactic_VeryHigh = 5,
        Tactic_High = 4,
        Tactic_Normal = 3,
        Tactic_Low = 2,
        Tactic_VeryLow = 1
    }
}
