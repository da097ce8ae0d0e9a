/*
 * Drives the trade screens through GameRun against stubbed server answers stored under names such
 * as TradeBuy and v2tradecardaq. Market builds the default world with recommendation pages, an
 * interest answer, a market price, the listings of one card and a buy answer, and SearchMarket and
 * Seller extend it for the search and sell tests. ToTrade logs in and enters the trade scene;
 * Search, ToSellTab, Slot, Found and Selling wrap the tap sequences and label paths the tests
 * share. Where an answer is a JSON array, the tests give one element for each repeated request,
 * which the paging and interest tests rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// 트레이드: 들어가면 판매 목록 (추천, TRADE_RECOMMEND), 카드를 골라 구매 (시세 -> 판매 검색 -> TRADE_BUY), 돈과 목록이 바뀐다
public class TradeTests
{
    /// <summary>
    /// Page 1 of the recommendations: three listings, sequence 11 to 13, whose offer prices 3,000,
    /// 2,500 and 9,000 are what slots 0 to 2 show.
    /// </summary>
    const string Sale = "{\"nResultCode\":0,\"nPage\":1,\"nCount\":3,\"arrRecommendList\":["
        + "{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000,\"nRegTick\":1765000000,\"nMSRP\":3500},"
        + "{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"nMSRP\":2600},"
        + "{\"nSeqID\":13,\"nCardIndex\":1215005,\"nOfferPrice\":9000,\"nRegTick\":1765000000,\"nMSRP\":8000}]}";

    static Dictionary<string, string> Market()
    {
        Dictionary<string, string> world = LoginTests.World();
        // Page 1 followed by an empty page 2, so the sale list ends at three cards.
        world["TradeRecommend"] = "[" + Sale + ",{\"nResultCode\":0,\"nPage\":2,\"nCount\":0,\"arrRecommendList\":[]}]";
        world["TradeRegInterest"] = "{\"nResultCode\":0,\"option\":2,\"cardInterest\":[]}";
        // Market price for card 1215001, the card in recommendation slot 1.
        world["v2tradecard"] = "{\"nResultCode\":0,\"cardIndex\":1215001,\"msrp\":2600,\"offerPrice\":2500}";
        // Two listings of 1215001, at 2,500 and 2,700, the answer to the sale search that the buy
        // flow makes before buying.
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":["
            + "{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"},"
            + "{\"nSeqID\":19,\"nCardIndex\":1215001,\"nOfferPrice\":2700,\"nRegTick\":1765000100,\"sCName\":\"Incheon Waves\"}]}";
        // Buying slot 1 at 2,500 out of 4,321 leaves 1,821, the figure the top bar later shows;
        // the bought card comes back in slot 999.
        world["TradeBuy"] = "{\"nResultCode\":0,\"nGameMoneyLeft\":1821,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":999,\"m_UID\":9001}}]}";
        return world;
    }

    static List<string> ToTrade(GameRun game)
    {
        LoginTests.ToLobby(game);
        // The wait comes before the shown lines of the trade scene are returned.
        return game.Do("tap Buttons/Trade", "wait 2");
    }

    static string Slot(List<string> shown, int slot, string label)
    {
        // Sale rows are addressed by their index under ScrollView; a row that does not exist gives
        // null.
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
            // There is no slot 3: page 1 had three listings and page 2 none.
            Assert.Null(Slot(shown, 3, "itemPrice_/priceLabel_"));
        }
    }

    [Fact]
    public void BuyingTakesTheMoneyAndTheCardLeavesTheList()
    {
        using (GameRun game = new GameRun(Market()))
        {
            ToTrade(game);
            // Slot 1 is card 1215001 at 2,500, the price the confirm text repeats.
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1");
            Assert.Equal("要以 2,500 購買這張卡片嗎？", GameRun.Label(shown, "PopupYesNoCard(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/Yes", "wait 2");
            Assert.Equal("購買完成。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // After the buy the bought listing leaves, so the 9,000 listing moves up from slot 2
            // to slot 1.
            Assert.Equal("9,000", Slot(shown, 1, "itemPrice_/priceLabel_"));
            // The money label is read from the screen that the top bar button opens.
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
            // Slot 1 still shows 2,500, so the refused listing stays in the list.
            Assert.Equal("2,500", Slot(shown, 1, "itemPrice_/priceLabel_"));
        }
    }

    // 그 카드의 판매가 하나뿐이면 구매 전의 판매 검색 답도 한 줄: 그래도 구매로 이어 간다
    [Fact]
    public void ACardWithOneSaleIsBoughtToo()
    {
        Dictionary<string, string> world = Market();
        // Only the listing being bought, sequence 12, comes back from the sale search.
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":[{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"}]}";
        using (GameRun game = new GameRun(world))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal("購買完成。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // 값이 가진 돈 (4,321) 보다 크면 보내기 전에 막는다 (게임은 대만판: 글은 ChineseTraditional)
    [Fact]
    public void ACardDearerThanTheMoneyIsNotAskedFor()
    {
        using (GameRun game = new GameRun(Market()))
        {
            ToTrade(game);
            // Slot 2 costs 9,000, above the 4,321 held, so the buy stops before any request and
            // the list is untouched.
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
            // The detail panel still opens for the locked card; only the buy is blocked.
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap buyProduct_", "wait 1");
            Assert.Equal("Han Ji-ho", GameRun.Label(shown, "tradeSlideSaleProductDetail_/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            // No shown line mentions the yes/no confirm popup, so tapping buy asked nothing.
            Assert.DoesNotContain(shown, l => l.Contains("PopupYesNoCard"));
        }
    }

    // ---- 검색: 간단 / 타자 / 투수, 리그 연도 다이얼, TradeTopSort; 결과는 v2tradecardaq (TRADE_SEARCH) 의 판매가 ----
    static Dictionary<string, string> SearchMarket()
    {
        // Four listings for the search tests: three batters at 3,000, 2,500 and 9,000 and one
        // pitcher, 1115001, at 21,000.
        Dictionary<string, string> world = Market();
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":["
            + "{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"},"
            + "{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"},"
            + "{\"nSeqID\":13,\"nCardIndex\":1215005,\"nOfferPrice\":9000,\"nRegTick\":1765000000,\"sCName\":\"Incheon Waves\"},"
            + "{\"nSeqID\":14,\"nCardIndex\":1115001,\"nOfferPrice\":21000,\"nRegTick\":1765000000,\"sCName\":\"Incheon Waves\"}]}";
        return world;
    }

    // 구매 탭의 간단 검색을 열고 (verbs 로 조건을 넣고) 검색; 시장에 없는 카드가 후보에 있으면 Trader 는 5 초 기다린 뒤 결과를 연다
    static List<string> Search(GameRun game, params string[] verbs)
    {
        ToTrade(game);
        game.Do("tap btnSimpleSearch_", "wait 1");
        game.Do(verbs);
        // The six-second wait runs one second past that five-second limit.
        return game.Do("tap _btnSearch", "wait 6");
    }

    static string Found(List<string> shown, int slot)
    {
        // Name label of a result row; null past the last result.
        return Slot(shown, slot, "cardBasePos_/CardBase(Clone)/cardNameLabel_");
    }

    // 후보가 8 장이 안 되고 모두 답을 받으면 결과는 곧바로 열린다 (5 초 제한까지 기다리지 않는다)
    [Fact]
    public void SimpleSearchByNameListsTheCardFoundAtItsPrice()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            ToTrade(game);
            game.Do("tap btnSimpleSearch_", "wait 1", "type inputName_/input_ Han");
            List<string> shown = game.Do("tap _btnSearch", "wait 1");
            Assert.Equal("Han Ji-ho", Found(shown, 0));
            Assert.Equal("2,500", Slot(shown, 0, "itemPrice_/priceLabel_"));
            Assert.Equal("Clutch Hitter", Slot(shown, 0, "favoriteInner_/Poten0/Label"));
            // Only one of the four listings matches the typed name.
            Assert.Null(Found(shown, 1));
        }
    }

    // 상세 검색의 타자 잠재력: 이름이 든 카드만 (TradeUtil.SearchCardByPotentialName), 등급 높은 순
    [Fact]
    public void DetailBatterSearchKeepsTheCardsWithThePotential()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            // _btnChangeSearchType switches from the simple to the detail search before the
            // potential is typed.
            List<string> shown = Search(game, "tap _btnChangeSearchType", "type searchBatter_/inputPotential_/input_ Clutch Hitter");
            // Three matching batters fill slots 0 to 2 and slot 3 stays empty.
            Assert.Equal("Choi Dong-hyun", Found(shown, 0));
            Assert.Equal("Han Ji-ho", Found(shown, 1));
            Assert.Equal("Park Tae-min", Found(shown, 2));
            Assert.Null(Found(shown, 3));
        }
    }

    [Fact]
    public void PitcherTabSearchesThePitchers()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            // The pitcher tab limits the name search to pitchers, so only the 21,000 listing is
            // found.
            List<string> shown = Search(game, "tap searchTab_/Pitcher", "type inputName_/input_ Kim");
            Assert.Equal("Kim Kwang-hyun", Found(shown, 0));
            Assert.Equal("21,000", Slot(shown, 0, "itemPrice_/priceLabel_"));
            Assert.Null(Found(shown, 1));
        }
    }

    // 연도 동일 + 다이얼에서 2013 (다이얼은 올해부터 거꾸로): 2013 년 타자, 그리고 연도를 보지 않는 엘리트 카드 (TradeUtil.SearchCard)
    [Fact]
    public void TheLeagueYearDialNarrowsTheSearchToOneSeason()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            // Dial row k stands for k years before the current year, so the current year minus the
            // target year gives the target's row.
            string row = "WheelDialPopup(Clone)/ScrollView/Grid/" + (DateTime.Now.Year - 2013);
            List<string> shown = Search(game, "tap tglYearSimple_", "tap btnYearMin_", "wait 1", "tap " + row, "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");
            // Result rows 0 to 11 are read and the gaps dropped, so the checks do not depend on
            // the result order.
            List<string> found = Enumerable.Range(0, 12).Select(i => Found(shown, i)).Where(n => n != null).ToList();
            Assert.Contains("Ryu Seong-min", found);
            Assert.Contains("Choi Dong-hyun", found);
            Assert.DoesNotContain("Han Ji-ho", found);
        }
    }

    // 결과를 TradeTopSort 의 다이얼로 비싼 순 (6)
    [Fact]
    public void TheResultIsSortedByTheSortDial()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            Search(game);
            // A search with no conditions, then Grid/6 on the sort dial.
            List<string> shown = game.Do("tap btnSort_", "wait 1", "tap WheelDialPopup(Clone)/ScrollView/Grid/6", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");
            // Highest price first; the 21,000 pitcher listing is not in the result, so the
            // condition-free search returned the three batter listings.
            Assert.Equal(new[] { "9,000", "3,000", "2,500" }, new[] { 0, 1, 2 }.Select(i => Slot(shown, i, "itemPrice_/priceLabel_")));
            Assert.Equal("Jung Woo-sung", Found(shown, 0));
        }
    }

    [Fact]
    public void ASearchThatFindsNothingSaysSo()
    {
        using (GameRun game = new GameRun(SearchMarket()))
        {
            List<string> shown = Search(game, "type inputName_/input_ Nobody");
            // No listing matches, so a popup appears in place of a result list.
            Assert.Equal("找不到卡片。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // ---- 판매: 등록 (시세 TRADE_PRICE -> TRADE_SELL), 판매 중 목록 (TRADE_INFO), 즉시 판매, 취소 ----
    static Dictionary<string, string> Seller()
    {
        Dictionary<string, string> world = Market();
        // Two reserve batters to sell: 1225011 in slot 1001 and 1215003 in slot 1007, listed in
        // that order on the register tab.
        world["ReserveInfo"] = "{\"nResultCode\":0,\"m_batterCards\":["
            + "{\"m_cardInfo\":{\"m_index\":1225011,\"m_slotIdx\":1001,\"m_UID\":402},\"m_commonInfo\":{\"m_curPosition\":8,\"m_enchantLv\":1}},"
            + "{\"m_cardInfo\":{\"m_index\":1215003,\"m_slotIdx\":1007,\"m_UID\":408},\"m_commonInfo\":{\"m_curPosition\":4,\"m_enchantLv\":1}}],\"m_pitcherCards\":[]}";
        // Market price 10,000 and offer price 9,000 for 1225011; the detail shows 9,000 before
        // registering.
        world["v2tradecard"] = "{\"nResultCode\":0,\"cardIndex\":1225011,\"msrp\":10000,\"offerPrice\":9000}";
        // After registering, money goes from 4,321 to 4,141, down by the 180 fee, and the answer
        // names slot 1001, where 1225011 sat.
        world["TradeSell"] = "{\"nResultCode\":0,\"nSlotIndex\":1001,\"tInfo\":{\"nSeqID\":601,\"nCardIndex\":1225011,\"nOfferPrice\":9000},\"nGameMoneyLeft\":4141}";
        // My two open sales; lastPrice and averagePrice run parallel to arrInfo, so 350 is the
        // last price of the second sale, card 1215003.
        world["TradeInfo"] = "{\"nResultCode\":0,\"nCount\":2,\"arrInfo\":["
            + "{\"nSeqID\":601,\"nCardIndex\":1225011,\"nOfferPrice\":9000,\"nRegTick\":1765000000,\"nMSRP\":10000},"
            + "{\"nSeqID\":602,\"nCardIndex\":1215003,\"nOfferPrice\":300,\"nRegTick\":1765000000,\"nMSRP\":400}],"
            + "\"lastPrice\":[8800,350],\"averagePrice\":[8500,320],\"ServerTick\":1765000500}";
        return world;
    }

    static List<string> ToSellTab(GameRun game, string tab)
    {
        ToTrade(game);
        game.Do("tap categoryButtonPanel_", "tap buttonGrid_/SellProduct", "wait 2");
        // With tab null the sell tab stays as opened and Do is called with no verbs to get the
        // shown lines.
        return tab == null ? game.Do() : game.Do("tap buttonGrid_/" + tab, "wait 2");
    }

    [Fact]
    public void RegisteringACardPutsItUpAtThePriceAndTakesItFromTheList()
    {
        using (GameRun game = new GameRun(Seller()))
        {
            ToSellTab(game, null);
            // Row 0 is 1225011; its price comes from the v2tradecard answer.
            List<string> shown = game.Do("tap tradeListRegistSelectProduct_/ScrollView/0", "wait 2");
            Assert.Equal("9,000", GameRun.Label(shown, "tradeSlideRegistSelectProductDetail_/itemPrice_/priceLabel_"));

            shown = game.Do("tap btnRegistProduct_", "wait 1");
            // 180 is 2 percent of 9,000, shown for both the registration fee and the sale fee.
            Assert.Equal("以 9,000 登錄嗎？登錄手續費 180，販售手續費 180", GameRun.Label(shown, "PopupYesNo(Clone)/Labels/Message"));
            shown = game.Do("tap Buttons/Yes", "wait 2");
            Assert.Equal("已登錄販售。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // Once registered, 1225011 leaves the list and 1215003 moves up to row 0.
            Assert.Equal("Lee Seung-woo", GameRun.Label(shown, "tradeListRegistSelectProduct_/ScrollView/0/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // 레어 카드의 값은 최저가 (ContentsOption SELLCARDPRICE_RARE 2,000) 와 시세 (10,000) 의 1.5 배 사이: 1,000 은 보내기 전에 막는다
    [Fact]
    public void APriceUnderTheCardsFloorIsRefused()
    {
        Dictionary<string, string> world = Seller();
        // Only the offer price changes, to 1,000, below the 2,000 floor.
        world["v2tradecard"] = "{\"nResultCode\":0,\"cardIndex\":1225011,\"msrp\":10000,\"offerPrice\":1000}";
        using (GameRun game = new GameRun(world))
        {
            ToSellTab(game, null);
            List<string> shown = game.Do("tap tradeListRegistSelectProduct_/ScrollView/0", "wait 2", "tap btnRegistProduct_", "wait 1");
            // The upper bound 15,000 is 10,000 times 1.5.
            Assert.Equal("請輸入 2,000 ~ 15,000 之間的價格。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // The card stays at row 0, so nothing was registered.
            Assert.Equal("Ryu Seong-min", GameRun.Label(shown, "tradeListRegistSelectProduct_/ScrollView/0/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    static string Selling(List<string> shown, int slot, string label)
    {
        return GameRun.Label(shown, "tradeListRegistingProduct_/ScrollView/" + slot + "/" + label);
    }

    [Fact]
    public void TheSellingTabListsMySalesAndCancelsOne()
    {
        Dictionary<string, string> world = Seller();
        // The cancel answer for sale 602 returns card 1215003 in slot 1010.
        world["TradeCancel"] = "{\"nResultCode\":0,\"nSeqID\":602,\"nSlotIndex\":1010,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215003,\"m_slotIdx\":1010,\"m_UID\":9100}}],\"m_pitcherCards\":[]}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToSellTab(game, "SellProduct_Registing");
            Assert.Equal("Ryu Seong-min", Selling(shown, 0, "cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            // Row 1 is the second sale, 1215003 at 300.
            Assert.Equal("300", Selling(shown, 1, "itemPrice_/priceLabel_"));

            shown = game.Do("tap tradeListRegistingProduct_/ScrollView/1", "wait 1");
            // The price-before label shows the 350 last price from the TradeInfo answer.
            Assert.Equal("350 GUNY", GameRun.Label(shown, "txtTradePriceBefore_"));
            shown = game.Do("tap btnRegistCancel_", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal("已取消販售。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // 즉시 판매는 레어 카드만 (보석 GemCost 4 = 18); 서버 (TradeBuy, confirmSellNow) 가 받으면 목록에서 빠진다
    [Fact]
    public void SellingNowTakesTheSaleFromTheList()
    {
        Dictionary<string, string> world = Seller();
        // Money after selling now is 4,321 plus 150,000.
        world["TradeBuy"] = "{\"nResultCode\":0,\"seqID\":601,\"nGameMoneyLeft\":154321,\"gemMoneyLeft\":0}";
        // The default world holds 12 gems, below the 18 this sale costs, so the test raises it to
        // 20.
        world["UserInfo"] = world["UserInfo"].Replace("\"gemCount\":12", "\"gemCount\":20");
        using (GameRun game = new GameRun(world))
        {
            ToSellTab(game, "SellProduct_Registing");
            List<string> shown = game.Do("tap tradeListRegistingProduct_/ScrollView/0", "wait 1", "tap btnNowSell_", "wait 1");
            Assert.Equal("以 150,000 立即販售嗎？（寶石 18）", GameRun.Label(shown, "PopupYesNoCard(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/Yes", "wait 2");
            Assert.Equal("已立即販售。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // Sale 601 leaves and sale 602, card 1215003, moves up to row 0.
            Assert.Equal("Lee Seung-woo", Selling(shown, 0, "cardBasePos_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // ---- 관심: 판매 카드를 등록 (TRADE_REG_INTEREST) -> 관심 목록 (TRADE_REQ_INTEREST) -> 해제 (TRADE_UNREG_INTEREST) ----
    // 관심 목록은 늘 최대 수 (4) 칸: 빈 칸은 카드 부분을 감춘다 (TradeSlotInterestProduct)
    [Fact]
    public void AWatchedCardIsListedAndRemoved()
    {
        Dictionary<string, string> world = Market();
        // Three interest answers used in turn; the first has no watched card, so the register
        // popup counts 0 of 4.
        world["TradeRegInterest"] = "[{\"nResultCode\":0,\"option\":2,\"cardInterest\":[]},{\"nResultCode\":0,\"option\":0},{\"nResultCode\":0,\"option\":1}]";
        // List answers in turn: one watched card with a last price of 2,400, then an empty list
        // after the removal.
        world["TradeReqInterest"] = "[{\"nResultCode\":0,\"count\":1,\"info\":[{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500}],\"lastPrice\":[2400],\"averagePrice\":[2300]},"
            + "{\"nResultCode\":0,\"count\":0,\"info\":[],\"lastPrice\":[],\"averagePrice\":[]}]";
        using (GameRun game = new GameRun(world))
        {
            ToTrade(game);
            List<string> shown = game.Do("tap tradeListSaleProduct_/ScrollView/1", "wait 1", "tap interestRegist_", "wait 1");
            Assert.Equal("加入關注嗎？（0/4）", GameRun.Label(shown, "PopupYesNoCard(Clone)/Labels/Message"));
            shown = game.Do("tap Buttons/Yes", "wait 2");
            // After registering, a second popup offers to open the watch list.
            Assert.Equal("要前往關注列表嗎？", GameRun.Label(shown, "PopupYesNo(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/Yes", "wait 2");
            string watched = "tradeListInterestProduct_/ScrollView/";
            Assert.Equal("Han Ji-ho", GameRun.Label(shown, watched + "0/objCardDatdParent_/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("2,400", GameRun.Label(shown, watched + "0/objCardDatdParent_/beforeSellingPrice_/priceLabel_"));
            // Slot 1 is one of the empty slots of the four, so its card part is hidden and its
            // name reads null.
            Assert.Null(GameRun.Label(shown, watched + "1/objCardDatdParent_/cardBasePos_/CardBase(Clone)/cardNameLabel_"));

            shown = game.Do("tap " + watched + "0/btnDelete_", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal("已從關注列表移除。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // After the removal slot 0 is empty too.
            Assert.Null(GameRun.Label(shown, watched + "0/objCardDatdParent_/cardBasePos_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // 추천 목록의 마지막 카드가 보이면 다음 쪽 (TRADE_RECOMMEND nPage 2) 을 이어 붙인다
    [Fact]
    public void TheRecommendationsPageOnFromTheLastCard()
    {
        Dictionary<string, string> world = Market();
        // Three pages: two cards, then one card, then none.
        world["TradeRecommend"] = "[{\"nResultCode\":0,\"nPage\":1,\"nCount\":2,\"arrRecommendList\":["
            + "{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000},{\"nSeqID\":12,\"nCardIndex\":1215001,\"nOfferPrice\":2500}]},"
            + "{\"nResultCode\":0,\"nPage\":2,\"nCount\":1,\"arrRecommendList\":[{\"nSeqID\":13,\"nCardIndex\":1115001,\"nOfferPrice\":21000}]},"
            + "{\"nResultCode\":0,\"nPage\":3,\"nCount\":0,\"arrRecommendList\":[]}]";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToTrade(game);
            // Slot 1 is still from page 1; slot 2 holds the page-2 card at 21,000, added after the
            // last page-1 card came into view.
            Assert.Equal("Han Ji-ho", Slot(shown, 1, "cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("Kim Kwang-hyun", Slot(shown, 2, "cardBasePos_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("21,000", Slot(shown, 2, "itemPrice_/priceLabel_"));
        }
    }

    // 팀 검색 (btnTeamselect_): 대만판 목록은 CPBL 팀만 ("全部" 다음 Taipei Dragons, Kaohsiung Eagles; KBO 의 Seoul Comets 는 없다); 팀을 고르고 검색하면
    // 세트덱 결과 목록 (SearchResultSetdeck): 그 팀의 카드는 판매가로, 다른 팀의 일반 카드 (Han Ji-ho) 는 빠진다
    [Fact]
    public void TeamSearchListsTheTeamsCardsInTheSetdeckResult()
    {
        Dictionary<string, string> world = Market();
        // One listing only, card 1215051 at 1,200.
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":[{\"nSeqID\":31,\"nCardIndex\":1215051,\"nOfferPrice\":1200,\"nRegTick\":1765000000,\"sCName\":\"Tainan Owls\"}]}";
        using (GameRun game = new GameRun(world))
        {
            ToTrade(game);
            game.Do("tap btnSimpleSearch_", "wait 1");
            List<string> shown = game.Do("tap btnTeamselect_", "wait 1");
            // Row 0 is the all-teams entry, rows 1 and 2 are the two teams, and there is no row 3.
            Assert.Equal("全部", GameRun.Label(shown, "tradeListSearchTeam_/ScrollView/0/teamName_"));
            Assert.Equal("Taipei Dragons", GameRun.Label(shown, "tradeListSearchTeam_/ScrollView/1/teamName_"));
            Assert.Equal("Kaohsiung Eagles", GameRun.Label(shown, "tradeListSearchTeam_/ScrollView/2/teamName_"));
            Assert.Null(GameRun.Label(shown, "tradeListSearchTeam_/ScrollView/3/teamName_"));

            shown = game.Do("tap tradeListSearchTeam_/ScrollView/1", "wait 1", "tap tradeTopSearchTeam_/btnSearch_", "wait 1");
            // Choosing a team and confirming puts its name on the simple search's team button.
            Assert.Equal("Taipei Dragons", GameRun.Label(shown, "searchSimple_/btnTeamselect_/txtTeamName_"));

            // The result opens in the set deck list, not in tradeListSaleProduct_.
            shown = game.Do("tap _btnSearch", "wait 6");
            List<string> found = Enumerable.Range(0, 12).Select(i => GameRun.Label(shown, "tradeListSaleProductSetdeck_/ScrollView/" + i + "/cardBasePos_/CardBase(Clone)/cardNameLabel_")).ToList();
            // The result order is not assumed: the card is found by name and the price of its own
            // row is read.
            int lin = found.IndexOf("Lin Chih-wei");
            Assert.True(lin >= 0);
            Assert.Equal("1,200", GameRun.Label(shown, "tradeListSaleProductSetdeck_/ScrollView/" + lin + "/itemPrice_/priceLabel_"));
            Assert.DoesNotContain("Han Ji-ho", found);
            // The set deck info panel above the result carries a name.
            Assert.NotNull(GameRun.Label(shown, "tradeTopSaleProductSetdeck_/tradeSetdeckInfo_/txtSetdeckName_"));
        }
    }
}
