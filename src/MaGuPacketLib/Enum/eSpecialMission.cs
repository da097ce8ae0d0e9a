/*
 * Gives each special mission a fixed id. NONE is 0, and the four missions take the consecutive ids
 * 400000 to 400003.
 */
namespace MaGuPacketLib.Enum
{
    public enum eSpecialMission
    {
        SpecialMission_NONE = 0,
        SpecialMission_REG_DECK = 400000,
        SpecialMission_OWN_CARD = 400001,
        SpecialMission_REG_MINOR = 400002,
        SpecialMission_WATCH_GAME = 400003,
    }
}
