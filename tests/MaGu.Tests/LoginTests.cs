/*
 * Supplies the canned server world and the ToLobby login helper that the other test classes share,
 * then checks id/password login, guest login, and a failed login that succeeds on retry. World
 * maps request names to JSON replies; each call builds a new dictionary, so a test can edit its
 * copy before handing it to GameRun.
 */
using System.Collections.Generic;
using Xunit;

// 로그인 (아이디 + 비밀번호, 게스트) -> 유저 정보 -> 메인 로비; 틀린 비밀번호는 오류 팝업, 로그인에 머문다
public class LoginTests
{
    public static Dictionary<string, string> World()
    {
        return new Dictionary<string, string>
        {
            { "CayenneLogin", "{\"nResultCode\":0,\"ServerTick\":1765000000,\"SessionToken\":\"ace-session\",\"Age\":20}" },
            { "v2Token", "{\"nResultCode\":0,\"CryptKey\":\"CQgH\",\"CryptSeed\":\"AQI=\",\"SessionToken\":\"guest-7\"}" },
            { "v2Login", "{\"nResultCode\":0,\"baseTeam\":2,\"ServerTick\":1765000000}" },
            { "UserInfo", "{\"nResultCode\":0,\"m_TeamName\":\"Busan Aces\",\"m_gameMoney\":4321,\"gemCount\":12,\"m_bgmOrder\":[1],\"Titles\":{\"CurTitle\":0,\"Titles\":[]}}" },
            { "CheckAttendance", "{\"nResultCode\":0,\"attendance\":1,\"firstVisit\":false}" },
        };
    }

    /// <summary>
    /// The 8-second wait lets the game reach the login scene before typing. Only the lines from the
    /// final tap and wait are returned; the first Do call's lines are dropped.
    /// </summary>
    public static List<string> ToLobby(GameRun game)
    {
        game.Do("wait 8", "type idInput_ ace", "type passwordInput_ secret");
        return game.Do("tap cayenneButton_", "wait 1");
    }

    [Fact]
    public void IdAndPasswordLogInToTheLobby()
    {
        using (GameRun game = new GameRun(World()))
        {
            Assert.Equal("MainLobby", GameRun.Scene(ToLobby(game)));
        }
    }

    [Fact]
    public void GuestLogsInWithAFreshToken()
    {
        using (GameRun game = new GameRun(World()))
        {
            Assert.Equal("Login", GameRun.Scene(game.Do("wait 8")));
            List<string> shown = game.Do("tap guestButton_", "wait 1");
            Assert.Equal("MainLobby", GameRun.Scene(shown));
            // 손님에겐 출석 메뉴 대신 GLOBALMENU_UPDATE (UILocalize)
            Assert.Equal("準備中", GameRun.Label(game.Do("tap Buttons/Etc"), "SubMenuButton_Attendance/Label"));
        }
    }

    // 서버가 실패 코드 (Fail_Login 254) 로 답하면 팝업, 다시 하면 들어간다
    [Fact]
    public void WrongPasswordShowsTheErrorAndStays()
    {
        Dictionary<string, string> world = World();
        // Wrapping the reply in a JSON array makes two answers. The test expects code 254 on the
        // first login and the original success reply on the retry.
        world["CayenneLogin"] = "[{\"nResultCode\":254}," + world["CayenneLogin"] + "]";
        using (GameRun game = new GameRun(world))
        {
            List<string> shown = ToLobby(game);
            Assert.Equal("Login", GameRun.Scene(shown));
            Assert.Contains("(254)", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));

            Assert.Equal("MainLobby", GameRun.Scene(game.Do("tap Buttons/OK", "tap cayenneButton_", "wait 1")));
        }
    }
}
