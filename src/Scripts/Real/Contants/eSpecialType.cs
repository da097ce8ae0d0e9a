namespace MaGuClientEnums
{
    /// <summary>
    /// 0 is the default, so an unset value reads as NONE.
    /// </summary>
    public enum eSpecialType
    {
        NONE = 0,   // 현재 미사용 중
        LIMIT = 1,  // 한정판
        HOT = 2,    // 인기상품
        NEW = 3     // 신규상품
    }
}
