using System.Collections.Generic;
using Xunit;

// 18. 칭호 설정: 유저 정보 슬라이드의 칭호 -> 휠 다이얼 -> USER_SET_TITLE -> SlidingUserInfo.OnResponse 가 새 칭호를 보인다.
// 채팅 자랑 (ChatUtil), 채팅 차단, 하트비트는 아직 빌드되지 않은 화면만 보내거나 아무도 보내지 않는다 (README)
public class ChatTests
{
    [Fact]
    public void SetTitleReachesTheServerAndShowsTheNewTitle()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["UserInfo"] = world["UserInfo"].Replace("\"CurTitle\":0,\"Titles\":[]", "\"CurTitle\":1,\"Titles\":[1,3]");
        // 처음엔 실패 코드 (E_WrongContext 242): 칭호는 그대로
        world["UserSetTitle"] = "[{\"nResultCode\":242},{\"nResultCode\":0,\"titleIndex\":3}]";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            Assert.Equal("Rookie", GameRun.Label(game.Do("tap TopBar/Button", "wait 1"), "lblUserTitle_"));

            string[] pickAce = { "tap objUserTitle_", "tap WheelDialPopup(Clone)/ScrollView/Grid/1", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1" };
            Assert.Equal("Rookie", GameRun.Label(game.Do(pickAce), "lblUserTitle_"));
            Assert.Contains("GameServer: UserSetTitle 16", game.Errors);

            Assert.Equal("Ace", GameRun.Label(game.Do(pickAce), "lblUserTitle_"));
            Assert.Equal(2, game.Errors.FindAll(l => l.StartsWith("GameServer: UserSetTitle")).Count);
        }
    }
}
