/*
 * Card category codes with explicit values that are not in numeric order, such as 36, 56, 71 and
 * 81 mixed among 1 to 9.
 */
namespace MaGuClientEnums
{
    public enum eCardCategory
    {
        Category_NONE = 0,
        Category_Pitcher = 1,
        Category_Batter = 2,
        Category_Spell = 3,
        Category_Pitcher_Prospect = 36,
        Category_Item = 4,
        Category_PlayerCardPack = 5,
        Category_ChioceCardPack = 56,
        Category_CashItem = 6,
        Category_Staff_Manager = 71,
        Category_Staff_Coach = 72,
        Category_Staff_Cheer = 81,
        Category_Batter_Prospect = 9,
        /// <summary>
        /// Without an explicit value, this member follows Category_Batter_Prospect (9), so P_RARE
        /// is 10, Residente_Batter 11 and Residente_Pitcher 12.
        /// </summary>
        Category_P_RARE,
        Category_Residente_Batter,
        Category_Residente_Pitcher,
    }
}
