/*
 * Each test builds a GameRun from the canned server replies of LoginTests.World and walks to the
 * main lobby with LoginTests.ToLobby. It then feeds tap, type and wait verbs to GameRun.Do and
 * checks the returned lines through GameRun.Label and GameRun.Scene. ToLobby must come first,
 * since every tap path here starts in the lobby UI.
 */
using System.Collections.Generic;
using Xunit;

// 로비: 공통 UI, 유저 정보 슬라이드 (돈, 등급), 기타 메뉴의 옵션 팝업
public class LobbyTests
{
    [Fact]
    public void SlidingUserInfoShowsTheUsersMoneyAndOptionsOpen()
    {
        using (GameRun game = new GameRun(LoginTests.World()))
        {
            LoginTests.ToLobby(game);
            List<string> shown = game.Do("tap TopBar/Button", "wait 1");
            // 4,321 is the m_gameMoney of 4321 in World's UserInfo reply, shown with a thousands
            // separator; the team name is m_TeamName from the same reply.
            Assert.Equal("4,321", GameRun.Label(shown, "lblUserGuny_"));
            Assert.Equal("Busan Aces", GameRun.Label(shown, "lblTeamName_"));

            shown = game.Do("tap Buttons/Etc", "tap SubMenuButton_Option", "tap bgmToggle_", "wait 0.5");
            Assert.Contains("toggle UI Root/OptionPopup(Clone)/bgmToggle_ = False", shown);
            shown = game.Do("tap OptionPopup(Clone)/okButton_", "wait 0.5");
            Assert.DoesNotContain(shown, l => l.Contains("OptionPopup"));
        }
    }

    // 잠긴 씬 (config 의 lockedScenes) 으로는 SceneManager 가 옮기지 않고 알림을 띄운다
    [Fact]
    public void LockedSceneIsRefusedWithItsMessage()
    {
        // The replace only takes effect if the config text holds the empty lockedScenes list
        // exactly as written, spacing included; otherwise Shop stays open and both assertions
        // fail.
        using (GameRun game = new GameRun(LoginTests.World(), config => config.Replace("\"lockedScenes\": []", "\"lockedScenes\": [{\"name\": \"Shop\", \"message\": \"Coming soon\"}]")))
        {
            LoginTests.ToLobby(game);
            List<string> shown = game.Do("tap Buttons/Shop", "wait 1");
            Assert.Equal("MainLobby", GameRun.Scene(shown));
            Assert.Equal("Coming soon", GameRun.Label(shown, "SystemPopup(Clone)/Labels/Message"));
        }
    }

    // 글로벌 메뉴의 각 버튼은 제 씬으로, 뒤로는 로비로; 로비의 홈은 제자리
    [Fact]
    public void GlobalMenuMovesToEveryScene()
    {
        using (GameRun game = new GameRun(LoginTests.World()))
        {
            LoginTests.ToLobby(game);
            string[][] moves =
            {
                new[] { "Buttons/Trade", "Trade" }, new[] { "Buttons/Shop", "Shop" }, new[] { "Buttons/GiftBox", "GiftBox" },
                new[] { "SubMenuButton_Roster", "TeamInfoRoster" }, new[] { "SubMenuButton_Item", "TeamInfoItem" },
                new[] { "SubMenuButton_Fusion", "TeamInfoFusion" }, new[] { "SubMenuButton_Record", "Records" },
            };
            foreach (string[] move in moves)
            {
                // Record is checked first because it also starts with SubMenu: it lives under Etc,
                // the other SubMenu buttons under TeamInfo, and top-level Buttons need no menu, so
                // wait 0 fills the slot.
                string menu = move[0].StartsWith("SubMenuButton_Record") ? "tap Buttons/Etc" : move[0].StartsWith("SubMenu") ? "tap Buttons/TeamInfo" : "wait 0";
                Assert.Equal(move[1], GameRun.Scene(game.Do(menu, "tap " + move[0], "wait 1")));
                // Going Back after each move means every move starts from MainLobby.
                Assert.Equal("MainLobby", GameRun.Scene(game.Do("tap Buttons/Back", "wait 1")));
            }
            // 로비에는 기록이 없어 홈 버튼이 보이고, 같은 씬으로는 옮기지 않는다
            Assert.Equal("MainLobby", GameRun.Scene(game.Do("tap Buttons/Home", "wait 1")));
            Assert.Equal("HomerunDerbyLobby", GameRun.Scene(game.Do("tap derbyButton_", "wait 1")));
        }
    }
}
