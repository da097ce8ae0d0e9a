// 강화주머니 아이템의 feature 값 (eItemFeature 가 비워 둔 33 ~ 41 자리)
public enum eEnchantBagType
{
	ENCHANT_BAG_UPGRADE = 33,
	ENCHANT_BAG_ONE_SERVES = 34,
	ENCHANT_BAG_DOUBLE_SERVES = 35,
	ENCHANT_BAG_SPECIAL_MORE = 36,
	ENCHANT_BAG_REFORM_UPGRADE = 37,
}
