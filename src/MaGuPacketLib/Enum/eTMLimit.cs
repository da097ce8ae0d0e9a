/*
 * Gives each allowed TM limit as its own value, the powers of two from 4 to 64. No member is zero,
 * so default(eTMLimit) has no name.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTMLimit
    {
        TM_LIMIT_4 = 4,
        TM_LIMIT_8 = 8,
        TM_LIMIT_16 = 16,
        TM_LIMIT_32 = 32,
        TM_LIMIT_64 = 64,
    }
}
