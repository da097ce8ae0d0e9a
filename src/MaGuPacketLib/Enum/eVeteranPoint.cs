/*
 * Gives veteran point amounts as the member values, ranging from 10 up to 41000.
 */
namespace MaGuPacketLib.Enum
{
    public enum eVeteranPoint
    {
        Grade_RARE_POINT = 30,
        Grade_LEGEND_POINT = 150,
        Grade_ELITE_POINT = 11000,
        Grade_BLACK_POINT = 41000,
        Grade_CHEER_POINT = 15,
        SAME_POS_POINT = 10,
        SAME_TEAM_POINT = 20,
        /// <summary>
        /// Some values are equal by literal: Grade_RARE_POINT, SAME_SIDX_POINT and
        /// ENCHANT_5LV_POINT are all 30.
        /// </summary>
        SAME_SIDX_POINT = 30,
        /// <summary>
        /// SAME_INDEX_POINT and ENCHANT_6LV_POINT are defined as Grade_LEGEND_POINT, so both are
        /// 150 and change along with it.
        /// </summary>
        SAME_INDEX_POINT = Grade_LEGEND_POINT,
        ENCHANT_2LV_POINT = 20,
        ENCHANT_5LV_POINT = 30,
        ENCHANT_6LV_POINT = Grade_LEGEND_POINT,
        ENCHANT_7LV_POINT = 200,
        VETERAN_CARD_POINT = 600,
    }
}
