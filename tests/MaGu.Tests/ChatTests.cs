using System.Collections.Generic;
using Xunit;

// 칭호 설정: 유저 정보 슬라이드의 칭호 -> 휠 다이얼 -> USER_SET_TITLE -> SlidingUserInfo.OnResponse 가 새 칭호를 보인다.
// 하트비트: 로그인 중에만 1분마다 (게임 시간). 채팅 자랑은 GrowthTests (강화 6), 차단은 PopupTests (선물 차단)
public class ChatTests
{
    [Fact]
    public void SetTitleReachesTheServerAndShowsTheNewTitle()
    {
        Dictionary<string, string> world = LoginTests.World();
        // The user starts on title 1 and owns titles 1 and 3, so the dial lists exactly Rookie and
        // Ace.
        world["UserInfo"] = world["UserInfo"].Replace("\"CurTitle\":0,\"Titles\":[]", "\"CurTitle\":1,\"Titles\":[1,3]");
        // 취소가 보낸 지금 칭호의 답, 그다음 실패 코드 (E_WrongContext 242): 칭호는 그대로
        world["UserSetTitle"] = "[{\"nResultCode\":0,\"titleIndex\":1},{\"nResultCode\":242},{\"nResultCode\":0,\"titleIndex\":3}]";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            Assert.Equal("Rookie", GameRun.Label(game.Do("tap TopBar/Button", "wait 1"), "lblUserTitle_"));

            // 다이얼은 가진 칭호들; 취소는 지금 칭호를 다시 보내고 닫는다
            List<string> shown = game.Do("tap objUserTitle_", "wait 0.5");
            Assert.Equal("Rookie", GameRun.Label(shown, "WheelDialPopup(Clone)/ScrollView/Grid/0/Label"));
            Assert.Equal("Ace", GameRun.Label(shown, "WheelDialPopup(Clone)/ScrollView/Grid/1/Label"));
            shown = game.Do("tap WheelDialPopup(Clone)/Buttons/Cancel", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("WheelDialPopup"));
            Assert.Equal("Rookie", GameRun.Label(shown, "lblUserTitle_"));

            string[] pickAce = { "tap objUserTitle_", "tap WheelDialPopup(Clone)/ScrollView/Grid/1", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1" };
            // The second queued reply is the failure, so the label stays Rookie. The error log
            // still shows that the request went out.
            Assert.Equal("Rookie", GameRun.Label(game.Do(pickAce), "lblUserTitle_"));
            Assert.Contains("GameServer: UserSetTitle 16", game.Errors);

            // The third reply accepts title 3. That makes three requests in all, counting the one
            // the cancel sent.
            Assert.Equal("Ace", GameRun.Label(game.Do(pickAce), "lblUserTitle_"));
            Assert.Equal(3, game.Errors.FindAll(l => l.StartsWith("GameServer: UserSetTitle")).Count);
        }
    }

    [Fact]
    public void HeartBeatGoesOutOnlyWhileLoggedIn()
    {
        using (GameRun game = new GameRun(LoginTests.World()))
        {
            // 70 s on the login screen is longer than the one-minute interval, so the absence of a
            // beat here proves it needs a login.
            Assert.Equal("Login", GameRun.Scene(game.Do("wait 70")));
            Assert.DoesNotContain(game.Errors, l => l.StartsWith("GameServer: MaGuHeartBeat"));

            LoginTests.ToLobby(game);
            // 61 s in the lobby allows exactly one beat.
            game.Do("wait 61");
            Assert.Single(game.Errors.FindAll(l => l.StartsWith("GameServer: MaGuHeartBeat")));
        }
    }
}
