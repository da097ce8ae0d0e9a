/*
 * Walks from the lobby into the records scene and checks each page of its shared three-column menu
 * against the canned server reply that fills it. Small helpers build the JSON: Record formats one
 * record, Records and Cover wrap records in a success reply, and World puts one reply into a fresh
 * copy of LoginTests.World. ToRecords must run first. Menu then taps column buttons in order, and
 * Label and Labels read text back from the lines GameRun.Do returns. The last tests run several
 * pages in one game to check ordering, blanks and failure codes.
 */
using System.Collections.Generic;
using System.Globalization;
using Xunit;

// 기록실: GlobalMenu -> 기타 -> 기록실. 공통 메뉴 (열 0 분류, 열 1 홈런더비 페이지, 열 2 BEST3/전체 또는 리그) 로
// 내 시즌 베스트, 커리어 하이, 시즌 순위 (BEST3, 전체), 구장 순위, 명예의 전당 (BEST3, 전체) 페이지를 옮기고
// 각 페이지는 서버의 답 (DerbyInfo, RecordSeasonDerbyCover, RecordSeasonDerby, RecordSeasonDerbyGround) 으로 채운다
public class RecordsTests
{
    const string Derby = "UI Root/Records/RecordsRoot/HomerunDerby/";

    /// <summary>
    /// Builds one record object. The card index is written twice, as CardIndex and as Uid, and
    /// SeasonNo is always 4.
    /// </summary>
    static string Record(string team, string club, int rank, int card, int homeruns, double distance, int ground)
    {
        // The invariant culture keeps a dot as the decimal separator on any machine locale, so
        // 148.2 is written as 148.2, which the pages later show as 148.20. Doubled braces are
        // literal braces in string.Format.
        return string.Format(CultureInfo.InvariantCulture,
            "{{\"TeamName\":\"{0}\",\"ClubName\":\"{1}\",\"Rank\":{2},\"CardIndex\":{3},\"HomerunCount\":{4},\"FlyDistance\":{5},\"Ground\":{6},\"SeasonNo\":4,\"Uid\":{3}}}",
            team, club, rank, card, homeruns, distance, ground);
    }

    static string Records(params string[] records)
    {
        // With no arguments this gives an empty Records array, which the blank-records test uses
        // for an All page with no rows.
        return "{\"nResultCode\":0,\"Records\":[" + string.Join(",", records) + "]}";
    }

    /// <summary>
    /// The first parameter is the fly record, inserted as raw JSON, and only the remaining
    /// arguments become Records. Cover(Record(A), Record(B), Record(C)) therefore makes A the
    /// RecordFly and ranks only B and C.
    /// </summary>
    static string Cover(string fly, params string[] records)
    {
        return "{\"nResultCode\":0,\"Records\":[" + string.Join(",", records) + "],\"RecordFly\":" + fly + "}";
    }

    /// <summary>
    /// Each call starts from a new LoginTests.World dictionary, so replacing one reply never leaks
    /// into another test.
    /// </summary>
    static Dictionary<string, string> World(string name, string reply)
    {
        Dictionary<string, string> world = LoginTests.World();
        world[name] = reply;
        return world;
    }

    // 로비에서 기록실로: 첫 페이지는 내 시즌 베스트 (DerbyInfo)
    static List<string> ToRecords(GameRun game)
    {
        LoginTests.ToLobby(game);
        return game.Do("tap Buttons/Etc", "tap SubMenuButton_Record", "wait 1");
    }

    // 공통 메뉴: 열의 고정 버튼 (N0) 이 그 열을 펴고, 항목 (Nk) 이 고른다
    static List<string> Menu(GameRun game, params int[] path)
    {
        // Column numbers in button names start at 1, so the top category row 0 is never tapped.
        // Menu(game, 3, 2) taps allBtnParent_/10, /13, /20 and /22, then waits a second. Each
        // entry must be one digit, because it is appended as text after the column number.
        List<string> verbs = new List<string>();
        for (int column = 0; column < path.Length; column++)
        {
            verbs.Add("tap allBtnParent_/" + (column + 1) + "0");
            verbs.Add("tap allBtnParent_/" + (column + 1) + path[column]);
        }
        verbs.Add("wait 1");
        // Only the lines of this one Do call come back, so callers see the page after the last
        // tap.
        return game.Do(verbs.ToArray());
    }

    // 경로가 PATH 로 끝나는 라벨들의 글 (보이는 순서대로)
    static List<string> Labels(List<string> shown, string path)
    {
        List<string> texts = new List<string>();
        foreach (string line in shown)
        {
            // Keeps lines of the form label PATH = TEXT whose path ends in a slash plus the given
            // suffix, and returns the text after the first " = " (index + 3). The slash stops a
            // suffix from matching the tail of a longer name; for example, suffix Rank does not
            // match a path ending in /HomerunRank.
            if (line.StartsWith("label ") && line.Substring(0, line.IndexOf(" = ")).EndsWith("/" + path))
                texts.Add(line.Substring(line.IndexOf(" = ") + 3));
        }
        return texts;
    }

    /// <summary>
    /// The assertions below expect null when no line has the path and an empty string when the
    /// label exists but is blank.
    /// </summary>
    static string Label(List<string> shown, string path)
    {
        return GameRun.Label(shown, path);
    }

    // ---- 페이지마다 하나 ----

    [Fact]
    public void MySeasonBestIsTheFirstPage()
    {
        // The page shows the server's season number plus one, so 6 becomes the seventh season. The
        // homerun distance gets two decimals and an m, so 128.5 shows as 128.50 m. The longest
        // distance gets two decimals only, so 144.75 stays 144.75.
        string info = "{\"nResultCode\":0,\"careerInfo\":{\"mSeasonNo\":6,\"mSeasonHR\":15,\"mSeasonRank\":42,\"mSeasonGrade\":1," +
            "\"mSeasonFlydis_HR\":128.5,\"mSeasonCardIndex_HR\":1215003,\"mSeasonUID_HR\":5," +
            "\"mSeasonFlydis_Dis\":144.75,\"mSeasonCardIndex_Dis\":1215007,\"mSeasonUID_Dis\":6,\"mTotalHR\":20,\"mTotalRank\":9}}";
        using (GameRun game = new GameRun(World("DerbyInfo", info)))
        {
            List<string> shown = ToRecords(game);
            Assert.Equal("Records", GameRun.Scene(shown));
            Assert.Equal("全壘打大賽", Label(shown, "allBtnParent_/00/labelBtn_"));
            Assert.Equal("本季最佳", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal("第7季", Label(shown, "DerbySeason/Label"));   // 서버의 시즌 번호 + 1
            Assert.Equal("42 名", Label(shown, "MySeasonBest/rankLabel_"));
            Assert.Equal("15", Label(shown, "MySeasonBest/maxHomerunValue_"));
            Assert.Equal("128.50 m", Label(shown, "MySeasonBest/maxHomerunMaxDistValue_"));
            Assert.Equal("144.75", Label(shown, "MySeasonBest/maxDistanceValue_"));
            Assert.Equal("Lee Seung-woo", Label(shown, "homerunCardParent_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("Yoon Jae-won", Label(shown, "distanceCardParent_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    [Fact]
    public void MyCareerHighShowsTheTotals()
    {
        // The career page reads the mTotal fields rather than the mSeason ones: rank 8 instead of
        // 300 and 33 homeruns instead of 3. Distance 160.5 shows as 160.50, and no season label
        // appears.
        string info = "{\"nResultCode\":0,\"careerInfo\":{\"mSeasonNo\":2,\"mSeasonHR\":3,\"mSeasonRank\":300," +
            "\"mTotalHR\":33,\"mTotalRank\":8,\"mTotalGrade\":2,\"mTotalFlydis_HR\":139.25,\"mTotalCardIndex_HR\":1215009,\"mTotalUID_HR\":9," +
            "\"mTotalFlydis_Dis\":160.5,\"mTotalCardIndex_Dis\":1215012,\"mTotalUID_Dis\":12}}";
        using (GameRun game = new GameRun(World("DerbyInfo", info)))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 2);
            Assert.Equal("生涯最佳", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal("8 名", Label(shown, "MySeasonBest/rankLabel_"));
            Assert.Equal("33", Label(shown, "MySeasonBest/maxHomerunValue_"));
            Assert.Equal("139.25 m", Label(shown, "MySeasonBest/maxHomerunMaxDistValue_"));
            Assert.Equal("160.50", Label(shown, "MySeasonBest/maxDistanceValue_"));
            Assert.Equal("Seo Hyun-woo", Label(shown, "homerunCardParent_/CardBase(Clone)/cardNameLabel_"));
            Assert.Null(Label(shown, "DerbySeason/Label"));   // 커리어에는 시즌이 없다
        }
    }

    [Fact]
    public void SeasonRankBest3ShowsTheTopThreeAndTheFarthest()
    {
        // The first argument (rank 9) is RecordFly and fills only DistanceSlot with 166.40. The
        // next three fill the first to third slots in list order, which here also matches their
        // ranks 1, 2 and 3.
        string cover = Cover(Record("Hualien Hawks", "hawkeye", 9, 1215006, 4, 166.4, 2),
            Record("Taipei Dragons", "dragonfly", 1, 1215004, 31, 148.2, 3),
            Record("Kaohsiung Sharks", "sharkbite", 2, 1215005, 27, 139.75, 1),
            Record("Busan Aces", "ace", 3, 1215001, 24, 131.5, 2));
        using (GameRun game = new GameRun(World("RecordSeasonDerbyCover", cover)))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 3);
            Assert.Equal("賽季排名", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal("BEST3", Label(shown, "allBtnParent_/20/labelBtn_"));
            Assert.Equal("Taipei Dragons", Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("dragonfly", Label(shown, "Best3/Slot1st/ID"));
            Assert.Equal("31", Label(shown, "Best3/Slot1st/HomerunCount"));
            Assert.Equal("148.20", Label(shown, "Best3/Slot1st/Distance"));
            Assert.Equal("Choi Dong-hyun", Label(shown, "Best3/Slot1st/Card/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("Busan Aces", Label(shown, "Best3/Slot3rd/TeamName"));
            Assert.Equal("Hualien Hawks", Label(shown, "Best3/DistanceSlot/TeamName"));
            Assert.Equal("Kang Min-ho", Label(shown, "Best3/DistanceSlot/CardName"));
            Assert.Equal("166.40", Label(shown, "Best3/DistanceSlot/Distance"));
        }
    }

    [Fact]
    public void SeasonRankAllListsEveryRecordWithItsStadium()
    {
        // The All page keeps the reply order and the server ranks. Each row's Stadium label is
        // chosen by the record's Ground value, 3 and 11 here, which give two different stadiums.
        string season = Records(Record("Taipei Dragons", "dragonfly", 1, 1215004, 31, 148.2, 3),
            Record("Busan Aces", "ace", 2, 1215001, 24, 131.5, 11));
        using (GameRun game = new GameRun(World("RecordSeasonDerby", season)))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 3, 2);
            Assert.Equal("全部", Label(shown, "allBtnParent_/20/labelBtn_"));
            Assert.Equal(new[] { "1", "2" }, Labels(shown, "fixedScrollParent_/AllShowFixedScrollObj(Clone)/Rank"));
            Assert.Equal(new[] { "Taipei Dragons", "Busan Aces" }, Labels(shown, "AllShowFixedScrollObj(Clone)/TeamName"));
            Assert.Equal(new[] { "Choi Dong-hyun", "Han Ji-ho" }, Labels(shown, "AllShowFixedScrollObj(Clone)/CardName"));
            Assert.Equal(new[] { "31", "24" }, Labels(shown, "AllShowHorizontalScrollObj(Clone)/HomerunCount"));
            Assert.Equal(new[] { "148.20", "131.50" }, Labels(shown, "AllShowHorizontalScrollObj(Clone)/Distance"));
            Assert.Equal(new[] { "Taichung Intercontinental", "Yankee Stadium" }, Labels(shown, "AllShowHorizontalScrollObj(Clone)/Stadium"));
        }
    }

    [Fact]
    public void StadiumRankShowsTheLeaguesStadiumsAndTheTappedOnesRanks()
    {
        // This test queues an array of two covers, one per request. The first answers the opening
        // of the default league's first stadium, and the second answers the tap on Stadiums/1. In
        // each cover the first record is the fly record for Farthest, and the rest fill First,
        // Second and Third in order.
        string first = Cover(Record("Hualien Hawks", "hawkeye", 1, 1215006, 5, 158.0, 1),
            Record("Taipei Dragons", "dragonfly", 1, 1215004, 14, 141.0, 1),
            Record("Busan Aces", "ace", 2, 1215001, 11, 133.25, 1),
            Record("Kaohsiung Sharks", "sharkbite", 3, 1215005, 10, 130.0, 1));
        string second = Cover(Record("Tainan Lions", "lionheart", 1, 1215008, 2, 150.5, 2),
            Record("Tainan Lions", "lionheart", 1, 1215008, 7, 125.0, 2));
        using (GameRun game = new GameRun(World("RecordSeasonDerbyGround", "[" + first + "," + second + "]")))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 4);
            Assert.Equal("球場排名", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal("CPBL", Label(shown, "allBtnParent_/20/labelBtn_"));
            Assert.Equal("Tianmu Stadium", Label(shown, "Stadiums/0/Name"));
            Assert.Equal("Taipei Dragons", Label(shown, "StadiumRank/First/TeamName"));
            Assert.Equal("14", Label(shown, "StadiumRank/First/HomerunCount"));
            Assert.Equal("Busan Aces", Label(shown, "StadiumRank/Second/TeamName"));
            Assert.Equal("Han Ji-ho", Label(shown, "StadiumRank/Second/CardName"));
            Assert.Equal("Kaohsiung Sharks", Label(shown, "StadiumRank/Third/TeamName"));
            Assert.Equal("Hualien Hawks", Label(shown, "StadiumRank/Farthest/TeamName"));
            Assert.Equal("158.00", Label(shown, "StadiumRank/Farthest/Distance"));

            // The second cover has only one ranked record. So First shows its 125.00, Farthest
            // shows the fly record's 150.50, and the Second slot does not exist at all, which is
            // why the assertion expects null rather than "-".
            shown = game.Do("tap Stadiums/1", "wait 1");
            Assert.Equal("Tainan Lions", Label(shown, "StadiumRank/First/TeamName"));
            Assert.Equal("125.00", Label(shown, "StadiumRank/First/Distance"));
            Assert.Equal("150.50", Label(shown, "StadiumRank/Farthest/Distance"));
            Assert.Null(Label(shown, "StadiumRank/Second/TeamName"));
        }
    }

    [Fact]
    public void HallOfFameBest3HasNoFarthestSlot()
    {
        // The hall of fame reuses the cover reply shape but ignores its fly record. The 170.0
        // distance record never appears, the ranked records fill the first and second slots, and
        // there is no season label.
        string cover = Cover(Record("Hualien Hawks", "hawkeye", 1, 1215006, 4, 170.0, 2),
            Record("Taichung Bears", "grizzly", 1, 1225010, 88, 151.0, 3),
            Record("Taipei Dragons", "dragonfly", 2, 1215004, 76, 149.5, 1));
        using (GameRun game = new GameRun(World("RecordSeasonDerbyCover", cover)))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 5);
            Assert.Equal("名人堂", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal("Taichung Bears", Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("88", Label(shown, "Best3/Slot1st/HomerunCount"));
            Assert.Equal("Taipei Dragons", Label(shown, "Best3/Slot2nd/TeamName"));
            Assert.Null(Label(shown, "Best3/DistanceSlot/TeamName"));
            Assert.Null(Label(shown, "DerbySeason/Label"));
        }
    }

    [Fact]
    public void HallOfFameAllListsEveryRecord()
    {
        string fame = Records(Record("Taichung Bears", "grizzly", 1, 1225010, 88, 151.0, 12),
            Record("Taipei Dragons", "dragonfly", 2, 1215004, 76, 149.5, 1),
            Record("Busan Aces", "ace", 3, 1215001, 70, 140.0, 4));
        using (GameRun game = new GameRun(World("RecordSeasonDerby", fame)))
        {
            ToRecords(game);
            // Column 2 item 2 selects All under the hall of fame. It is answered from the same
            // RecordSeasonDerby reply name as the season All page, and Ground values 12, 1 and 4
            // pick the three stadium names in row order.
            List<string> shown = Menu(game, 5, 2);
            Assert.Equal("名人堂", Label(shown, "allBtnParent_/10/labelBtn_"));
            Assert.Equal(new[] { "Taichung Bears", "Taipei Dragons", "Busan Aces" }, Labels(shown, "AllShowFixedScrollObj(Clone)/TeamName"));
            Assert.Equal(new[] { "88", "76", "70" }, Labels(shown, "AllShowHorizontalScrollObj(Clone)/HomerunCount"));
            Assert.Equal(new[] { "Fenway Park", "Tianmu Stadium", "Taoyuan International" }, Labels(shown, "AllShowHorizontalScrollObj(Clone)/Stadium"));
        }
    }

    // ---- 그 아래의 규칙 ----

    // 순위의 차례: BEST3 은 서버 목록의 앞 셋을 차례로 (넷째는 버린다), 전체는 서버의 차례와 서버의 순위 그대로,
    // 구장 목록은 표의 차례로 고른 리그의 더비 구장만 (derbyUse 0 인 연습장은 빠진다)
    [Fact]
    public void RanksKeepTheServersOrder()
    {
        Dictionary<string, string> world = LoginTests.World();
        // Nobody is the fly record. The next four are listed with ranks 3, 1, 2 and 4; BEST3 takes
        // the first three in list order without sorting, so Third Team fills the first slot and
        // Fourth Team never shows.
        world["RecordSeasonDerbyCover"] = Cover(Record("Nobody", "none", 0, 1215001, 0, 0.0, 1),
            Record("Third Team", "c3", 3, 1215003, 10, 120.0, 1),
            Record("First Team", "c1", 1, 1215001, 30, 140.0, 1),
            Record("Second Team", "c2", 2, 1215002, 20, 130.0, 1),
            Record("Fourth Team", "c4", 4, 1215004, 5, 110.0, 1));
        // Ranks 7 then 5 stay in reply order and are shown as given, with no renumbering.
        world["RecordSeasonDerby"] = Records(Record("Low Team", "lo", 7, 1215007, 2, 100.0, 1),
            Record("High Team", "hi", 5, 1215005, 9, 125.0, 1));
        using (GameRun game = new GameRun(world))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 3);
            Assert.Equal("Third Team", Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("First Team", Label(shown, "Best3/Slot2nd/TeamName"));
            Assert.Equal("Second Team", Label(shown, "Best3/Slot3rd/TeamName"));
            Assert.DoesNotContain(shown, l => l.EndsWith("= Fourth Team"));

            shown = Menu(game, 3, 2);
            Assert.Equal(new[] { "7", "5" }, Labels(shown, "AllShowFixedScrollObj(Clone)/Rank"));
            Assert.Equal(new[] { "Low Team", "High Team" }, Labels(shown, "AllShowFixedScrollObj(Clone)/TeamName"));

            // The default league lists four stadiums and leaves out the practice field. Choosing
            // item 2 in the third column switches to the second league, which lists two stadiums
            // and none of the first league's.
            shown = Menu(game, 4);
            Assert.Equal(new[] { "Tianmu Stadium", "Xinzhuang Stadium", "Taichung Intercontinental", "Taoyuan International" },
                new[] { Label(shown, "Stadiums/0/Name"), Label(shown, "Stadiums/1/Name"), Label(shown, "Stadiums/2/Name"), Label(shown, "Stadiums/3/Name") });
            Assert.DoesNotContain(shown, l => l.EndsWith("= Practice Field"));

            shown = Menu(game, 4, 2);
            Assert.Equal("WLB", Label(shown, "allBtnParent_/20/labelBtn_"));
            Assert.Equal("Yankee Stadium", Label(shown, "Stadiums/0/Name"));
            Assert.Equal("Fenway Park", Label(shown, "Stadiums/1/Name"));
            Assert.DoesNotContain(shown, l => l.EndsWith("= Tianmu Stadium"));
        }
    }

    // 빈 기록: 모자란 BEST3 자리와 팀 이름 없는 기록 (팀 이름이 빈 것은 코드가 건너뛴다) 은 "-", 빈 목록은 줄이 없다
    [Fact]
    public void EmptyRecordsLeaveTheirPlacesBlank()
    {
        Dictionary<string, string> world = LoginTests.World();
        // RecordFly is an empty object, so DistanceSlot shows "-". The second record has an empty
        // team name and is skipped, leaving Only Team in the first slot and "-" in every field of
        // the second and third.
        world["RecordSeasonDerbyCover"] = Cover("{}",
            Record("Only Team", "solo", 1, 1215001, 12, 135.0, 1),
            Record("", "ghost", 2, 1215002, 11, 134.0, 1));
        world["RecordSeasonDerby"] = Records();
        // The ground cover has one ranked record and an empty fly record. Unlike BEST3, unfilled
        // stadium slots are absent (null) instead of showing "-".
        world["RecordSeasonDerbyGround"] = Cover("{}", Record("Only Team", "solo", 1, 1215001, 3, 101.0, 1));
        using (GameRun game = new GameRun(world))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 3);
            Assert.Equal("Only Team", Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("-", Label(shown, "Best3/Slot2nd/TeamName"));
            Assert.Equal("-", Label(shown, "Best3/Slot2nd/ID"));
            Assert.Equal("-", Label(shown, "Best3/Slot3rd/HomerunCount"));
            Assert.Equal("-", Label(shown, "Best3/DistanceSlot/TeamName"));

            shown = Menu(game, 3, 2);
            Assert.Empty(Labels(shown, "AllShowFixedScrollObj(Clone)/Rank"));

            shown = Menu(game, 4);
            Assert.Equal("Only Team", Label(shown, "StadiumRank/First/TeamName"));
            Assert.Null(Label(shown, "StadiumRank/Second/TeamName"));
            Assert.Null(Label(shown, "StadiumRank/Third/TeamName"));
            Assert.Null(Label(shown, "StadiumRank/Farthest/TeamName"));
        }
    }

    // 실패 코드: 페이지는 비어 있는 채로 남고, 같은 페이지를 다시 고르면 다음 답으로 채운다
    [Fact]
    public void AFailureCodeLeavesThePageEmptyUntilItIsChosenAgain()
    {
        Dictionary<string, string> world = LoginTests.World();
        // The first cover request gets code 255 and the repeat gets the full cover. The All page
        // gets 255 on its only request.
        world["RecordSeasonDerbyCover"] = "[{\"nResultCode\":255}," + Cover(Record("Hualien Hawks", "hawkeye", 1, 1215006, 4, 166.4, 2),
            Record("Taipei Dragons", "dragonfly", 1, 1215004, 31, 148.2, 3)) + "]";
        world["RecordSeasonDerby"] = "[{\"nResultCode\":255}]";
        using (GameRun game = new GameRun(world))
        {
            ToRecords(game);
            List<string> shown = Menu(game, 3);
            // After a failure the first slot keeps an empty text rather than "-", while
            // DistanceSlot shows "-".
            Assert.Equal(string.Empty, Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("-", Label(shown, "Best3/DistanceSlot/TeamName"));

            // Choosing the same page again sends a new request and takes the second queued reply.
            shown = Menu(game, 3);
            Assert.Equal("Taipei Dragons", Label(shown, "Best3/Slot1st/TeamName"));
            Assert.Equal("Hualien Hawks", Label(shown, "Best3/DistanceSlot/TeamName"));

            // A failing All page leaves no rows, and the game stays in the Records scene instead
            // of leaving it.
            shown = Menu(game, 3, 2);
            Assert.Empty(Labels(shown, "AllShowFixedScrollObj(Clone)/Rank"));
            Assert.Equal("Records", GameRun.Scene(shown));
        }
    }
}
