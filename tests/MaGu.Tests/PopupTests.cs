using System.Collections.Generic;
using Xunit;

// 공통 팝업: 게임이 여는 길로 열고, 글을 보고, 누른 답이 돌아오는 것을 본다
public class PopupTests
{
    // SystemPopup: 복귀 유저에게 로그인 가이드 (LoginGuideManager) 가 띄우는 알림, 확인으로 닫고 로비에 남는다
    [Fact]
    public void ComebackNoticeClosesOnOK()
    {
        Dictionary<string, string> world = LoginTests.World();
        // Injects m_returnUser by rewriting the "gemCount":12 text of World(). If that text
        // changes, the flag silently goes missing and no notice appears.
        world["UserInfo"] = world["UserInfo"].Replace("\"gemCount\":12", "\"gemCount\":12,\"m_returnUser\":1");
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = LoginTests.ToLobby(game);
            Assert.Equal("通知", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Title"));
            Assert.StartsWith("歡迎回來", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/OK", "wait 0.5");
            Assert.Equal("MainLobby", GameRun.Scene(shown));
            Assert.DoesNotContain(shown, l => l.Contains("SystemPopup"));
        }
    }

    // 이미 다른 테스트가 지나가는 종류 (되풀이하지 않는다): MessagePopup 확인 (TradeTests, GiftShopTests), 예/아니오 (선물 삭제),
    // 확인/취소 (TradeTests 의 판매 등록, 관심 목록으로 이동), 예/아니오 카드 (TradeTests 의 구매, GrowthTests 의 자랑),
    // 아이템 카드 (GiftShopTests 의 뽑기권), 확인 카드 (TeamTests 의 합성 결과), 휠 다이얼 (ChatTests 의 칭호 설정)
    // LogoutPopup 은 여는 곳이 없다 (게임 어디서도 부르지 않는다): 시험하지 않는다

    const string NoCards = "\"batterCards\":[],\"pitcherCards\":[],\"coachCards\":[],\"cheerCards\":[],\"cashCards\":[],\"packCards\":[],\"itemCards\":[]";

    // InputPopup: 트레이드의 가격 검색 (TradeTopSaleProduct.btnPriceSearch_); 숫자가 아닌 글은 TRADE_INPUT_ONLY_NUMBER, 숫자는 그 가격의 검색
    [Theory]
    [InlineData("12abc", "只能輸入數字。")]
    [InlineData("1500", "[Test] 1500 가격 검색")]
    public void PriceSearchInputTakesOnlyANumber(string typed, string answer)
    {
        using (GameRun game = new GameRun(LoginTests.World()))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/Trade", "wait 2");
            List<string> shown = game.Do("tap btnPriceSearch_", "wait 1");
            Assert.Equal("請輸入要搜尋的價格。", GameRun.Label(shown, "PopupInput(Clone)/Labels/Message"));

            // Typing and then Yes closes the input popup, and the result shows in an OK-only
            // popup.
            shown = game.Do("type PopupInput(Clone)/inputMessage_ " + typed, "tap PopupInput(Clone)/Buttons/Yes", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("PopupInput"));
            Assert.Equal(answer, GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // GiftBlockPopup: 선물함에서 유저가 보낸 선물을 골라 차단 -> 보낸 팀 이름; 확인은 BlockChat (GIFT_BLOCK) 을 보내고 그 알림
    [Fact]
    public void GiftBlockListsTheSenderAndBlocksOnOkay()
    {
        Dictionary<string, string> world = LoginTests.World();
        // One user gift (Type 1) from a single team, so the block list has one filled line and
        // From2 is empty.
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[{\"SeqID\":7,\"Type\":1,\"FromMasterName\":\"kim\",\"FromTeamName\":\"Incheon Waves\",\"GameMoney\":500," + NoCards + "}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // Block acts on the chosen gift, so slot 0 is picked first.
            game.Do("tap Buttons/GiftBox", "wait 1", "tap Buttons/AllClear", "tap Slots/0");
            List<string> shown = game.Do("tap Buttons/Block", "wait 1");
            Assert.Equal("Incheon Waves", GameRun.Label(shown, "GiftBlockPopup(Clone)/FromList/From1"));
            Assert.Equal("", GameRun.Label(shown, "GiftBlockPopup(Clone)/FromList/From2"));

            shown = game.Do("tap GiftBlockPopup(Clone)/Buttons/Okay", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("GiftBlockPopup"));
            // A "GameServer: <name>" line in Errors records a request the test server received.
            // Here it proves BlockChat went out.
            Assert.Contains(game.Errors, l => l.StartsWith("GameServer: BlockChat "));
            Assert.Equal("已封鎖 Incheon Waves 的禮物。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // 카드팩 팝업 (GiftCardPackPopup): 선물함에서 카드팩 선물을 받으면 받은 팩을 보이고, 확인으로 닫는다
    [Fact]
    public void ReceivingAPackShowsTheCardPackPopup()
    {
        Dictionary<string, string> world = LoginTests.World();
        // The same pack card goes in the gift list and in the ReceiveGift reply, so the popup
        // shows what the list offered.
        string pack = "[{\"m_cardInfo\":{\"m_index\":1500001,\"m_slotIdx\":2001,\"m_UID\":2001}}]";
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[{\"SeqID\":8,\"Type\":2,\"FromMasterName\":\"\",\"FromTeamName\":\"MaGu\",\"GameMoney\":0," + NoCards.Replace("\"packCards\":[]", "\"packCards\":" + pack) + "}]}";
        world["ReceiveGift"] = "{\"nResultCode\":0,\"nSeqID\":8,\"nGameMoney\":0,\"m_batterCards\":[],\"m_pitcherCards\":[],\"m_coachCards\":[],\"m_cheerCards\":[],\"m_itemCards\":[],\"packs\":" + pack + ",\"cashs\":[]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            Assert.Equal("Player Card Pack", GameRun.Label(game.Do("tap Buttons/GiftBox", "wait 1"), "Slots/0/Content"));
            List<string> shown = game.Do("tap Buttons/AllClear", "tap Slots/0", "tap Buttons/Take", "wait 1");
            Assert.Equal("Player Card Pack", GameRun.Label(shown, "GiftCardPackPopup(Clone)/grid_/CardBase(Clone)/cardNameLabel_"));
            // After taking, the gift leaves the box and slot 0 shows empty.
            Assert.Equal("", GameRun.Label(shown, "Slots/0/Content"));

            shown = game.Do("tap GiftCardPackPopup(Clone)/Buttons/OK", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("GiftCardPackPopup"));
        }
    }

    // CaptchaPopup (MessagePopup 의 캡챠): 트레이드 판매 목록의 엘리트 카드 (TradeUtil.IsNeedCaptchaGrade) 를 골라 구매 (TradeSlideSaleProductDetail.buyProduct_);
    // 틀린 글은 확인을 꺼 둔 채 (CaptchaPopup.OnChangeInput) 아무것도 하지 않고, 보인 글을 넣으면 확인이 구매를 묻는다
    // (구매 전의 판매 검색 답은 Trader.Res_TradeSearch 가 한 줄 이상일 때 구매로 이어 간다)
    [Fact]
    public void AnEliteCardAsksForTheCaptchaBeforeTheBuy()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["TradeRecommend"] = "[{\"nResultCode\":0,\"nPage\":1,\"nCount\":1,\"arrRecommendList\":[{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000,\"nRegTick\":1765000000,\"nMSRP\":3500}]},"
            + "{\"nResultCode\":0,\"nPage\":2,\"nCount\":0,\"arrRecommendList\":[]}]";
        world["TradeRegInterest"] = "{\"nResultCode\":0,\"option\":2,\"cardInterest\":[]}";
        world["v2tradecard"] = "{\"nResultCode\":0,\"cardIndex\":1215004,\"msrp\":3500,\"offerPrice\":3000}";
        world["v2tradecardaq"] = "{\"nResultCode\":0,\"cardaqInfo\":[{\"nSeqID\":11,\"nCardIndex\":1215004,\"nOfferPrice\":3000,\"nRegTick\":1765000000,\"sCName\":\"Daegu Lions\"},"
            + "{\"nSeqID\":19,\"nCardIndex\":1215004,\"nOfferPrice\":3200,\"nRegTick\":1765000100,\"sCName\":\"Incheon Waves\"}]}";
        // nGameMoneyLeft 1321 is the 4321 starting money less the 3000 offer price.
        world["TradeBuy"] = "{\"nResultCode\":0,\"nGameMoneyLeft\":1321,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215004,\"m_slotIdx\":999,\"m_UID\":9001}}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/Trade", "wait 2", "tap tradeListSaleProduct_/ScrollView/0", "wait 1");
            List<string> shown = game.Do("tap buyProduct_", "wait 1");
            Assert.Equal("請輸入下方顯示的文字。", GameRun.Label(shown, "PopupCaptcha(Clone)/Labels/Message"));
            string code = GameRun.Label(shown, "PopupCaptcha(Clone)/txtCaptcha_");
            // The test reads the shown code from the label instead of fixing it in advance; its
            // length is 3 or 4.
            Assert.InRange(code.Length, 3, 4);

            shown = game.Do("type PopupCaptcha(Clone)/inputMessage_ " + new string('0', code.Length), "tap PopupCaptcha(Clone)/Buttons/Yes", "wait 1");
            // A wrong entry keeps the same code rather than showing a new one.
            Assert.Equal(code, GameRun.Label(shown, "PopupCaptcha(Clone)/txtCaptcha_"));
            Assert.DoesNotContain(shown, l => l.Contains("PopupYesNoCard"));

            shown = game.Do("type PopupCaptcha(Clone)/inputMessage_ " + code, "tap PopupCaptcha(Clone)/Buttons/Yes", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("PopupCaptcha"));
            Assert.Equal("要以 3,000 購買這張卡片嗎？", GameRun.Label(shown, "PopupYesNoCard(Clone)/Labels/Message"));
            // TradeBuy must not be sent before the Yes below. The captcha only unlocks the
            // question.
            Assert.DoesNotContain(game.Errors, l => l.StartsWith("GameServer: TradeBuy "));

            shown = game.Do("tap Buttons/Yes", "wait 2");
            Assert.Equal("購買完成。", GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
        }
    }

    // ToolTipPopup: 로스터의 투수 목록, 잠재력 보기 (allBtnParent_/32) 에서 켜진 잠재력 (Poten0 -> OnButtonPotential) 을 누르면
    // TeamInfoRosterRoot 의 툴팁에 잠재력 설명; 2 초 뒤 스스로 닫힌다 (AutoClose)
    [Fact]
    public void ARosterPotentialShowsItsToolTipForTwoSeconds()
    {
        Dictionary<string, string> world = LoginTests.World();
        // One pitcher with m_potential_type 1, which the list shows as "Iron Arm".
        world["CardInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[],\"m_pitcherCards\":[{\"m_cardInfo\":{\"m_index\":1115001,\"m_slotIdx\":54,\"m_UID\":201},"
            + "\"m_commonInfo\":{\"m_curStamina\":850,\"m_enchantLv\":1,\"m_potential_type\":1,\"m_potential_point\":100}}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // Each pair opens a column (N0) and picks an item in it. The potential view is 32.
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Roster", "wait 2", "tap allBtnParent_/20", "tap allBtnParent_/22", "wait 1");
            List<string> shown = game.Do("tap allBtnParent_/30", "tap allBtnParent_/32", "wait 1");
            Assert.Equal("Iron Arm", GameRun.Label(shown, "PitcherList/ScrollView/0/Potential/Poten0/Label"));
            Assert.DoesNotContain(shown, l => l.Contains("ToolTipPopup"));

            shown = game.Do("tap PitcherList/ScrollView/0/Potential/Poten0", "wait 0.5");
            Assert.Equal("Stamina drains slower", GameRun.Label(shown, "ToolTipPopup(Clone)/Description1"));

            // Half a second plus two more passes the two-second auto close. The row label is
            // unchanged afterwards.
            shown = game.Do("wait 2");
            Assert.DoesNotContain(shown, l => l.Contains("ToolTipPopup"));
            Assert.Equal("Iron Arm", GameRun.Label(shown, "PitcherList/ScrollView/0/Potential/Poten0/Label"));
        }
    }
}
