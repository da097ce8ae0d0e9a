/*
 * Lists the title types: NONE = 0, BASIC = 1 and EVENT = 2.
 */
namespace MaGuPacketLib.Enum
{
    public enum eTitleType
    {
        TitleType_NONE,
        TitleType_BASIC,
        TitleType_EVENT,
    }
}
