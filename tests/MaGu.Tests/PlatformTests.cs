using System.Collections.Generic;
using Xunit;

// 플랫폼 다리: 시작 때 AppManager.Init 이 PluginManager.GetRingerMode 로 묻고, 플랫폼 대역 (Player 의 --ringer) 의 답
// OnGetRingerMode 가 로그인 때 GameOptions.Load 의 소리를 정한다: 무음이면 옵션 팝업의 소리가 꺼져 있고, 모르는 답이면 보통
public class PlatformTests
{
    [Theory]
    [InlineData("SILENT", "False")]
    [InlineData("LOUD", "True")]
    public void TheRingerModeSetsTheSoundOptions(string ringer, string sound)
    {
        // No config change. The extra arguments set the ringer mode the platform reports.
        using (GameRun game = new GameRun(LoginTests.World(), null, "--ringer", ringer))
        {
            LoginTests.ToLobby(game);
            List<string> shown = game.Do("tap Buttons/Etc", "tap SubMenuButton_Option", "wait 0.5");
            Assert.Contains("toggle UI Root/OptionPopup(Clone)/bgmToggle_ = " + sound, shown);
            Assert.Contains("toggle UI Root/OptionPopup(Clone)/fxToggle_ = " + sound, shown);
            // Vibration stays on in both modes; only BGM and effects follow the ringer.
            Assert.Contains("toggle UI Root/OptionPopup(Clone)/vibrateToggle_ = True", shown);
        }
    }
}
