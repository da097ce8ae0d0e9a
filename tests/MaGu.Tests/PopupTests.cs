using System.Collections.Generic;
using Xunit;

// 19. 공통 팝업: 게임이 여는 길로 열고, 글을 보고, 누른 답이 돌아오는 것을 본다
public class PopupTests
{
    // SystemPopup: 복귀 유저에게 로그인 가이드 (LoginGuideManager) 가 띄우는 알림, 확인으로 닫고 로비에 남는다
    [Fact]
    public void ComebackNoticeClosesOnOK()
    {
        Dictionary<string, string> world = LoginTests.World();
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

    // WheelDialPopup: 유저 정보의 칭호를 누르면 가진 칭호의 다이얼; 취소는 지금 칭호를, 고르고 확인은 고른 칭호를 USER_SET_TITLE 로 보낸다
    [Fact]
    public void TitleWheelDialCancelsOrSetsThePickedTitle()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["UserInfo"] = world["UserInfo"].Replace("\"CurTitle\":0,\"Titles\":[]", "\"CurTitle\":1,\"Titles\":[1,2]");
        world["UserSetTitle"] = "[{\"nResultCode\":0,\"titleIndex\":1},{\"nResultCode\":0,\"titleIndex\":2}]";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            List<string> shown = game.Do("tap TopBar/Button", "wait 1", "tap objUserTitle_", "wait 0.5");
            Assert.Equal("Rookie", GameRun.Label(shown, "lblUserTitle_"));
            Assert.Equal("Rookie", GameRun.Label(shown, "WheelDialPopup(Clone)/ScrollView/Grid/0/Label"));
            Assert.Equal("Slugger", GameRun.Label(shown, "WheelDialPopup(Clone)/ScrollView/Grid/1/Label"));

            shown = game.Do("tap WheelDialPopup(Clone)/Buttons/Cancel", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("WheelDialPopup"));
            Assert.Equal("Rookie", GameRun.Label(shown, "lblUserTitle_"));

            shown = game.Do("tap objUserTitle_", "tap Grid/1", "wait 1", "tap WheelDialPopup(Clone)/Buttons/OK", "wait 1");
            Assert.DoesNotContain(shown, l => l.Contains("WheelDialPopup"));
            Assert.Equal("Slugger", GameRun.Label(shown, "lblUserTitle_"));
        }
    }
}
