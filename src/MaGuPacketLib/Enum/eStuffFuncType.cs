/*
 * Lists the stuff function types from NONE = 0 to Exp = 6. The numbers in the member names are not
 * their values; for example, StuffFuncType_8 is 4.
 */
namespace MaGuPacketLib.Enum
{
    public enum eStuffFuncType
    {
        StuffFuncType_NONE,
        StuffFuncType_2,
        StuffFuncType_6,
        StuffFuncType_6_INV,
        StuffFuncType_8,
        StuffFuncType_10,
        StuffFuncType_Exp,
    }
}
