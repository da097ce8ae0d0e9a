namespace MaGuClientEnums
{
    /// <summary>
    /// CARD_INFO / INVEN_INFO / RESERVE_LIST 응답의 nResultCode (0: 성공)
    /// </summary>
    public enum CardInfoResultCode
    {
        /// <summary>
        /// Success is 0, which has no member here.
        /// </summary>
        ERR_DUPLICATE_CONNECTION = 1,   // 다른 곳(PC)에서 접속 중
    }
}
