// 트레이드 검색의 투수 강화 종류: 투수 강화(eEnchantType.enchantType_W ~ enchantType_F)의 처음과 끝
public enum eTradePitcherEnchantType
{
    TRADE_PITCHER_ENCHANT_FIRE      =   21,
    TRADE_PITCHER_ENCHANT_JUHACHI   =   28,
}
