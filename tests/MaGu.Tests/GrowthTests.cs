using System.Collections.Generic;
using Xunit;

// 6, 7. 카드 성장: 카드 상세의 강화 탭 (ENCHANT_CARD: 레벨과 강화 능력치가 답대로, 6 강이면 자랑 -> CHAT),
// 잠재력 (POTEN_ENCHANT -> 룰렛); 그 밑의 규칙 (잠재력 상한, 베테랑 가능 카드, 합성 보존 타입)
public class GrowthTests
{
    // 1군 포수 Han Ji-ho (레어, 파워/송구 강화형): 보유 카드, 강화 5 레벨 5 회
    static Dictionary<string, string> World(string enchantReply)
    {
        Dictionary<string, string> world = LoginTests.World();
        world["UserInfo"] = world["UserInfo"].Replace("4321", "125000");
        world["CardInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[{\"m_cardInfo\":{\"m_index\":1215001,\"m_slotIdx\":0,\"m_UID\":101},"
            + "\"m_commonInfo\":{\"m_curPosition\":2,\"m_enchantLv\":5,\"m_enchantCount\":5,\"m_isOwned\":true}}]}";
        world["EnchantCard"] = enchantReply;
        world["PotentialEnchant"] = "{\"nResultCode\":0,\"nType\":2,\"nSlotIdx\":0,\"nGameMoneyLeft\":105000}";
        return world;
    }

    static List<string> ToEnchantTab(GameRun game)
    {
        LoginTests.ToLobby(game);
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
        using (GameRun game = new GameRun(World("{\"nResultCode\":" + resultCode + ",\"nSlotIdx\":0,\"nGameMoneyLeft\":115000}")))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("5", GameRun.Label(shown, Viewer + "Level"));
            Assert.Equal("力量", GameRun.Label(shown, Viewer + "Subject0"));
            Assert.Equal("+3", GameRun.Label(shown, Viewer + "Value0"));

            shown = game.Do("tap EnchantUIViewer/Try", "wait 1", "tap Buttons/Yes", "wait 6");
            Assert.Equal(level, GameRun.Label(shown, Viewer + "Level"));
            Assert.Equal(plus, GameRun.Label(shown, Viewer + "Value1"));
            Assert.Equal(resultCode == 0, GameRun.Label(shown, "PopupYesNoCard(Clone)/CardParent/CardBase(Clone)/cardNameLabel_") == "Han Ji-ho");
            if (resultCode == 0)
            {
                game.Do("tap Buttons/Yes", "wait 2");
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
            Assert.Contains("Error Code :  9", GameRun.Label(shown, "Labels/Message"));
            Assert.Equal("5", GameRun.Label(shown, Viewer + "Level"));
        }
    }

    // 잠재력 열기: 답이 오면 카드의 잠재력 이름들로 룰렛이 돌고, 확인으로 닫힌다
    [Fact]
    public void APotentialEnchantSpinsTheRoulette()
    {
        using (GameRun game = new GameRun(World("{\"nResultCode\":0,\"nSlotIdx\":0}")))
        {
            List<string> shown = ToEnchantTab(game);
            Assert.Equal("Speed Star", GameRun.Label(shown, "PotentialUIViewer/Slot1/Name"));
            shown = game.Do("tap PotentialUIViewer/Enchant", "wait 1", "tap Buttons/Yes", "wait 15");
            Assert.Equal("Speed\\nStar", GameRun.Label(shown, "PotentialRouletteEffect(Clone)/Slot1/Name"));
            shown = game.Do("tap PotentialRouletteEffect(Clone)/OK", "wait 1");
            Assert.Null(GameRun.Label(shown, "PotentialRouletteEffect(Clone)/Slot1/Name"));
        }
    }

    // 잠재력 게이지의 상한: 스페셜 (2) 은 70, 그 밖의 등급은 100
    [Theory]
    [InlineData(2, 70)]
    [InlineData(3, 100)]
    [InlineData(0, 100)]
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
        Assert.Equal(enable, VeteranUtil.IsVeteranEnableCard(grade, potential2));
    }
}
