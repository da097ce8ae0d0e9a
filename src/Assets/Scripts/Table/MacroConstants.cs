// 카드 Index 에서 자릿수를 떼어 낼 때 쓰는 값 (TableManager.ExtractCategoryFromIndex)
public static class MacroConstants {
	public const int TEN_THOUSAND = 10000;
	public const int ONE_HUNDRED_THOUSAND = 100000;
	public const int ONE_MILLION = 1000000;
}
