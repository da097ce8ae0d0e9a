namespace MaGuClientEnums
{
    /// <summary>
    /// card_table.league와 같다.
    /// LeagueIndex하고는 조금 다르므로 별도로 관리한다.
    /// </summary>
    public enum eCardLeague2
    {
        CARD_LEAGUE2_NONE       = 0,            // 혹시 발생할지도 모르는 상황
        CARD_LEAGUE2_TW         = 1,
        CARD_LEAGUE2_AL         = 3,
        CARD_LEAGUE2_NL         = 4,
        CARD_LEAGUE2_EAST       = 5,
        CARD_LEAGUE2_CENTRAL    = 6,
        CARD_LEAGUE2_WEST        = 7,
        /// <summary>
        /// CARD_LEAGUE2_MAX is 8, one past WEST. No member has the value 2.
        /// </summary>
        CARD_LEAGUE2_MAX
    }
}
