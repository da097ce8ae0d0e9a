using System.Collections.Generic;
using System.IO;
using Xunit;

// 시작: Launch -> Intro (로고, 게임 시간) -> Patch (설정, 컨피그, 컨텐츠, 표 패치) -> Login
public class StartupTests
{
    [Fact]
    public void StartUpRunsIntroThenPatchesTheTables()
    {
        using (GameRun game = new GameRun())
        {
            // The waits straddle the end of the intro: at 5.3 seconds the scene is still Intro,
            // and 0.2 seconds more reaches Patch. Changing the intro's length breaks these two
            // steps.
            Assert.Equal("Intro", GameRun.Scene(game.Do("wait 5.3")));
            List<string> shown = game.Do("wait 0.2");
            Assert.Equal("Patch", GameRun.Scene(shown));
            Assert.Equal("v1.0.0", GameRun.Label(shown, "Patch/versionLabel_"));
            Assert.Equal("Login", GameRun.Scene(game.Do("wait 1")));

            // 표: 글 표 -> .bytes -> zip -> TablePatcher 가 풀고 -> TableUtil 이 같은 행을 읽는다
            UnityEngine.Application.persistentDataPath = Path.Combine(game.Dir, "persistent");
            List<DerbyRankInfo> rows = new List<DerbyRankInfo>();
            Assert.True(TableUtil<DerbyRankInfo>.Load("DerbyRankTable", (i, row) => rows.Add(row)));
            Assert.Equal("Pro", rows[1].rankName);
            Assert.Equal(1000, rows[1].scoreFrom);
        }
    }

    // 깨진 컨피그: 코드의 오류 팝업 (어느 단계인지), 확인하면 인트로부터 다시
    [Fact]
    public void BrokenConfigEndsInTheErrorPopup()
    {
        using (GameRun game = new GameRun(null, config => config.Replace("\"servers\"", "\"servers\" ]")))
        {
            List<string> shown = game.Do("wait 7");
            Assert.Equal("Patch", GameRun.Scene(shown));
            Assert.Contains("(DOWNLOAD_CONFIG)", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));
            Assert.Equal("錯誤", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Title"));

            Assert.Equal("Intro", GameRun.Scene(game.Do("tap Buttons/OK", "wait 0.5")));
        }
    }
}
