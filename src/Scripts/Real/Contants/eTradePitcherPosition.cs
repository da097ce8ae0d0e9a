/// <summary>
/// Pitcher position codes for trades: ALL is 0, SP, RP, CP and the combined RPCP run from 10 to 13,
/// and MAX is 25.
/// </summary>
public enum eTradePitcherPosition
{
    TRADE_PITCHER_POSITION_ALL          =   0,
    TRADE_PITCHER_POSITION_SP           =   10,
    TRADE_PITCHER_POSITION_RP           =   11,
    TRADE_PITCHER_POSITION_CP           =   12,
    TRADE_PITCHER_POSITION_RPCP         =   13,
    TRADE_PITCHER_POSITION_MAX          =   25,
}
