namespace Trade
{
    /// <summary>
    /// 등록 선택 카드드 TopUI
    /// </summary>
    public class TradeTopRegistSelectProduct : TradeTopBase
    {

    }
}
