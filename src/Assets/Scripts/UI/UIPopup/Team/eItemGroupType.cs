// 아이템 테이블 group 값: 사용 기간 안내가 없는 아이템들 (eCardEnchantGroup 다음 번호)
public enum eItemGroupType
{
	CARDCHARGE_EXTENDER = 51,
	ENHANCEMENT_EXTEND = 52,
	INCREASE_EXP_INSTALL = 53,
	SKILLSWAP = 54,
	MULTIPLE_SKILL_SWAP = 55,
	ITEM_CHARGE_EXTENDER = 56,
	PARTS_PACKAGE = 57,
	PLAYBALL_I = 58,
	PLAYBALL_II = 59,
}
