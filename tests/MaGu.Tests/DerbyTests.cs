using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// 16. 홈런 더비 로비: 메인 로비의 derbyButton_ -> 타자, 구장, 값; 시작 (HOMERUN_DERBY_START, 티켓 하나) -> HomerunDerby
// 17. 홈런 더비 경기: 로딩, 인트로, 매치업 (OK), 투구마다 Default/Swing 을 눌러 친다; 10 아웃 뒤 결과 (HOMERUN_DERBY_RESULT) 와 로비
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
    static Dictionary<string, string> World()
    {
        Dictionary<string, string> world = new Dictionary<string, string>();
        foreach (string file in Directory.GetFiles(Path.Combine(Root(), "stubs", "GameServer", "data"), "*.json"))
            world[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
        world["ReserveInfo"] = world["ReserveInfo"].Replace("\"m_itemCards\":",
            "\"cashs\":[{\"m_cardInfo\":{\"m_index\":1600101,\"m_slotIdx\":1090,\"m_UID\":490},\"m_commonInfo\":{\"m_validThru\":0,\"m_countRemain\":1}}],\"m_itemCards\":");
        world["StartDerby"] = "{\"nResultCode\":0,\"map_num\":65,\"pitcher_index\":[1135201,1145001],\"gameMoney\":3000,\"slot_number\":3," +
            "\"derby_item\":[0,0,3,0],\"derbyTicketSlot\":1090,\"derbyTicketRemains\":0,\"derbySeed\":7}";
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
            Assert.Contains(shown, l => l.Contains("DERBY_GAME_LOBBY_NO_TICKETS") || l.Contains("ticket"));

            shown = game.Do("tap Buttons/OK", "tap DerbyLobbyRoot/Start", "wait 5");
            Assert.Equal("HomerunDerby", GameRun.Scene(shown));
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

            shown = game.Do("wait 50");
            Assert.Equal("1", GameRun.Label(shown, "Result/homerunValue_"));
            Assert.Equal("158.23", GameRun.Label(shown, "Result/distanceValue_"));
            Assert.Equal("27911", GameRun.Label(shown, "Result/winPoint_"));

            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(game.Do("tap Result/OK", "wait 2")));
        }
    }

    // ---- 아래의 규칙 ----

    // 상태의 차례: 로딩 -> 인트로 (구장 이름) -> 매치업 (OK 를 기다린다) -> 기본 패널 (점수판)
    [Fact]
    public void StatesRunLoadingIntroMatchupThenPlay()
    {
        using (GameRun game = new GameRun(World()))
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
}
