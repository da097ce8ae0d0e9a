using System.Collections.Generic;
using Xunit;

// 11. 트레이드: 들어가면 판매 목록 (추천, TRADE_RECOMMEND), 카드를 골라 구매 (시세 -> 판매 검색 -> TRADE_BUY), 돈과 목록이 바뀐다
public class TradeTests
{
    const string Sale = "{\"nResultCode\":0,\"nPage\":1,\"nCount\":3,\"arrRecommendList\":["
        + "{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000,\"nRegTick\":1765000000,\"nMSRP\":3500},"
        + "{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"nMSRP\":2600},"
        + "{\"nSeqID\":13,\"nCardIndex\":1215005,\"nOfferPrice\":9000,\"nRegTick\":1765000000,\"nMSRP\":8000}]}";

    static Dictionary<string, string> Market()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["TradeRecommend"] = "[" + Sale + ",{\"nResultCode\":0,\"nPage\":2,\"nCount\":0,\"arrRecommendList\":[]}]";
        world["TradeRegInterest"] = "{\"nResultCode\":0,\"option\":2,\"cardInterest\":[]}";
        world["v2tradecard"] = "{\"nResultCode\":0,\"cardIndex\":1215001,\"msrp\":2600,\"offerPrice\":2500}";
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":["
            + "{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"},"
            + "{\"nSeqID\":19,\"nCardIndex\":1215001,\"nOfferPrice\":2700,\"nRegTick\":1765000100,\"sCName\":\"Incheon Waves\"}]}";
        world["TradeBuy"] = "{\"nResultCode\":0,\"nGameMoneyLeft\":1821,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":999,\"m_UID\":9001}}]}";
        return world;
    }

    static List<string> ToTrade(GameRun game)
    {
        LoginTests.ToLobby(game);
        return game.Do("tap Buttons/Trade", "wait 2");
    }

    static string Slot(List<string> shown, int slot, string label)
    {
        return GameRun.Label(shown, "tradeListSaleProduct_/ScrollView/" + slot + "/" + label);
    }

    [Fact]
    public void EnteringShowsTheSaleList()
    {
        using (GameRun game = new GameRun(Market()))
        {
            List<string> shown = ToTrade(game);
            Assert.Equal("Trade", GameRun.Scene(shown));
            Assert.Equal("Choi Dong-hyun", Slot(shown, 0, "cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("2,500", Slot(shown, 1, "itemPrice_/priceLabel_"));
            Assert.Equal("9,000", Slot(shown, 2, "itemPrice_/priceLabel_"));
            Assert.Null(Slot(shown, 3, "itemPrice_/priceLabel_"));
        }
    }

    [Fact]
    public void BuyingTakesTheMoneyAndTheCardLeavesTheList()
    {
        using (GameRun game = new GameRun(Market()))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1");
            Assert.Equal("要以 2,500 購買這張卡片嗎？", GameRun.Label(shown, "PopupYesNoCard(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/Yes", "wait 2");
            Assert.Equal("購買完成。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            Assert.Equal("9,000", Slot(shown, 1, "itemPrice_/priceLabel_"));
            Assert.Equal("1,821", GameRun.Label(game.Do("tap Buttons/OK", "tap TopBar/Button", "wait 1"), "lblUserGuny_"));
        }
    }

    // 서버가 돈이 모자란다고 (2) 거절하면 그 알림, 목록은 그대로
    [Fact]
    public void ABuyTheServerRefusesForMoneySaysSo()
    {
        Dictionary<string, string> world = Market();
        world["TradeBuy"] = "{\"nResultCode\":2}";
        using (GameRun game = new GameRun(world))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal("金錢不足。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            Assert.Equal("2,500", Slot(shown, 1, "itemPrice_/priceLabel_"));
        }
    }

    // 값이 가진 돈 (4,321) 보다 크면 보내기 전에 막는다 (게임은 대만판: 글은 ChineseTraditional)
    [Fact]
    public void ACardDearerThanTheMoneyIsNotAskedFor()
    {
        using (GameRun game = new GameRun(Market()))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/2", "wait 1", "tap buyProduct_", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal("金錢不足。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            Assert.Equal("9,000", Slot(shown, 2, "itemPrice_/priceLabel_"));
        }
    }

    // config 의 lockedTradeCard 에 든 등급 (Han Ji-ho 는 3) 의 카드는 살 수 없다: 구매 단추가 꺼져 있다
    [Fact]
    public void ACardLockedForTradeCannotBeBought()
    {
        using (GameRun game = new GameRun(Market(), config => config.Replace("\"lockedTradeCard\": []", "\"lockedTradeCard\": [3]")))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1");
            Assert.Equal("Han Ji-ho", GameRun.Label(shown, "tradeSlideSaleProductDetail_/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            Assert.DoesNotContain(shown, l => l.Contains("PopupYesNoCard"));
        }
    }
}
