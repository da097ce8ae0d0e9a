// 세트덱 종류 (SetdeckUtil.GetFullSetdeckIndex 의 덱 번호로 쓴다)
public enum eSetdeckType
{
    SetdeckType_TEAM,
}
