using System.Collections.Generic;
using System.Linq;
using Xunit;

// 카드 성장: 카드 상세의 강화 탭 (ENCHANT_CARD: 레벨과 강화 능력치가 답대로, 6 강이면 자랑 -> CHAT),
// 잠재력 (POTEN_ENCHANT -> 룰렛); 그 밑의 규칙 (잠재력 상한, 베테랑 가능 카드, 합성 보존 타입)
public class GrowthTests
{
    // 1군 포수 Han Ji-ho (레어, 파워/송구 강화형): 보유 카드, 강화 5 레벨 5 회
    // count: 강화 횟수; items: 보관함 아이템 (아이템 번호 -> 남은 수)
    static Dictionary<string, string> World(string enchantReply, int count = 5, params int[] items)
    {
        Dictionary<string, string> world = LoginTests.World();
        // If "4321" does not occur in the login world's UserInfo, Replace leaves the text
        // unchanged and this line does nothing.
        world["UserInfo"] = world["UserInfo"].Replace("4321", "125000");
        // The first card always sits at slot 0 with UID 101. The replies below (nSlotIdx 0) and
        // the veteran replies (m_slotIdx 0, UID 101) point back at it.
        world["CardInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":0,\"m_UID\":101},"
            + "\"m_commonInfo\":{\"m_curPosition\":2,\"m_enchantLv\":5,\"m_enchantCount\":" + count + ",\"m_isOwned\":true}}]}";
        List<string> cards = new List<string>();
        // items is read in pairs of (item number, count left); a trailing odd value is ignored.
        // The first pair gets slot 1100 and UID 900, the second gets 1102 and 902. Replies that
        // use itemSlotIdx 1100 therefore refer to the first pair.
        for (int i = 0; i + 1 < items.Length; i += 2)
            cards.Add("{\"m_cardInfo\":{\"m_index\":" + items[i] + ",\"m_slotIdx\":" + (1100 + i) + ",\"m_UID\":" + (900 + i) + "},\"m_commonInfo\":{\"m_countRemain\":" + items[i + 1] + "}}");
        // This replaces any ReserveInfo from the login world. With no items it becomes an empty
        // cashs list.
        world["ReserveInfo"] = "{\"nResultCode\":0,\"cashs\":[" + string.Join(",", cards) + "]}";
        world["EnchantCard"] = enchantReply;
        world["PotentialEnchant"] = "{\"nResultCode\":0,\"nType\":2,\"nSlotIdx\":0,\"nGameMoneyLeft\":105000}";
        return world;
    }

    static List<string> ToEnchantTab(GameRun game)
    {
        LoginTests.ToLobby(game);
        // The card is opened from the roster. Only the output of the last Do, after switching to
        // tab 1, is returned to the caller.
        game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Roster", "wait 2", "tap BatterList/ScrollView/0", "wait 1", "tap DetailInfoBtn", "wait 1");
        return game.Do("tap Tabs/1", "wait 1");
    }

    const string Viewer = "EnchantUIController/EnchantUIViewer/";

    // 성공 (0) 이면 6 강, 능력치 +5, 자랑 팝업 -> 예: CHAT; 실패 (1) 면 레벨 그대로, 횟수만 하나 준다
    [Theory]
    [InlineData(0, "6", "+5")]
    [InlineData(1, "5", "+3")]
    public void EnchantingACardShowsTheNewLevelAndBragsAtSix(int resultCode, string level, string plus)
    {
        // The reply reports 115000 left, which is 10000 below the 125000 set in World.
        using (GameRun game = new GameRun(World("{\"nResultCode\":" + resultCode + ",\"nSlotIdx\":0,\"nGameMoneyLeft\":115000}")))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("5", GameRun.Label(shown, Viewer + "Level"));
            Assert.Equal("力量", GameRun.Label(shown, Viewer + "Subject0"));
            Assert.Equal("+3", GameRun.Label(shown, Viewer + "Value0"));

            shown = game.Do("tap EnchantUIViewer/Try", "wait 1", "tap Buttons/Yes", "wait 6");
            Assert.Equal(level, GameRun.Label(shown, Viewer + "Level"));
            Assert.Equal(plus, GameRun.Label(shown, Viewer + "Value1"));
            // The brag popup exists only on success. Otherwise Label gives null, which is not
            // equal to the name.
            Assert.Equal(resultCode == 0, GameRun.Label(shown, "PopupYesNoCard(Clone)/CardParent/CardBase(Clone)/cardNameLabel_") == "Han Ji-ho");
            if (resultCode == 0)
            {
                game.Do("tap Buttons/Yes", "wait 2");
                // Server calls are read from game.Errors lines that start with "GameServer: ". The
                // other tests check requests the same way.
                Assert.Contains(game.Errors, l => l.StartsWith("GameServer: Chat"));
            }
        }
    }

    // 서버가 강화를 거절하면 (코드 9) 오류 팝업, 카드는 그대로 5 강
    [Fact]
    public void AnEnchantTheServerRefusesLeavesTheCard()
    {
        using (GameRun game = new GameRun(World("{\"nResultCode\":9}")))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap EnchantUIViewer/Try", "wait 1", "tap Buttons/Yes", "wait 6");
            // The two spaces after the colon are part of the expected message text.
            Assert.Contains("Error Code :  9", GameRun.Label(shown, "Labels/Message"));
            Assert.Equal("5", GameRun.Label(shown, Viewer + "Level"));
        }
    }

    // 잠재력 열기: 게이지가 다 찬 카드 (100) 면 답이 오면 카드의 잠재력 이름들로 룰렛이 돌고, 확인으로 닫힌다
    [Fact]
    public void APotentialEnchantSpinsTheRoulette()
    {
        Dictionary<string, string> world = World("{\"nResultCode\":0,\"nSlotIdx\":0}");
        // Adding m_potentialPoint 100 relies on the exact text "\"m_isOwned\":true" that World
        // writes.
        world["CardInfo"] = world["CardInfo"].Replace("\"m_isOwned\":true", "\"m_isOwned\":true,\"m_potentialPoint\":100");
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("Speed Star", GameRun.Label(shown, "PotentialUIViewer/Slot1/Name"));
            shown = game.Do("tap PotentialUIViewer/Enchant", "wait 1", "tap Buttons/Yes", "wait 15");
            // The escaped backslash means the label holds a literal backslash and n, not a line
            // break.
            Assert.Equal("Speed\\nStar", GameRun.Label(shown, "PotentialRouletteEffect(Clone)/Slot1/Name"));
            shown = game.Do("tap PotentialRouletteEffect(Clone)/OK", "wait 1");
            // After OK the roulette clone is gone, so its label is absent and Label gives null.
            Assert.Null(GameRun.Label(shown, "PotentialRouletteEffect(Clone)/Slot1/Name"));
        }
    }

    // 아이템으로 강화: 강화 탭의 아이템 사용 -> 목록의 7 강 도전권 -> 예: ENCHANT_HIGH, 답대로 7 강
    [Fact]
    public void AHighLevelCouponFromTheItemListLiftsTheCardToSeven()
    {
        // The enchant reply is "{}" because only ENCHANT_HIGH is expected here. The reply's
        // itemSlotIdx 1100 and itemRemainCnt 1 match the single pair (1600201, 2).
        Dictionary<string, string> world = World("{}", 7, 1600201, 2);
        world["EnchantHigh"] = "{\"nResultCode\":0,\"nType\":1,\"nSlotIdx\":0,\"nCurEnchantLev\":7,\"itemSlotIdx\":1100,\"itemRemainCnt\":1}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap EnchantUIViewer/ItemUse", "wait 1");
            // The count shown comes straight from m_countRemain 2 in ReserveInfo.
            Assert.Equal("2", GameRun.Label(shown, "ItemUseListPopup(Clone)/List/Base(Clone)/Button/Count/LabelCount"));
            shown = game.Do("tap Base(Clone)/Button", "wait 1", "tap Buttons/Yes", "wait 6");
            Assert.Equal("7", GameRun.Label(shown, Viewer + "Level"));
        }
    }

    // 7 강 도전권 없이 (주입제만 있을 때) 목록의 도전권을 누르면: 꺼진 칸이라 확인도 ENCHANT_HIGH 도 없다
    [Fact]
    public void AHighEnchantWithoutItsCouponIsNotSent()
    {
        using (GameRun game = new GameRun(World("{}", 7, 1600205, 1)))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap EnchantUIViewer/ItemUse", "wait 1", "tap Base(Clone)/Button", "wait 1");
            // The coupon entry still appears, with a count of 0, because only 1600205 is held.
            Assert.Equal("0", GameRun.Label(shown, "ItemUseListPopup(Clone)/List/Base(Clone)/Button/Count/LabelCount"));
            Assert.DoesNotContain(shown, l => l.Contains("PopupYesNoItemCard(Clone)"));
            // Tapping Yes after the disabled entry proves that no stray confirm path sends the
            // request.
            game.Do("tap Buttons/Yes", "wait 2");
            Assert.DoesNotContain(game.Errors, l => l.StartsWith("GameServer: EnchantHigh"));
        }
    }

    // 레어 +6 주입제 (목록 4 번 칸): 5 강 카드면 예 -> ENCHANT_INJECT, 답대로 6 강; 이미 6 강이면 꺼진 칸이라 아무것도 안 간다
    [Theory]
    [InlineData(5, "6")]
    [InlineData(6, "6")]
    public void ARareInjectionLiftsAFiveToSix(int level, string after)
    {
        Dictionary<string, string> world = World("{}", 7, 1600205, 1);
        // Only the level changes. The count stays at 7 for both rows.
        world["CardInfo"] = world["CardInfo"].Replace("\"m_enchantLv\":5", "\"m_enchantLv\":" + level);
        world["EnchantInject"] = "{\"nResultCode\":0,\"nCardIdx\":1215001,\"nSlotIdx\":0,\"nCashIdx\":2,\"nCurEnchantLev\":6,\"itemSlotIdx\":1100,\"itemRemainCnt\":0}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            // "#4" selects the list entry that the comment above calls slot 4.
            List<string> shown = game.Do("tap EnchantUIViewer/ItemUse", "wait 1", "tap Base(Clone)/Button#4", "wait 1", "tap Buttons/Yes", "wait 6");
            // The request must appear only for the level-5 card. At level 6 the label keeps
            // showing "6" without any request.
            Assert.Equal(level == 5, game.Errors.Exists(l => l.StartsWith("GameServer: EnchantInject")));
            Assert.Equal(after, GameRun.Label(shown, Viewer + "Level"));
        }
    }

    // +5 서포트 점프 (목록 1 번 칸): 강화 안 한 카드 (0 회) 는 예 -> ENCHANT_BLASTER, 답 (종류 53) 대로 5 강; 강화 중 (2 회) 이면 꺼진 칸
    [Theory]
    [InlineData(0, "5")]
    [InlineData(2, "1")]
    public void ASupportJumpLiftsAFreshCardToFive(int count, string after)
    {
        Dictionary<string, string> world = World("{}", count, 1600207, 1);
        // A fresh card has count 0 and level 0. The refused case has count 2 and level 1, so its
        // expected "1" is the level left unchanged.
        world["CardInfo"] = world["CardInfo"].Replace("\"m_enchantLv\":5", "\"m_enchantLv\":" + (count == 0 ? 0 : 1));
        world["EnchantBlaster"] = "{\"nResultCode\":0,\"nType\":53,\"nSlotIdx\":0,\"itemSlotIdx\":1100,\"itemRemainCnt\":0}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap EnchantUIViewer/ItemUse", "wait 1", "tap Base(Clone)/Button#1", "wait 1", "tap Buttons/Yes", "wait 6");
            // At count 2 the entry is off, so no ENCHANT_BLASTER is sent and the level stays at 1.
            Assert.Equal(count == 0, game.Errors.Exists(l => l.StartsWith("GameServer: EnchantBlaster")));
            Assert.Equal(after, GameRun.Label(shown, Viewer + "Level"));
        }
    }

    // 강화 초기화권으로 초기화: 예 -> ENCHANT_CLEAR, 답이 오면 레벨이 0 으로
    [Fact]
    public void AnEnchantClearTicketResetsTheLevel()
    {
        Dictionary<string, string> world = World("{}", 5, 1600202, 1);
        world["EnchantClear"] = "{\"nResultCode\":0,\"nSlotIdx\":0,\"itemSlotIdx\":1100,\"itemRemainCnt\":0}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToEnchantTab(game);
            // The clear counter reflects the one 1600202 held, and it drops to 0 once
            // itemRemainCnt 0 comes back.
            Assert.Equal("1", GameRun.Label(shown, Viewer + "Clear/Count"));
            shown = game.Do("tap EnchantUIViewer/Clear", "wait 1", "tap Buttons/Yes", "wait 3");
            Assert.Equal("0", GameRun.Label(shown, Viewer + "Level"));
            Assert.Equal("0", GameRun.Label(shown, Viewer + "Clear/Count"));
        }
    }

    // 잠재 TF 보틀: 봉인된 잠재력의 게이지를 채운다 (POTEN_BLASTER)
    [Fact]
    public void APotentialBottleFillsTheGauge()
    {
        Dictionary<string, string> world = World("{}", 5, 1600204, 1);
        // A gauge of 30 stays below the 100 needed to open the potential, so Enchant starts
        // switched off.
        world["CardInfo"] = world["CardInfo"].Replace("\"m_isOwned\":true", "\"m_isOwned\":true,\"m_potentialPoint\":30");
        world["PotentialBlaster"] = "{\"nResultCode\":0,\"nSlotIdx\":0,\"itemSlotIdx\":1100,\"itemRemainCnt\":0}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("30", GameRun.Label(shown, "PotentialUIViewer/ExpValue"));
            Assert.Equal("1", GameRun.Label(shown, "PotentialUIViewer/BlasterCount"));
            // 게이지가 덜 찬 동안 잠재력 열기는 꺼져 있다
            Assert.Contains("switched off: PotentialUIViewer/Enchant", game.Do("tap PotentialUIViewer/Enchant"));
            shown = game.Do("tap PotentialUIViewer/Blaster", "wait 1", "tap Buttons/Yes", "wait 3");
            Assert.Equal("100", GameRun.Label(shown, "PotentialUIViewer/ExpValue"));
            Assert.Equal("0", GameRun.Label(shown, "PotentialUIViewer/BlasterCount"));
        }
    }

    // 잠재 초기화권: 열린 잠재력을 다시 봉인한다 (POTEN_CLEAR)
    [Fact]
    public void APotentialClearTicketSealsThePotentialAgain()
    {
        Dictionary<string, string> world = World("{}", 5, 1600203, 1);
        // m_potentialType 2 marks the potential as already opened, which gives the clear ticket
        // something to seal.
        world["CardInfo"] = world["CardInfo"].Replace("\"m_isOwned\":true", "\"m_isOwned\":true,\"m_potentialType\":2,\"m_potentialPoint\":100");
        world["PotentialClear"] = "{\"nResultCode\":0,\"nSlotIdx\":0,\"itemSlotIdx\":1100,\"itemRemainCnt\":0}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("1", GameRun.Label(shown, "PotentialUIViewer/ClearCount"));
            shown = game.Do("tap PotentialUIViewer/Clear", "wait 1", "tap Buttons/Yes", "wait 3");
            Assert.Contains(game.Errors, l => l.StartsWith("GameServer: PotentialClear"));
            Assert.Equal("0", GameRun.Label(shown, "PotentialUIViewer/ClearCount"));
        }
    }

    // 유망주 타자 (카드 번호 1900001: Incheon Wyverns 2014 포수, 성장형 1): 상세를 열면 기본 탭 대신 유망주 탭,
    // 대만판의 KBO 팀이라 이름은 MLB 이름 표에서 (14 Chen / 14 Wei Chen), 능력치는 ProspectStatTableBatter 의 줄대로
    [Fact]
    public void AProspectBatterOpensTheProspectTabWithItsTableData()
    {
        // This uses the plain login world, because World would add the regular batter card and
        // reserve items.
        Dictionary<string, string> world = LoginTests.World();
        world["CardInfo"] = "{\"nResultCode\":0,\"m_prospectBatterCards\":[{\"m_cardInfo\":{\"m_index\":1900001,\"m_slotIdx\":0,\"m_UID\":301},"
            + "\"m_commonInfo\":{\"m_curPosition\":2,\"m_isOwned\":true}}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Roster", "wait 2", "tap BatterList/ScrollView/0", "wait 1");
            List<string> shown = game.Do("tap DetailInfoBtn", "wait 1", "show");
            Assert.Equal("14 Chen", GameRun.Label(shown, "Common/NameKor"));
            Assert.Equal("14 Wei Chen", GameRun.Label(shown, "Common/NameEng"));
            Assert.Equal("Incheon Wyverns", GameRun.Label(shown, "Common/Desc1"));
            string abil = "PCDIabilities/Ability/Abil";
            // Assert.Equal compares the two sequences element by element, in order Abil0 to Abil4.
            Assert.Equal(new[] { "45", "52", "38", "41", "47" }, new[] { 0, 1, 2, 3, 4 }.Select(i => GameRun.Label(shown, abil + i + "/Value")));
        }
    }

    // 투수의 강화 탭: PlayerTable 의 강화 종류가 투수의 구종 (Kim Kwang-hyun 의 슬라이더, A) 이라 슬라이더와 직구를 올린다
    [Fact]
    public void APitchersEnchantTabShowsItsPitches()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["CardInfo"] = "{\"nResultCode\":0,\"m_pitcherCards\":[{\"m_cardInfo\":{\"m_index\":1115001,\"m_slotIdx\":54,\"m_UID\":201},\"m_commonInfo\":{\"m_enchantLv\":1,\"m_isOwned\":true}}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Roster", "wait 2", "tap allBtnParent_/20", "tap allBtnParent_/22", "wait 1");
            List<string> shown = game.Do("tap PitcherList/ScrollView/0", "wait 1", "tap DetailInfoBtn", "wait 1", "tap Tabs/1", "wait 1");
            Assert.Equal("Slider", GameRun.Label(shown, Viewer + "Subject0"));
            Assert.Equal("Fastball", GameRun.Label(shown, Viewer + "Subject1"));
        }
    }

    // 유망주 투수 (1360002: CPBL 의 Kaohsiung Eagles 2014 선발, 성장형 1): 이름은 CPBL 이름 표 (14 林志明), 잠재력은 ProspectPoten 2 -> Iron Arm,
    // 성장으로 더한 구종 (m_addedStuffIdx 3, 커브) 은 ProspectPitchAbility 의 선발 값 -12 + 61
    [Fact]
    public void AProspectPitcherShowsItsTableStuffsAndAddedPitch()
    {
        Dictionary<string, string> world = LoginTests.World();
        // m_addedStuffIdx 3 is the pitch added by growth. It shows up as the fourth pitch, Abil5.
        world["CardInfo"] = "{\"nResultCode\":0,\"m_prospectPitcherCards\":[{\"m_cardInfo\":{\"m_index\":1360002,\"m_slotIdx\":54,\"m_UID\":401},"
            + "\"m_commonInfo\":{\"m_curStamina\":520,\"m_isOwned\":true,\"m_potenType\":2},\"m_expandInfo\":{\"m_growthLv\":3,\"m_addedStuffIdx\":3}}]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Roster", "wait 2", "tap allBtnParent_/20", "tap allBtnParent_/22", "wait 1");
            List<string> shown = game.Do("tap PitcherList/ScrollView/0", "wait 1", "tap DetailInfoBtn", "wait 1", "show");
            Assert.Equal("14 林志明", GameRun.Label(shown, "Common/NameKor"));
            Assert.Equal("Kaohsiung Eagles", GameRun.Label(shown, "Common/Desc1"));
            Assert.Equal("Iron Arm", GameRun.Label(shown, "PCDIabilities/Growth/Poten0/Label"));
            string abil = "PCDIabilities/Ability/Abil";
            Assert.Equal(new[] { "直球", "滑球", "變速球", "曲球" }, new[] { 2, 3, 4, 5 }.Select(i => GameRun.Label(shown, abil + i + "/Subject")));
            // The last value, 49, is the added curve: -12 + 61 as stated above.
            Assert.Equal(new[] { "55", "49", "44", "49" }, new[] { 2, 3, 4, 5 }.Select(i => GameRun.Label(shown, abil + i + "/Value")));
        }
    }

    // 베테랑 탭: 포인트가 다 찬 (600 / 600) 레어 카드 (둘째 잠재력 Iron Arm) 의 성장 -> VETERAN_ENCHANT, 답이 오면 완료 패널
    // 둘째 잠재력이 없는 레어 카드 (Jung Woo-sung) 는 성장 버튼이 없다
    [Theory]
    [InlineData(1215001, true)]
    [InlineData(1215005, false)]
    public void AFullVeteranPointCardTurnsVeteran(int card, bool possible)
    {
        Dictionary<string, string> world = World("{}");
        // The first Replace depends on CardInfo ending in exactly "}}]}", which World's single
        // card does. It inserts m_expandInfo beside m_commonInfo.
        world["CardInfo"] = world["CardInfo"].Replace("}}]}", "},\"m_expandInfo\":{\"m_veteranPoint\":600}}]}").Replace("1215001", card.ToString());
        world["VeteranEnchant"] = "{\"nResultCode\":0,\"nSlotIdx\":0}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap Tabs/2", "wait 1");
            Assert.Equal("600 / 600", GameRun.Label(shown, "VeteranUIController/Basic/Point"));
            Assert.Equal(possible ? "Iron Arm" : "", GameRun.Label(shown, "VeteranUIController/Basic/Value3"));
            // The transfer description must be absent on the basic panel.
            Assert.Null(GameRun.Label(shown, "Basic/Transfer/Description"));
            Assert.Equal(possible, GameRun.Label(shown, "Basic/Possible/Growth/Label") != null);
            // The tap is also made when there is no Growth button, to show that nothing is sent in
            // that case.
            shown = game.Do("tap Possible/Growth", "wait 3");
            Assert.Equal(possible, game.Errors.Exists(l => l.StartsWith("GameServer: VeteranEnchant")));
            // The Growth label must be gone either way: either after success, or because it never
            // existed.
            Assert.Null(GameRun.Label(shown, "Basic/Possible/Growth/Label"));
        }
    }

    // 베테랑 포인트 변환권 (4000): 아이템 사용 -> 목록 첫 칸 -> 예: VETERAN_POINT_EXCHANGE, 답의 포인트로 600 / 600 이 되어 성장 가능
    // 서버가 거절하면 (코드 4) 오류 팝업, 포인트는 그대로
    [Theory]
    [InlineData(0, "600 / 600")]
    [InlineData(4, "300 / 600")]
    public void AVeteranPointTicketFillsThePoints(int resultCode, string point)
    {
        Dictionary<string, string> world = World("{}", 5, 1600206, 1);
        world["CardInfo"] = world["CardInfo"].Replace("}}]}", "},\"m_expandInfo\":{\"m_veteranPoint\":300}}]}");
        // The reply carries the card at 600 and the item at 0 left. With code 4 the point must
        // still read 300, so the card data in a refused reply is not applied.
        world["VeteranPointExchange"] = "{\"nResultCode\":" + resultCode + ",\"nSlotIdx\":0,\"nAddedVeteranPoint\":300,\"itemSlotIdx\":1100,\"itemRemainCnt\":0,"
            + "\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":0,\"m_UID\":101},\"m_expandInfo\":{\"m_veteranPoint\":600}}],"
            + "\"m_cashCards\":[{\"m_cardInfo\":{\"m_index\":1600206,\"m_slotIdx\":1100,\"m_UID\":900},\"m_commonInfo\":{\"m_countRemain\":0}}]}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            List<string> shown = game.Do("tap Tabs/2", "wait 1");
            Assert.Equal("300 / 600", GameRun.Label(shown, "VeteranUIController/Basic/Point"));
            shown = game.Do("tap Transfer/ItemUse", "wait 1");
            Assert.Equal("1", GameRun.Label(shown, "ItemUseListPopup(Clone)/List/Base(Clone)/Button/Count/LabelCount"));
            shown = game.Do("tap Base(Clone)/Button", "wait 1", "tap Buttons/Yes", "wait 3");
            // The request is sent for both result codes; only the outcome differs.
            Assert.Contains(game.Errors, l => l.StartsWith("GameServer: VeteranPointExchange"));
            Assert.Equal(point, GameRun.Label(shown, "VeteranUIController/Basic/Point"));
            if (resultCode == 0)
                Assert.NotNull(GameRun.Label(shown, "Basic/Possible/Growth/Label"));
            else
                Assert.Contains("Error Code :  4", GameRun.Label(shown, "Labels/Message"));
        }
    }

    // 베테랑 이적: 이적 -> 빈 칸 -> 예비 타자를 골라 선택 완료 (Select/0) -> 확인: VETERAN_POINT, 답의 포인트 (339) 로
    // 카드를 고르기 전의 확인은 아무것도 보내지 않는다
    [Fact]
    public void FeedingAReserveCardAddsVeteranPoints()
    {
        Dictionary<string, string> world = World("{}");
        world["CardInfo"] = world["CardInfo"].Replace("}}]}", "},\"m_expandInfo\":{\"m_veteranPoint\":300}}]}");
        world["ReserveInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1225010,\"m_slotIdx\":1000,\"m_UID\":401},\"m_commonInfo\":{\"m_curPosition\":6}}]}";
        // The new total, 339, comes from the reply's card and is not computed by the client.
        world["VeteranPoint"] = "{\"nResultCode\":0,\"nSourceCardCnt\":1,\"nSourceSlotIdx\":[1000],\"nTargetSlotIdx\":0,\"fLucky\":1.0,"
            + "\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":0,\"m_UID\":101},\"m_expandInfo\":{\"m_veteranPoint\":339}}]}";
        using (GameRun game = new GameRun(world))
        {
            ToEnchantTab(game);
            // Confirm before a card is picked must leave the points at 300 and send nothing.
            List<string> shown = game.Do("tap Tabs/2", "wait 1", "tap Transfer/Food", "wait 1", "tap Transfer/Confirm", "wait 2");
            Assert.Equal("300 / 600", GameRun.Label(shown, "VeteranUIController/Transfer/Point"));
            Assert.DoesNotContain(game.Errors, l => l.StartsWith("GameServer: VeteranPoint"));
            shown = game.Do("tap Transfer/Slots/0", "wait 1");
            Assert.Equal("預設", GameRun.Label(shown, "Food/Sort/1/Label"));
            Assert.Equal("Bae Joon-ki", GameRun.Label(shown, "Food/ScrollView/0/CardBase(Clone)/cardNameLabel_"));
            shown = game.Do("tap Food/ScrollView/0", "wait 1", "tap Select/0", "wait 1");
            Assert.Equal("Bae Joon-ki", GameRun.Label(shown, "Transfer/Slots/CardBase(Clone)/cardNameLabel_"));
            shown = game.Do("tap Transfer/Confirm", "wait 8");
            Assert.Contains(game.Errors, l => l.StartsWith("GameServer: VeteranPoint"));
            Assert.Equal("339 / 600", GameRun.Label(shown, "VeteranUIController/Transfer/Point"));
            // After the feed the slot is emptied, so no name is left in it.
            Assert.Null(GameRun.Label(shown, "Transfer/Slots/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // 합성 룰렛: 보통 투수 셋 (Lim Chan-kyu) 을 자동으로 채워 합성 -> RECYCLE_CARD, 답의 레어 투수 (Yang Hyeon-jong) 로 룰렛이 돌고 결과 팝업;
    // 레어 결과의 룰렛 (S.NN) 은 레어 이상 카드로만 채워진다: 보통 (Lim Chan-kyu, Jeong Woo-ram) 과 스페셜 (Go Woo-suk, Ahn Woo-jin) 은 없다
    // 세 장을 채우기 전의 합성은 아무것도 보내지 않는다
    static Dictionary<string, string> FusionWorld()
    {
        Dictionary<string, string> world = LoginTests.World();
        List<string> pitchers = new List<string>();
        // There are three identical pitchers with UIDs slot - 500 (503, 510, 511). These do not
        // collide with the item card's UID 507.
        foreach (int slot in new[] { 1003, 1010, 1011 })
            pitchers.Add("{\"m_cardInfo\":{\"m_index\":1125007,\"m_slotIdx\":" + slot + ",\"m_UID\":" + (slot - 500) + "},\"m_commonInfo\":{\"m_curStamina\":800}}");
        world["ReserveInfo"] = "{\"nResultCode\":0,\"m_pitcherCards\":[" + string.Join(",", pitchers) + "],"
            + "\"m_itemCards\":[{\"m_cardInfo\":{\"m_index\":1400003,\"m_slotIdx\":1006,\"m_UID\":507}}]}";
        // SlotIdxs names the three consumed pitchers. recyclerSlot 1006 with recyclerRemains 2
        // refers to the item card at slot 1006.
        world["RecycleCard"] = "{\"nResultCode\":0,\"nPlayer\":1,\"nLeague\":1,\"SlotIdxs\":[1003,1010,1011],"
            + "\"m_pitcherCards\":[{\"m_cardInfo\":{\"m_index\":1115002,\"m_slotIdx\":1012,\"m_UID\":520},\"m_commonInfo\":{\"m_curStamina\":800}}],"
            + "\"recyclerSlot\":1006,\"recyclerRemains\":2,\"gemLeft\":25}";
        return world;
    }

    // 룰렛의 카드 이름들 (돌고 있는 동안 여러 번 본다)
    static List<string> RouletteNames(GameRun game, int looks)
    {
        List<string> names = new List<string>();
        // Each look waits one second and collects every card name shown. Repeats are kept, so a
        // name seen twice is listed twice.
        for (int i = 0; i < looks; i++)
            foreach (string line in game.Do("wait 1"))
                if (line.StartsWith("label UI Root/CardFusionPopup(Clone)/cardGrid_/") && line.Contains("/cardNameLabel_ = "))
                    names.Add(line.Substring(line.IndexOf(" = ") + 3));
        return names;
    }

    [Fact]
    public void AFusionToARareCardSpinsTheRoulette()
    {
        using (GameRun game = new GameRun(FusionWorld()))
        {
            LoginTests.ToLobby(game);
            // FusionButton pressed before any slot is filled must not reach the server.
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Fusion", "wait 2", "tap FusionButton", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.DoesNotContain(game.Errors, l => l.StartsWith("GameServer: RecycleCard"));
            game.Do("tap PitcherAuto", "wait 1", "tap FusionButton", "wait 1", "tap Buttons/Yes");
            List<string> names = RouletteNames(game, 8);
            Assert.Contains("Yang Hyeon-jong", names);
            Assert.Contains(names, n => n.StartsWith("Rare Arm"));
            foreach (string other in new[] { "Lim Chan-kyu", "Jeong Woo-ram", "Go Woo-suk", "Ahn Woo-jin" })
                Assert.DoesNotContain(other, names);
            List<string> shown = game.Do("wait 15");
            Assert.Equal("Yang Hyeon-jong", GameRun.Label(shown, "PopupOKOnlyCard(Clone)/CardParent/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // 구원 투수 셋 (Jeong Woo-ram) 의 합성: 룰렛을 채울 레전드, 엘리트 투수가 모두 선발이라 구원 투수 걸러 내기에 맞는 카드가 없어도
    // 게임이 멈추지 않고 (열 장이 안 되는 목록도 돌아) 결과 팝업이 뜬다
    [Fact]
    public void AFusionOfReliefPitchersStillEndsInTheResult()
    {
        Dictionary<string, string> world = FusionWorld();
        // Only the reserve pitchers change. The RecycleCard reply still returns 1115002.
        world["ReserveInfo"] = world["ReserveInfo"].Replace("1125007", "1115004");
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // The run happens on another task so that a hung game fails the Wait after 120 s
            // instead of blocking the test run.
            System.Threading.Tasks.Task<List<string>> spin = System.Threading.Tasks.Task.Run(() => game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Fusion", "wait 2",
                "tap PitcherAuto", "wait 1", "tap FusionButton", "wait 1", "tap Buttons/Yes", "wait 23"));
            // Assert.True fails before spin.Result is read, so Result is never awaited on a hung
            // task.
            Assert.True(spin.Wait(System.TimeSpan.FromSeconds(120)), "the roulette froze the game");
            Assert.Equal("Yang Hyeon-jong", GameRun.Label(spin.Result, "PopupOKOnlyCard(Clone)/CardParent/CardBase(Clone)/cardNameLabel_"));
        }
    }

    // 자동 채우기 옵션: 보통 9 -> 8, 레어 0 -> 1, 확인이면 합성 화면의 수가 바뀌고; 레어 투수가 없으니 자동 채우기는 경고만 하고 칸을 비워 둔다
    [Fact]
    public void TheAutoPackOptionAsksForARareTheReserveLacks()
    {
        using (GameRun game = new GameRun(FusionWorld()))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_Fusion", "wait 2");
            // Buttons/0 lowers the normal count from 9 to 8 and Buttons/5 raises the rare count
            // from 0 to 1, as the comment above says.
            List<string> shown = game.Do("tap PackOption", "wait 1", "tap FusionAutoPackOptionPopup(Clone)/Buttons/0", "tap FusionAutoPackOptionPopup(Clone)/Buttons/5",
                "tap FusionAutoPackOptionPopup(Clone)/Buttons/Okay", "wait 1");
            Assert.Equal("8", GameRun.Label(shown, "TeamInfoFusionRoot/autoPackNormalLabel_"));
            Assert.Equal("1", GameRun.Label(shown, "TeamInfoFusionRoot/autoPackRareLabel_"));
            shown = game.Do("tap PitcherAuto", "wait 1");
            Assert.Contains("稀有 1張", GameRun.Label(shown, "Labels/Message"));
            // The first fusion slot stays empty, because no rare pitcher exists to fill it.
            Assert.Null(GameRun.Label(shown, "fusionSlotRootParent_/0/0/cardNameLabel_"));
        }
    }

    // 베테랑 포인트: 먹이 등급의 기본점 (레어 30) 에 같은 선수 +30%, 같은 선수 같은 해 같은 팀 같은 등급 +150%, 같은 포지션 +10%, 같은 팀 +20%
    [Theory]
    [InlineData(15001, 2015, 3, 2, 15001, 2015, 2, 93)]
    [InlineData(15002, 2015, 3, 2, 15001, 2015, 2, 39)]
    [InlineData(15002, 2014, 3, 4, 15001, 2015, 7, 30)]
    public void AVeteranPointGrowsWithHowAlikeTheCardsAre(int sourceSindex, int sourceYear, int sourceGrade, int sourcePos, int targetSindex, int targetYear, int targetTeam, int point)
    {
        float lucky = 0;
        // The bonuses add to the base instead of multiplying. Row 1: 30 × (1 + 0.3 + 1.5 + 0.1 +
        // 0.2) = 93. Row 2 has only position and team: 30 × 1.3 = 39. Row 3 has no bonus at all:
        // 30.
        Assert.Equal(point, VeteranUtil.GetVeteranPoint(2, sourceYear, sourceGrade, sourceSindex, 1215001, sourcePos, 0,
            targetTeam, targetYear, 3, targetSindex, 1215001, 2, 0, false, ref lucky, false));
    }

    // 잠재력 게이지의 상한: 스페셜 (2) 은 70, 그 밖의 등급은 100
    [Theory]
    [InlineData(2, 70)]
    [InlineData(3, 100)]
    public void APotentialsCapDependsOnTheGrade(int grade, int cap)
    {
        Assert.Equal(cap, AbilityUtil.GetMaxPotenPoint(grade));
    }

    // 베테랑이 될 수 있는 카드: 레어 이상이고 둘째 잠재력이 있어야; 라이브 카드는 안 된다
    [Theory]
    [InlineData(3, 3001, true)]
    [InlineData(3, 0, false)]
    [InlineData(2, 3001, false)]
    public void OnlyRareOrBetterCardsWithASecondPotentialTurnVeteran(int grade, int potential2, bool enable)
    {
        // The third row is a grade-2 card that has a second potential, and it is still refused on
        // grade alone.
        Assert.Equal(enable, VeteranUtil.IsVeteranEnableCard(grade, potential2));
    }
}
