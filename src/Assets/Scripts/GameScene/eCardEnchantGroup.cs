// 아이템 테이블의 group 값 (ItemCardBase.group 과 바로 비교하므로 int 상수)
// eItemCardGroup (~ ItemGroup_Capsule = 39) 다음 번호를 쓴다
public static class eCardEnchantGroup
{
	public const int GROUP_SHOE_MAX				= 40;	// 발 아이템(최대 100%)
	public const int GROUP_HAT_MAX				= 41;	// 모자 아이템(최대 170%)
	public const int GROUP_UNDERWEAR_MAX		= 42;	// 하의 아이템(최대 100%)
	public const int GROUP_HAT_MAX2				= 43;	// 모자 아이템 - 국가대표
	public const int GROUP_EXCHANGE_POINT		= 44;	// TeamPoint 교환 카드
	public const int GROUP_TRADE_POINT			= 45;	// tradecoin 교환 카드
	public const int GROUP_SHOE_SPECIAL			= 46;
	public const int GROUP_HAT_AWAY				= 47;
	public const int GROUP_UNDERWEAR_SPECIAL	= 48;
	public const int GROUP_GUNBAB				= 49;	// 국밥
	public const int GROUP_TRADE_TRACTION		= 50;	// 트랙잭션(재련진흥류)
}
