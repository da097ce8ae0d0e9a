namespace MaGuClientEnums
{
    /// <summary>
    /// 덱 번호 (SetdeckUtil.IsVaildDeckIndex: 0 ~ 2)
    /// </summary>
    public enum eDeckType
    {
        /// <summary>
        /// These values double as deck indexes and are checked as 0 to 2.
        /// </summary>
        SCDECK_OFFENSE = 0,
        SCDECK_DEFENSE = 1,
        SCDECK_PITCHING = 2,
    }
}
