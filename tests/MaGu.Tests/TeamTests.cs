/*
 * Drives the team info screens through GameRun with server answers built as JSON strings. Card,
 * Bat and Pit assemble single card objects, Team places them in the CardInfo, ReserveInfo and
 * InvenInfo answers on top of LoginTests.World, and ToScene logs in, opens a team info sub menu
 * and returns what was shown. The tests then tap through lists, popups and sort dials and read
 * labels back by path, with Rows collecting one column of a list until its first missing row. The
 * fusion tests also stub the RecycleCard answer to check which cards and gems the screen keeps or
 * replaces.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// 팀 정보: 로스터 목록 (1군, 예비, 창고: 타자 / 투수 / 스태프, 정렬, 세트덱, 포지션), 카드 상세 팝업,
// 아이템 목록과 카드 합성 (RECYCLE_CARD: 쓴 카드가 빠지고 새 카드와 보석이 답대로)
public class TeamTests
{
    /// <summary>
    /// The UID is 7000 plus the slot, so slot 3 gives 7003, and cards with distinct slots also get
    /// distinct UIDs.
    /// </summary>
    static string Card(int index, int slot, string common)
    {
        return "{\"m_cardInfo\":{\"m_index\":" + index + ",\"m_slotIdx\":" + slot + ",\"m_UID\":" + (7000 + slot) + "},\"m_commonInfo\":{" + common + "}}";
    }

    static string Bat(int index, int slot, int position)
    {
        // The position is the raw code the roster turns into a label: the roster test expects
        // codes 2 to 9 to show C through RF and code 1 to show DH.
        return Card(index, slot, "\"m_curPosition\":" + position);
    }

    static string Pit(int index, int slot, int stamina)
    {
        // Stamina is stored times ten, so 85 becomes 850; the pitcher list is expected to show it
        // back as 85/85.
        return Card(index, slot, "\"m_curStamina\":" + stamina * 10);
    }

    // 1군 타선 9 명과 선발 5 명은 모두 2015 Seoul Comets; 3B 의 Choi 는 1B 이중 포지션 훈련을 마쳤다 (3 번, 8 퍼센트)
    static readonly string[] Lineup =
    {
        Bat(1215001, 0, 2), Bat(1215002, 1, 3), Bat(1215003, 2, 4),
        Bat(1215004, 3, 5).Replace("}}", "},\"m_extendInfo\":{\"m_training_count\":3,\"m_training1_Percent\":3,\"m_training2_Percent\":3,\"m_training3_Percent\":2}}"),
        Bat(1215005, 4, 6), Bat(1215006, 5, 7), Bat(1215007, 6, 8), Bat(1215008, 7, 9), Bat(1215009, 8, 1),
    };

    // 예비: 팀, 해, 등급, 포지션이 다른 타자 넷, 투수 하나, 아이템 둘; 창고: 타자 하나
    const string Reserve = "{\"nResultCode\":0,\"m_batterCards\":[BATTERS],"
        + "\"m_pitcherCards\":[{\"m_cardInfo\":{\"m_index\":1125006,\"m_slotIdx\":1004,\"m_UID\":7104},\"m_commonInfo\":{\"m_curStamina\":800}}],"
        + "\"m_itemCards\":[{\"m_cardInfo\":{\"m_index\":1400001,\"m_slotIdx\":1005,\"m_UID\":7105}},{\"m_cardInfo\":{\"m_index\":1400002,\"m_slotIdx\":1006,\"m_UID\":7106}}]}";

    static Dictionary<string, string> Team(IEnumerable<string> lineup, string reserveBatters)
    {
        // Starts from LoginTests.World and replaces only the card answers.
        Dictionary<string, string> world = LoginTests.World();
        // Five starters with stamina 85, 82, 60, 55 and 58: starter k gets index 1115001 + k and
        // slot 54 + k, so the first is 1115001 in slot 54. The single staff card sits in slot 119.
        world["CardInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[" + string.Join(",", lineup) + "],\"m_pitcherCards\":["
            + string.Join(",", new[] { 85, 82, 60, 55, 58 }.Select((s, k) => Pit(1115001 + k, 54 + k, s))) + "],"
            + "\"m_coachCards\":[" + Card(1710001, 119, "\"m_enchantLv\":1") + "]}";
        // The BATTERS placeholder in Reserve is swapped for the caller's batter list; the reserve
        // pitcher and the two item cards stay the same in every world.
        world["ReserveInfo"] = Reserve.Replace("BATTERS", reserveBatters);
        // The one warehouse batter shares card index 1215003 with lineup slot 2 but has its own
        // slot 512, so the detail test can select the warehouse copy.
        world["InvenInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[" + Bat(1215003, 512, 4) + "]}";
        return world;
    }

    static Dictionary<string, string> Team()
    {
        // Default reserve of four batters in slots 1000 to 1003, in the order the roster test
        // expects to list them.
        return Team(Lineup, string.Join(",", Bat(1225010, 1000, 6), Bat(1225011, 1001, 8), Bat(1215012, 1002, 3), Bat(1225013, 1003, 5)));
    }

    static List<string> ToScene(GameRun game, string subMenu)
    {
        LoginTests.ToLobby(game);
        // ToLobby must come first, since the TeamInfo button is tapped from the lobby; the
        // two-second wait comes before the shown lines are returned.
        return game.Do("tap Buttons/TeamInfo", "tap SubMenuButton_" + subMenu, "wait 2");
    }

    // 목록 LIST 의 줄마다 LABEL 의 글
    static List<string> Rows(List<string> shown, string list, string label)
    {
        List<string> rows = new List<string>();
        // The row index is rows.Count, so the loop reads rows 0, 1, 2 in turn and stops at the
        // first row whose label is null; a missing middle row hides every row after it.
        for (string text; (text = GameRun.Label(shown, list + "/ScrollView/" + rows.Count + "/" + label)) != null; )
            rows.Add(text);
        return rows;
    }

    [Fact]
    public void TheRosterListsTheDeckTheReserveAndTheSetDeck()
    {
        using (GameRun game = new GameRun(Team()))
        {
            List<string> shown = ToScene(game, "Roster");
            Assert.Equal("TeamInfoRoster", GameRun.Scene(shown));
            Assert.Equal(new[] { "Han Ji-ho", "Park Tae-min", "Lee Seung-woo", "Choi Dong-hyun", "Jung Woo-sung", "Kang Min-ho", "Yoon Jae-won", "Oh Sang-hoon", "Seo Hyun-woo" },
                Rows(shown, "BatterList", "Info/Name").Take(9));
            Assert.Equal(new[] { "C", "1B", "2B", "3B", "SS", "LF", "CF", "RF", "DH" }, Rows(shown, "BatterList", "Info/Position").Take(9));
            // Row 3 is the 3B batter with the finished dual-position training; 88 is the base
            // power that the detail test raises to 90 at 1B.
            Assert.Equal("88", GameRun.Label(shown, "BatterList/ScrollView/3/Ability/Pow"));
            // Row 9, just past the nine lineup rows, carries the reserve slot label.
            Assert.Equal("候補", GameRun.Label(shown, "BatterList/ScrollView/9/Slot"));
            Assert.Equal("2015 Seoul Comets", GameRun.Label(shown, "TopSetDeck/Name"));

            // As the asserts show, tapping allBtnParent_/20 and then /22 switches the list to
            // pitchers; /23 below gives staff and /21 batters.
            shown = game.Do("tap allBtnParent_/20", "tap allBtnParent_/22", "wait 1");
            Assert.Equal(new[] { "Kim Kwang-hyun", "Yang Hyeon-jong", "Go Woo-suk", "Jeong Woo-ram", "Won Jong-hyun" }, Rows(shown, "PitcherList", "Info/Name").Take(5));
            Assert.Equal("85/85", GameRun.Label(shown, "PitcherList/ScrollView/0/Ability/Value0"));

            shown = game.Do("tap allBtnParent_/20", "tap allBtnParent_/23", "wait 1");
            Assert.Equal("Lee Sang-gun", GameRun.Label(shown, "StaffList/ScrollView/0/Info/Name"));
            Assert.Equal("Small Ball", GameRun.Label(shown, "StaffList/ScrollView/0/Leadership/Coach/Leader0/Label"));

            // Buttons 10 then 14 switch to the reserve cards, and 20 then 21 bring back the batter
            // list, so only the four reserve batters are listed.
            shown = game.Do("tap allBtnParent_/10", "tap allBtnParent_/14", "wait 1", "tap allBtnParent_/20", "tap allBtnParent_/21", "wait 1");
            Assert.Equal("預備", GameRun.Label(shown, "Header/Label0"));
            Assert.Equal(new[] { "Bae Joon-ki", "Ryu Seong-min", "Noh Gun-woo", "Kim Dong-joo" }, Rows(shown, "BatterList", "Info/Name"));
        }
    }

    [Fact]
    public void ACardOpensItsDetailAndShowsItAtItsSecondPosition()
    {
        using (GameRun game = new GameRun(Team()))
        {
            ToScene(game, "Roster");
            // Row 3 is selected first because the detail button opens the selected card.
            List<string> shown = game.Do("tap BatterList/ScrollView/3", "wait 1", "tap DetailInfoBtn", "wait 1");
            Assert.Equal("Choi Dong-hyun", GameRun.Label(shown, "Common/NameKor"));
            Assert.Equal("Seoul Comets", GameRun.Label(shown, "Common/Desc0"));
            // Position/1 holds the card's own position and Position/0 the trained second one.
            Assert.Equal("三壘手", GameRun.Label(shown, "Position/1/Label"));
            Assert.Equal("一壘手", GameRun.Label(shown, "Position/0/Label"));
            Assert.Equal("88", GameRun.Label(shown, "Abil0/Value"));
            Assert.Equal("Speed Star", GameRun.Label(shown, "PCDIabilities/Potential/0/Label"));

            // 둘째 포지션 (1B): DualPositionTable 의 3B -> 1B 가감 (파워 +2, 스피드 -3)
            shown = game.Do("tap Position/0", "wait 1");
            // 88 plus the power bonus of 2 gives 90.
            Assert.Equal("90", GameRun.Label(shown, "Abil0/Value"));
            // After the speed drop of 3, 63 means a base speed of 66 at 3B.
            Assert.Equal("63", GameRun.Label(shown, "Abil2/Value"));

            // 수비 분석: 1군 타자들이 지금 포지션의 자리에 (LF, CF, RF, SS, 2B, 3B, 1B, C 순)
            shown = game.Do("tap CardDetailInfoPopup(Clone)/Close", "wait 1", "tap allBtnParent_/30", "tap allBtnParent_/35", "wait 1");
            // In that order slot 5 is 3B and slot 7 is C, so the batter with position code 5 and
            // the one with code 2 land there; the trained 1B does not move the 3B batter.
            Assert.Equal("Choi Dong-hyun", GameRun.Label(shown, "plyaerObjectParent_/5/PlayerInfo/Name"));
            Assert.Equal("Han Ji-ho", GameRun.Label(shown, "plyaerObjectParent_/7/PlayerInfo/Name"));

            // 창고 카드는 골라져도 상세 버튼이 꺼져 있다
            shown = game.Do("tap allBtnParent_/10", "tap allBtnParent_/15", "wait 1", "tap BatterList/ScrollView/0", "wait 1", "tap DetailInfoBtn", "wait 1");
            // Warehouse row 0 is the slot-512 copy of card 1215003; it still reaches the
            // DetailToggle card view while the detail button is off.
            Assert.Equal("Lee Seung-woo", GameRun.Label(shown, "DetailToggle/Card/CardBase(Clone)/cardNameLabel_"));
            // Switched-off buttons appear in the shown lines in this form.
            Assert.Contains("switched off: DetailInfoBtn", shown);
        }
    }

    [Fact]
    public void TheItemScreenListsItemsAndARecycleReplacesTheCards()
    {
        // Three reserve batters with 1215 indexes (1215012, 1215003, 1215008) plus 1225011, which
        // the auto fill below leaves out.
        Dictionary<string, string> world = Team(Lineup, string.Join(",", Bat(1215012, 1000, 3), Bat(1215003, 1001, 4), Bat(1215008, 1002, 9), Bat(1225011, 1003, 8)));
        // The recycle answer holds one new batter, card 1215006 in slot 1007, and 9 gems left,
        // which the jewel label shows as x9.
        world["RecycleCard"] = "{\"nResultCode\":0,\"nPlayer\":2,\"nLeague\":1,\"m_batterCards\":[" + Bat(1215006, 1007, 7) + "],\"gemLeft\":9}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToScene(game, "Item");
            // The two item cards from the fixed Reserve answer, 1400001 and then 1400002.
            Assert.Equal(new[] { "Maple Bat", "Spike Shoes" }, Rows(shown, "TeamInfoItemRoot", "cardNameLabel_"));
            shown = game.Do("tap TeamInfoItemRoot/ScrollView/1", "wait 1");
            Assert.Equal("Shoes for stealing bases.", GameRun.Label(shown, "ItemInfoPopup(Clone)/description2_"));

            // Buttons 00 then 03 open the fusion screen, as the slot checks that follow show.
            game.Do("tap ItemInfoPopup(Clone)/Close", "tap allBtnParent_/00", "tap allBtnParent_/03", "wait 2");
            // BatterAuto fills fusion slots 0 to 2 with cards 1215012, 1215003 and 1215008 in that
            // order; each slot's label path repeats the slot index twice.
            shown = game.Do("tap BatterAuto", "wait 1");
            Assert.Equal(new[] { "Noh Gun-woo", "Lee Seung-woo", "Oh Sang-hoon" },
                Enumerable.Range(0, 3).Select(i => GameRun.Label(shown, "fusionSlotRootParent_/" + i + "/" + i + "/cardNameLabel_")));
            shown = game.Do("tap FusionButton", "wait 1", "tap Buttons/Yes", "wait 2");
            // The result popup shows the card from the RecycleCard answer.
            Assert.Equal("Kang Min-ho", GameRun.Label(shown, "PopupOKOnlyCard(Clone)/CardParent/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("x9", GameRun.Label(shown, "jewelReserveCountLbl_"));

            // Buttons 00 then 01 return to the roster and 10 then 14 show the reserve again.
            shown = game.Do("tap Buttons/OK", "tap allBtnParent_/00", "tap allBtnParent_/01", "wait 2", "tap allBtnParent_/10", "tap allBtnParent_/14", "wait 1");
            // Only 1225011 and the new 1215006 remain: the three used cards are gone from the
            // reserve.
            Assert.Equal(new[] { "Ryu Seong-min", "Kang Min-ho" }, Rows(shown, "BatterList", "Info/Name"));
        }
    }

    // 예비 타자를 팀으로 (오름차순) 정렬하면 같은 팀끼리는 순서가 그대로, 둘째로 스피드를 고르면 같은 팀 안이 스피드 순;
    // 표에 없는 카드 (1229999) 는 어느 정렬에서나 맨 뒤
    [Fact]
    public void ReserveBattersSortByTeamThenBySpeed()
    {
        // 1229999 comes first in the input but has no table row, so its last place in both sorts
        // comes from the sort and not from input order.
        string batters = string.Join(",", Bat(1229999, 1009, 6), Bat(1225010, 1000, 6), Bat(1225011, 1001, 8), Bat(1215012, 1002, 3), Bat(1225013, 1003, 5));
        using (GameRun game = new GameRun(Team(Lineup, batters)))
        {
            ToScene(game, "Roster");
            game.Do("tap allBtnParent_/10", "tap allBtnParent_/14", "wait 1");
            List<string> first = game.Do("tap SortPanel/0", "wait 1", "tap Grid/2", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");
            List<string> second = game.Do("tap SortPanel/1", "wait 1", "tap Grid/6", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");

            // Team ascending puts 1215012 first and keeps 1225010, 1225011 and 1225013 in input
            // order; the speed pick below only swaps 1225010 and 1225011.
            Assert.Equal(new[] { "Noh Gun-woo", "Bae Joon-ki", "Ryu Seong-min", "Kim Dong-joo", "未知卡片" }, Rows(first, "BatterList", "Info/Name"));
            Assert.Equal(new[] { "Noh Gun-woo", "Ryu Seong-min", "Bae Joon-ki", "Kim Dong-joo", "未知卡片" }, Rows(second, "BatterList", "Info/Name"));
        }
    }

    // 예비 스태프를 카드 등급으로 정렬하면 스태프 목록이 그 순서: 레어 (Lee Sang-gun) 가 스페셜 (Song Jin-woo) 앞
    [Fact]
    public void ReserveStaffSortByGrade()
    {
        Dictionary<string, string> world = LoginTests.World();
        // The special card 1720001 comes before the rare 1710001 in the answer, so seeing 1710001
        // first shows that the grade sort reordered them.
        world["ReserveInfo"] = "{\"nResultCode\":0,\"m_coachCards\":[" + Card(1720001, 1007, "\"m_enchantLv\":1") + "," + Card(1710001, 1008, "\"m_enchantLv\":1") + "]}";
        using (GameRun game = new GameRun(world))
        {
            ToScene(game, "Roster");
            game.Do("tap allBtnParent_/10", "tap allBtnParent_/14", "wait 1", "tap allBtnParent_/20", "tap allBtnParent_/23", "wait 1");
            List<string> shown = game.Do("tap SortPanel/0", "wait 1", "tap Grid/4", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");
            Assert.Equal(new[] { "Lee Sang-gun", "Song Jin-woo" }, Rows(shown, "StaffList", "Info/Name"));
        }
    }

    // 세트덱: 1군 타자 9 명과 선발 5 명이 모두 같은 해, 같은 팀이면 그 팀의 세트덱; 한 명이라도 다른 해의 카드거나 빈 자리가 있으면 없다
    [Theory]
    [InlineData(-1, "2015 Seoul Comets")]
    [InlineData(8, "")]
    [InlineData(5, "")]
    public void ASetDeckNeedsTheWholeLineupFromOneTeamAndYear(int changedSlot, string setDeck)
    {
        // changedSlot -1 keeps the lineup; 8 puts the other-year card 1225010 at DH in slot 8; 5
        // removes the slot-5 batter, leaving eight and an empty spot.
        List<string> lineup = Lineup.ToList();
        if (changedSlot == 8)
            lineup[8] = Bat(1225010, 8, 1);
        else if (changedSlot == 5)
            lineup.RemoveAt(5);
        using (GameRun game = new GameRun(Team(lineup, Bat(1215012, 1000, 3))))
        {
            // A missing set deck shows as an empty label, not as a missing one.
            Assert.Equal(setDeck, GameRun.Label(ToScene(game, "Roster"), "TopSetDeck/Name"));
        }
    }

    // 서버가 합성을 거절하면 (3: 보관함이 가득) 그 알림, 알 수 없는 코드면 실패 알림; 카드와 보석은 그대로
    [Theory]
    [InlineData(3, "卡片保管箱已滿。")]
    [InlineData(9, "合成失敗。")]
    public void ARecycleTheServerRefusesKeepsTheCards(int resultCode, string message)
    {
        // The same three cards the auto fill picked in the item test, without 1225011.
        Dictionary<string, string> world = Team(Lineup, string.Join(",", Bat(1215012, 1000, 3), Bat(1215003, 1001, 4), Bat(1215008, 1002, 9)));
        // The refusal answer carries only a result code, with no cards and no gem count.
        world["RecycleCard"] = "{\"nResultCode\":" + resultCode + "}";
        using (GameRun game = new GameRun(world))
        {
            ToScene(game, "Fusion");
            List<string> shown = game.Do("tap BatterAuto", "wait 1", "tap FusionButton", "wait 1", "tap Buttons/Yes", "wait 2");
            Assert.Equal(message, GameRun.Label(shown, "PopupOKOnly(Clone)/Labels/Message"));
            // x12 is the unchanged gem count from the UserInfo of LoginTests.World (gemCount 12).
            Assert.Equal("x12", GameRun.Label(shown, "jewelReserveCountLbl_"));
            // Slot 2 still holds its card, so a refusal leaves the fusion slots filled.
            Assert.Equal("Oh Sang-hoon", GameRun.Label(shown, "fusionSlotRootParent_/2/2/cardNameLabel_"));
        }
    }
}
