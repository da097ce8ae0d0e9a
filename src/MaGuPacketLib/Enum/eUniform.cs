/*
 * Lists the uniform kinds from NONE = 0 to Ladder = 4. MAX is also set to 4, so it equals Ladder.
 */
namespace MaGuPacketLib.Enum
{
    public enum eUniform
    {
        Uniform_NONE,
        Uniform_Basic,
        Uniform_Setdeck,
        Uniform_Wear,
        Uniform_Ladder,
        Uniform_MAX = 4,
    }
}
