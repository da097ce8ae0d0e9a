/*
 * Holds page-count constants. The enum has no access modifier, so it is internal to this assembly.
 */
namespace MaGuPacketLib.Enum
{
    enum eUsablePage
    {
        /// <summary>
        /// Several members share the value 3, so those members compare equal to each other.
        /// </summary>
        CUR_MAX_PITCHER_DECK_PAGE = 2,
        MAX_BATTER_DECK_PAGE = 5,
        CUR_MAX_BATTER_DECK_PAGE = 3,
        MAX_RESERVOIR_PAGE = 3,
        CUR_MAX_RESERVOIR_PAGE = 3,
        FREE_RESERVOIR_PAGE = 3,
    }
}
