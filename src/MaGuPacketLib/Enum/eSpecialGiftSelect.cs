/*
 * Lists the states of a special gift selection, counting up from None = 0.
 */
namespace MaGuPacketLib.Enum
{
    public enum eSpecialGiftSelect
    {
        SpecialGiftSelect_None,
        SpecialGiftSelect_Closed,
        SpecialGiftSelect_Open,
        SpecialGiftSelect_Abandoned,
        SpecialGiftSelect_Selected,
        SpecialGiftSelect_Prepare,
        SpecialGiftSelect_End,
        /// <summary>
        /// Value 7 is skipped: End is 6, New is forced to 8, and Reset follows as 9.
        /// </summary>
        SpecialGiftSelect_New = 8,
        SpecialGiftSelect_Reset,
    }
}
