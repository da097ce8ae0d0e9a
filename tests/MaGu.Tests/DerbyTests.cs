using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

// 홈런 더비 로비: 메인 로비의 derbyButton_ -> 타자, 구장, 값; 시작 (HOMERUN_DERBY_START, 티켓 하나) -> HomerunDerby
// 홈런 더비 경기: 로딩, 인트로, 매치업 (OK), 투구마다 Default/Swing 을 눌러 친다; 10 아웃 뒤 결과 (HOMERUN_DERBY_RESULT) 와 로비
public class DerbyTests
{
    // 매치업 OK 뒤 첫 공이 타격면에 닿는 때 (게임 시간): 준비 3초, 시작 0.5초, 자세 1초, 투구 1초, 공의 비행
    const string JustSwing = "wait 6.0";
    const string EarlySwing = "wait 5.8";

    static string Root([CallerFilePath] string source = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
    }

    // 기본 서버 데이터의 유저 (선수 카드, 기본 팀 11) 에 더비 티켓 하나 (1600101, 남은 1) 를 더한 세계
    static Dictionary<string, string> World(int seed = 7)
    {
        Dictionary<string, string> world = new Dictionary<string, string>();
        foreach (string file in Directory.GetFiles(Path.Combine(Root(), "stubs", "GameServer", "data"), "*.json"))
            world[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
        world["StartDerby"] = "{\"nResultCode\":0,\"map_num\":65,\"pitcher_index\":[1135201,1145001],\"gameMoney\":3000,\"slot_number\":3," +
            "\"derby_item\":[0,0,3,0],\"derbyTicketSlot\":1090,\"derbyTicketRemains\":0,\"derbySeed\":" + seed + "}";
        world["DerbyResult"] = "{\"nResultCode\":0,\"grade\":3,\"homerunCnt\":1,\"flyDistance\":158.23,\"derbyPoint\":27911,\"gunnyReceived\":1500," +
            "\"titleReceived\":0,\"seasonRank\":12,\"itemReceived\":[]}";
        return world;
    }

    static List<string> ToDerbyLobby(GameRun game)
    {
        game.Do("wait 8", "type idInput_ ace", "type passwordInput_ secret");
        return game.Do("tap cayenneButton_", "wait 1", "tap derbyButton_", "wait 1");
    }

    // 로비에서 시작해 매치업을 넘긴다: 기본 패널이 뜬 때
    static List<string> ToFirstPitch(GameRun game)
    {
        ToDerbyLobby(game);
        game.Do("tap DerbyLobbyRoot/Start", "wait 15");
        return game.Do("tap MatchUp/OK");
    }

    [Fact]
    public void LobbyStartsADerbyWithATicket()
    {
        Dictionary<string, string> world = World();
        // 처음엔 서버가 티켓 없음 (1) 으로 거절: 팝업, 로비에 머문다
        world["StartDerby"] = "[{\"nResultCode\":1}," + world["StartDerby"] + "]";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToDerbyLobby(game);
            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(shown));
            Assert.Equal("Choi Dong-hyun", GameRun.Label(shown, "batterCardParent_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("1", GameRun.Label(shown, "reserveTicketLabel_"));
            Assert.Equal("0", GameRun.Label(shown, "priceLabel_"));

            shown = game.Do("tap DerbyLobbyRoot/Start", "wait 1");
            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(shown));
            Assert.Contains(shown, l => l.EndsWith("/Labels/Message = 沒有門票，無法開始。"));   // DERBY_GAME_LOBBY_NO_TICKETS, 게임의 언어 (번체)

            // 거절 뒤 시작 버튼은 꺼진 채: 누름이 먹지 않는다. 로비에 다시 들어오면 켜진다
            shown = game.Do("tap Buttons/OK", "tap DerbyLobbyRoot/Start", "wait 1");
            Assert.Contains("switched off: DerbyLobbyRoot/Start", shown);
            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(shown));

            shown = game.Do("tap Buttons/Back", "wait 1", "tap derbyButton_", "wait 1", "tap DerbyLobbyRoot/Start", "wait 5");
            Assert.Equal("HomerunDerby", GameRun.Scene(shown));
        }
    }

    // 티켓 (1) 과 돈 (125,000) 이 있는 손님에겐 무료가 아니다: 값은 고른 아이템의 합 0
    [Fact]
    public void AGuestWithATicketIsNotOfferedFreePlay()
    {
        using (GameRun game = new GameRun(World()))
        {
            game.Do("wait 8", "tap guestButton_", "wait 1");
            Assert.Equal("0", GameRun.Label(game.Do("tap derbyButton_", "wait 1"), "priceLabel_"));
        }
    }

    // 경기 한 판: 첫 공을 제때 쳐 홈런, 나머지는 10 아웃까지 그냥 보낸다; 결과는 서버의 답, OK 는 로비로
    [Fact]
    public void PlayHitsAHomerunThenEndsWithTheResult()
    {
        using (GameRun game = new GameRun(World()))
        {
            List<string> shown = ToFirstPitch(game);
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));

            shown = game.Do(JustSwing, "tap Default/Swing", "wait 5");
            Assert.Equal("1", GameRun.Label(shown, "Default/homerunCount_"));
            Assert.Contains("vibrate 200", shown);   // 홈런 비행의 진동이 플랫폼 대역 (MainActivity) 에 닿는다

            shown = game.Do("wait 50");
            Assert.Equal("1", GameRun.Label(shown, "Result/homerunValue_"));
            Assert.Equal("158.23", GameRun.Label(shown, "Result/distanceValue_"));
            Assert.Equal("27911", GameRun.Label(shown, "Result/winPoint_"));

            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(game.Do("tap Result/OK", "wait 2")));
        }
    }

    // ---- 아래의 규칙 ----

    // 상태의 차례: 로딩 -> 인트로 (구장 이름) -> 매치업 (OK 를 기다린다) -> 기본 패널 (점수판) -> 멈춤 패널 (내 기록: 통산, 시즌, 시즌)
    [Fact]
    public void StatesRunLoadingIntroMatchupThenPlay()
    {
        Dictionary<string, string> world = World();
        world["StartDerby"] = world["StartDerby"].Replace("{\"nResultCode\":0,",
            "{\"nResultCode\":0,\"careerInfo\":{\"mSeasonHR\":12,\"mSeasonFlydis_Dis\":142.25,\"mTotalHR\":18,\"mTotalFlydis_Dis\":151.75},");
        using (GameRun game = new GameRun(world))
        {
            ToDerbyLobby(game);
            List<string> shown = game.Do("tap DerbyLobbyRoot/Start", "wait 4.5");
            Assert.Equal("HomerunDerby", GameRun.Scene(shown));
            Assert.Equal("Daikin AIPARK", GameRun.Label(shown, "Intro/stadiumName_"));
            Assert.Null(GameRun.Label(shown, "Default/homerunCount_"));

            shown = game.Do("wait 10");
            Assert.Null(GameRun.Label(shown, "Intro/stadiumName_"));
            Assert.Null(GameRun.Label(shown, "Default/homerunCount_"));
            Assert.Contains(shown, l => l.Contains("/MatchUp/"));

            shown = game.Do("wait 5");
            Assert.Null(GameRun.Label(shown, "Default/homerunCount_"));   // 누르기 전엔 매치업에 머문다
            shown = game.Do("tap MatchUp/OK");
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));

            shown = game.Do("tap Default/Pause");
            Assert.Equal(new[] { "18", "152", "12", "142", "12", "142" }, new[] { 0, 1, 2 }.SelectMany(i =>
                new[] { GameRun.Label(shown, "Pause/Right/" + i + "/Homerun"), GameRun.Label(shown, "Pause/Right/" + i + "/Distance") }));
        }
    }

    // 이른 스윙은 헛스윙: 공은 포수에게 가고 (구종이 뜬다) 홈런은 없다
    [Fact]
    public void EarlySwingMissesAndTheBallReachesTheCatcher()
    {
        using (GameRun game = new GameRun(World()))
        {
            ToFirstPitch(game);
            List<string> shown = game.Do(EarlySwing, "tap Default/Swing", "wait 0.5");
            Assert.Equal("Fastball", GameRun.Label(shown, "BallType/Type"));
            shown = game.Do("wait 3");
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));
        }
    }

    // 씨앗 3, 6.1833 초: 공이 포수에게 가는 프레임의 스윙은 늦어 받지 않는다; 한 번 세고 (홈런 둘이 아니다) 공은 포수에게
    [Fact]
    public void ASwingAsTheBallReachesTheCatcherCountsOnce()
    {
        using (GameRun game = new GameRun(World(3)))
        {
            ToFirstPitch(game);
            List<string> shown = game.Do("wait 6.1833", "tap Default/Swing", "wait 6");
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));
        }
    }

    // ---- 타구: 파울, 펜스에 막힌 공, 펜스를 넘은 공 ----
    // 게임이 보이는 것으로 판정한다: 점수판의 홈런 수와 최대 거리 (Default/distanceValue_), 비행 중 거리 미터 (curDistanceLabel_,
    // 이번 비행 전까지의 최고 maxDistanceLabel_), 홈런 효과의 거리와 점수. 파울이나 안타를 글로 적는 라벨은 게임에 없다.
    // 구장 (65번) 의 펜스는 가운데가 가장 깊다 (약 123.6 m).

    // 씨앗 42, 5.95 초의 이른 스윙, 타자는 슬롯 7 (Oh Sang-hoon, 정확 64): 공은 당겨져 파울 라인 밖으로 펜스 깊이보다 멀리 날지만
    // 홈런이 아니다. 가운데 공의 보너스로 정확이 거의 꽉 차는 Choi Dong-hyun 의 공은 파울 라인 안으로만 간다
    [Fact]
    public void FoulFliesPastTheFenceDepthButIsNoHomerun()
    {
        Dictionary<string, string> world = World(42);
        world["StartDerby"] = world["StartDerby"].Replace("\"slot_number\":3", "\"slot_number\":7");
        using (GameRun game = new GameRun(world))
        {
            ToFirstPitch(game);
            List<string> shown = game.Do("wait 5.95", "tap Default/Swing", "wait 3.2");
            Assert.Equal("126", GameRun.Label(shown, "Default/curDistanceLabel_"));   // 가운데 펜스보다 멀다
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));

            shown = game.Do("wait 2");
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));
            Assert.Equal("0.00", GameRun.Label(shown, "Default/distanceValue_"));
            Assert.Equal("", GameRun.Label(shown, "Effect/effHRDistanceValue_"));     // 홈런 효과는 없었다
        }
    }

    // 씨앗 7, 6.06 초: 안타는 3 초쯤 114 m 의 펜스에 맞고 튀어나온다; 미터는 거기서 멈추고 홈런은 없다
    [Fact]
    public void FenceStopsAHitThatIsNoHomerun()
    {
        using (GameRun game = new GameRun(World(7)))
        {
            ToFirstPitch(game);
            List<string> shown = game.Do("wait 6.06", "tap Default/Swing", "wait 2.5");
            Assert.Equal("96", GameRun.Label(shown, "Default/curDistanceLabel_"));
            shown = game.Do("wait 1.0");
            Assert.Equal("114", GameRun.Label(shown, "Default/curDistanceLabel_"));
            shown = game.Do("wait 0.3");
            Assert.Equal("114", GameRun.Label(shown, "Default/curDistanceLabel_"));   // 펜스에 막혀 더 가지 않는다

            shown = game.Do("wait 2");
            Assert.Equal("0", GameRun.Label(shown, "Default/homerunCount_"));
            Assert.Equal("0.00", GameRun.Label(shown, "Default/distanceValue_"));
            Assert.Equal("", GameRun.Label(shown, "Effect/effHRDistanceValue_"));
        }
    }

    // 씨앗 3, 6.1 초: 가운데 펜스를 넘는 140.62 m 홈런 (스트라이크 존 가운데의 공은 힘과 정확에 거리 보너스가 붙는다);
    // 효과가 거리와 점수를, 점수판이 홈런 수와 최대 거리를 보인다.
    // 다음 공 (6.4 초쯤 뒤) 의 비행에선 미터의 최고 표시가 앞 홈런의 거리다 (비행을 시작할 때 그때까지의 최고로 정한다)
    [Fact]
    public void BallOverTheFenceIsAHomerunWithItsDistance()
    {
        using (GameRun game = new GameRun(World(3)))
        {
            ToFirstPitch(game);
            List<string> shown = game.Do("wait 6.1", "tap Default/Swing", "wait 0.3");
            Assert.Equal("0m", GameRun.Label(shown, "Default/maxDistanceLabel_"));
            shown = game.Do("wait 1");
            Assert.Null(GameRun.Label(shown, "Default/homerunCount_"));              // 홈런 효과가 점수판을 가린다
            Assert.Equal("140.62 m", GameRun.Label(shown, "Effect/effHRDistanceValue_"));
            Assert.EndsWith(" Point", GameRun.Label(shown, "Effect/effHRPointValue_"));

            shown = game.Do("wait 3.5");
            Assert.Equal("1", GameRun.Label(shown, "Default/homerunCount_"));
            Assert.Equal("140.62", GameRun.Label(shown, "Default/distanceValue_"));
            Assert.Equal("140", GameRun.Label(shown, "Default/curDistanceLabel_"));

            shown = game.Do("wait 1.55", "tap Default/Swing", "wait 0.5");
            Assert.Equal("140m", GameRun.Label(shown, "Default/maxDistanceLabel_"));
        }
    }

    // 결과 등급 (서버 답의 grade) 은 결과 패널에서 스프라이트 (rankGradeEmblem_.spriteName), 효과, 소리로만 보인다:
    // 같은 등급으로 채우는 라벨이 없어 Player 의 show 로는 볼 수 없으므로 여기서 시험하지 않는다.
}
