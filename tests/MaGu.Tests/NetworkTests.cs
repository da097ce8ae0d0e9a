/*
 * Points the config at an address where the canned server does not answer. The test expects a
 * NETWORK_ERROR popup with code 500, a Yes that retries and fails again while staying in Login,
 * and a No that goes back to Intro.
 */
using System.Collections.Generic;
using Xunit;

// NetManager 의 오류 길: 닿지 않는 서버는 다시 보내기/처음으로 팝업
public class NetworkTests
{
    [Fact]
    public void UnreachableServerOffersRetryThenReboot()
    {
        using (GameRun game = new GameRun(LoginTests.World(), config => config.Replace("\"127.0.0.1\"", "\"127.0.0.2\"")))
        {
            game.Do("wait 8", "type idInput_ ace");
            List<string> shown = game.Do("tap cayenneButton_", "wait 1");
            Assert.Equal("NETWORK_ERROR (500)", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));

            shown = game.Do("tap Buttons/Yes", "wait 1");
            Assert.Equal("Login", GameRun.Scene(shown));
            Assert.Equal("NETWORK_ERROR (500)", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));
            Assert.Equal("Intro", GameRun.Scene(game.Do("tap Buttons/No", "wait 1")));
        }
    }
}
