/// <summary>
/// Batter position codes for trades: 0 means all positions, 1 to 9 are single positions from DH to
/// RF, 10 is the combined 2B/SS choice, and MAX sits at 25 rather than right after the last member.
/// </summary>
public enum eTradeBatterPosition
{
    TRADE_BATTER_POSITION_ALL           =   0,
    TRADE_BATTER_POSITION_DH            =   1,
    TRADE_BATTER_POSITION_C             =   2,
    TRADE_BATTER_POSITION_1B            =   3,
    TRADE_BATTER_POSITION_2B            =   4,
    TRADE_BATTER_POSITION_3B            =   5,
    TRADE_BATTER_POSITION_SS            =   6,
    TRADE_BATTER_POSITION_LF            =   7,
    TRADE_BATTER_POSITION_CF            =   8,
    TRADE_BATTER_POSITION_RF            =   9,
    TRADE_BATTER_POSITION_2BSS          =   10,
    TRADE_BATTER_POSITION_MAX           =   25,
}
