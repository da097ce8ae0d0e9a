// 잠재 능력이 열리는 성장 레벨 (AbilityUtil.IsProspectPotenEnableLV)
public enum ePotenEnableLv
{
	LV5 = 5,
}

// 강화 레벨: 5 ~ 7 레벨에 잠재/지정권이 걸린다
public enum ePotenEnchantMaxLv
{
	LV5 = 5,
	LV6 = 6,
	LV7 = 7,
}
