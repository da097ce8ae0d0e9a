/*
 * Runs the shop, gift box and attendance flows end to end. Each test fills a world dictionary that
 * maps request names to canned JSON replies, starts a GameRun on it and drives the game with tap
 * and wait commands through Do. Assertions read the lines Do returns, by scene or by label path. A
 * test confirms that a request reached the server when GameRun.Errors holds a "GameServer: <name>
 * " line. Helpers build card JSON, give the user money and step through to the first shop item.
 */
using System;
using System.Collections.Generic;
using Xunit;

// 상점, 선물함, 출석부: Player 가 띄운 게임을 동사로 몬다
public class GiftShopTests
{
    /// <summary>
    /// Seven empty card arrays for a gift entry. Tests splice them into GiftInfo and swap in a card
    /// by replacing "\"batterCards\":[]".
    /// </summary>
    const string NoCards = "\"batterCards\":[],\"pitcherCards\":[],\"coachCards\":[],\"cheerCards\":[],\"cashCards\":[],\"packCards\":[],\"itemCards\":[]";
    /// <summary>
    /// The empty-array tail of a ReceiveGift reply. It uses the m_-prefixed names plus packs and
    /// cashs, not the gift-entry names.
    /// </summary>
    const string NoReceived = "\"m_batterCards\":[],\"m_pitcherCards\":[],\"m_coachCards\":[],\"m_cheerCards\":[],\"m_itemCards\":[],\"packs\":[],\"cashs\":[]";

    /// <summary>
    /// The same value fills both slot index and UID, so Card(1215004, 3001) yields slot 3001 and
    /// UID 3001, each at position 7.
    /// </summary>
    static string Card(int index, int slot)
    {
        return "{\"m_cardInfo\":{\"m_index\":" + index + ",\"m_slotIdx\":" + slot + ",\"m_UID\":" + slot + "},\"m_commonInfo\":{\"m_curPosition\":7}}";
    }

    /// <summary>
    /// Overwrites UserInfo in the given dictionary and returns that same dictionary. With 80,000
    /// GUNY and 5 gems, the 5,000 pack is affordable.
    /// </summary>
    static Dictionary<string, string> Rich(Dictionary<string, string> world)
    {
        world["UserInfo"] = "{\"nResultCode\":0,\"m_TeamName\":\"Daegu Lions\",\"m_gameMoney\":80000,\"gemCount\":5,\"m_bgmOrder\":[1],\"Titles\":{\"CurTitle\":0,\"Titles\":[]}}";
        return world;
    }

    /// <summary>
    /// Returns only the lines from the last Do, which are taken after the shop opens and item
    /// 1500001 is tapped.
    /// </summary>
    static List<string> ToShopItem(GameRun game)
    {
        LoginTests.ToLobby(game);
        return game.Do("tap Buttons/Shop", "wait 1", "tap grid_/1500001", "wait 1");
    }

    static bool Sent(GameRun game, string name)
    {
        // The trailing space keeps one request name from matching a longer name that starts with
        // it.
        return game.Errors.Exists(l => l.StartsWith("GameServer: " + name + " "));
    }

    [Fact]
    public void ShopBuysAPackWithGunyAndAddsItsCards()
    {
        Dictionary<string, string> world = Rich(LoginTests.World());
        // moneyleft 75000 is 80,000 minus the 5,000 price. The two batter cards in this reply are
        // the source of the "2" in the final message.
        world["Buy"] = "{\"nResultCode\":0,\"paytype\":0,\"moneyleft\":75000,\"pitcherCards\":[],\"batterCards\":[" + Card(1215004, 3001) + "," + Card(1215005, 3002) + "],\"coachCards\":[],\"cheerCards\":[],\"itemCards\":[],\"packs\":[],\"cashs\":[]}";
        using (GameRun game = new GameRun(world))
        {
            List<string> shop = ToShopItem(game);
            Assert.Equal("Shop", GameRun.Scene(shop));
            Assert.Equal("Player Card Pack", GameRun.Label(shop, "shopItemNameText_"));
            // Prices are shown with a thousands separator, so 5000 reads "5,000".
            Assert.Equal("5,000", GameRun.Label(shop, "1500001/Price/priceLabel_"));
            Assert.Equal("300", GameRun.Label(shop, "1500002/Price/priceLabel_"));

            List<string> bought = game.Do("tap btnShopDetail_Buy_", "wait 1");
            Assert.True(Sent(game, "Buy"));
            // The count in the message equals the number of cards in the Buy reply.
            Assert.Contains(bought, l => l.EndsWith("discription_ = 獲得了 2 張卡片。"));
        }
    }

    // 30장 드로우권, 빅5 권 (PremiumCardPopup), 변경권 (변경 카드 룰렛): 돈 대신 티켓을 쓴다
    [Fact]
    public void ShopUsesDrawTicketsInsteadOfMoney()
    {
        Dictionary<string, string> world = Rich(LoginTests.World());
        // Ticket cards have one use left (m_countRemain 1) and no position.
        Func<int, int, string> ticket = (index, slot) => "{\"m_cardInfo\":{\"m_index\":" + index + ",\"m_slotIdx\":" + slot + ",\"m_UID\":" + slot + "},\"m_commonInfo\":{\"m_countRemain\":1}}";
        // Each reply names the ticket slot it consumed and marks that ticket removed with
        // bRemoved.
        Func<int, string, string> reply = (slot, card) => "{\"nResultCode\":0,\"nSlotIdx\":" + slot + ",\"bRemoved\":true,\"pitcherCards\":[],\"batterCards\":[" + card + "],\"coachCards\":[],\"cheerCards\":[],\"itemCards\":[],\"packs\":[],\"cashs\":[]}";
        // Three tickets sit in slots 1100 to 1102, one for each of the three shop items used
        // below.
        world["ReserveInfo"] = "{\"nResultCode\":0,\"m_batterCards\":[],\"m_pitcherCards\":[],\"cashs\":[" + ticket(1600001, 1100) + "," + ticket(1600002, 1101) + "," + ticket(1600003, 1102) + "]}";
        // One reply per ticket use, in the order this test uses them: the 30-card ticket, then
        // Big5, then the changeable ticket.
        world["UseCashCard"] = "[" + reply(1100, Card(1215006, 3003)) + "," + reply(1101, Card(1215004, 3004)) + "," + reply(1102, Card(1215005, 3005)) + "]";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // "x 01" comes from the single remaining use of the 1600001 ticket in ReserveInfo.
            Assert.Equal("x 01", GameRun.Label(game.Do("tap Buttons/Shop", "wait 1"), "itemCount_Normal_"));
            game.Do("tap grid_/1500001", "wait 1");
            List<string> asked = game.Do("tap btnShopDetail_Buy_", "wait 1");
            Assert.Equal("30-Card Draw Ticket", GameRun.Label(asked, "ItemName"));
            // A ticket stands in for payment, so confirming is still pending here and no Buy has
            // gone out.
            Assert.False(Sent(game, "Buy"));

            List<string> used = game.Do("tap Buttons/Yes", "wait 1");
            Assert.True(Sent(game, "UseCashCard"));
            Assert.Equal("x 00", GameRun.Label(used, "itemCount_Normal_"));

            // Closes the pack result, then repeats buy and confirm on item 1500003, which the Big5
            // ticket pays for.
            game.Do("tap GiftCardPackPopup(Clone)/Buttons/OK", "wait 1", "tap grid_/1500003", "wait 1", "tap btnShopDetail_Buy_", "wait 1");
            List<string> shown = game.Do("tap Buttons/Yes", "wait 1");
            Assert.Equal("Choi Dong-hyun", GameRun.Label(shown, "PremiumCardPopup(Clone)/cardObjectPos_/CardBase(Clone)/cardNameLabel_"));
            Assert.Equal("x 00", GameRun.Label(shown, "itemCount_Big5_"));

            // Dismisses the premium result, declines the follow-up card prompt, then uses the
            // changeable ticket on item 1510118.
            game.Do("tap okBtn_", "wait 1", "tap PopupYesNoCard(Clone)/Buttons/No", "wait 1", "tap grid_/1510118", "wait 1", "tap btnShopDetail_Buy_", "wait 1");
            shown = game.Do("tap Buttons/Yes", "wait 1");
            Assert.Contains(shown, l => l.StartsWith("label UI Root/CardFusionPopup(Clone)/cardGrid_/"));
            // Every card in the roulette grid must resolve to a real name, never the fallback
            // label.
            Assert.DoesNotContain(shown, l => l.StartsWith("label UI Root/CardFusionPopup(Clone)/cardGrid_/") && l.EndsWith("/cardNameLabel_ = 未知卡片"));
            Assert.Equal("x 00", GameRun.Label(shown, "itemCount_Changeable_"));
            Assert.False(Sent(game, "Buy"));
        }
    }

    [Fact]
    public void GiftBoxListsReceivesAndDeletes()
    {
        Dictionary<string, string> world = LoginTests.World();
        // Gift 7 carries only 3,000 GUNY. Gift 8 carries no money and one batter card.
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[{\"SeqID\":7,\"Type\":2,\"FromMasterName\":\"\",\"FromTeamName\":\"MaGu\",\"GameMoney\":3000," + NoCards
            + "},{\"SeqID\":8,\"Type\":2,\"FromMasterName\":\"\",\"FromTeamName\":\"MaGu\",\"GameMoney\":0," + NoCards.Replace("\"batterCards\":[]", "\"batterCards\":[" + Card(1215003, 3004) + "]") + "}]}";
        // Received gifts are answered by SeqID. This reply matches gift 7, the one taken below.
        world["ReceiveGift"] = "{\"nResultCode\":0,\"nSeqID\":7,\"nGameMoney\":3000," + NoReceived + "}";
        world["DeleteGift"] = "{\"nResultCode\":0,\"nSeqID\":8}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // 로비가 GIFT_CHECK 로 물어 새 선물 표시가 켜진다
            Assert.DoesNotContain(game.Do("tap GiftBox/Sprite_New"), l => l.StartsWith("no active object"));
            List<string> box = game.Do("tap Buttons/GiftBox", "wait 1");
            Assert.Equal("GiftBox", GameRun.Scene(box));
            Assert.Equal("3,000 GUNY", GameRun.Label(box, "Slots/0/Content"));
            Assert.Equal("Lee Seung-woo", GameRun.Label(box, "Slots/1/Content"));
            Assert.Equal("營運團隊送的禮物。", GameRun.Label(box, "Slots/1/Message"));

            // 빈 칸 (4) 은 꺼져 있어 골라지지 않는다
            Assert.Contains("switched off: Slots/4", game.Do("tap Buttons/AllClear", "tap Slots/4", "tap Slots/0"));
            List<string> taken = game.Do("tap Buttons/Take", "wait 1");
            // The slot clears once the ReceiveGift reply arrives.
            Assert.Equal("", GameRun.Label(taken, "Slots/0/Content"));
            Assert.True(Sent(game, "ReceiveGift"));

            // OK dismisses the receive result. The selection is cleared before gift 8 in slot 1 is
            // picked for deletion.
            game.Do("tap Buttons/OK", "tap Buttons/AllClear", "tap Slots/1", "tap Buttons/Delete", "wait 1");
            List<string> deleted = game.Do("tap Buttons/Yes", "wait 1");
            Assert.True(Sent(game, "DeleteGift"));
            Assert.Equal("", GameRun.Label(deleted, "Slots/1/Content"));
        }
    }

    [Fact]
    public void AttendancePopupOpensAtFirstVisitWithTheTableRewards()
    {
        Dictionary<string, string> world = LoginTests.World();
        // firstVisit true makes the popup open on arrival at the lobby. giftIdxForChain 1 picks
        // the chain reward the test checks.
        world["CheckAttendance"] = "{\"nResultCode\":0,\"attendance\":2,\"attendanceChain\":2,\"giftIdxForChain\":1,\"firstVisit\":true}";
        using (GameRun game = new GameRun(world))
        {
            List<string> lobby = LoginTests.ToLobby(game);
            Assert.Equal("1000", GameRun.Label(lobby, "AttendancePopup(Clone)/slotParent_/baseSlot_(Clone)/rewardLabel_"));
            Assert.Contains(lobby, l => l.EndsWith("rewardLabel_ = x1"));
            // 연속 선물은 유저 정보 (0: 3000 GUNY) 가 아닌 체크의 1번
            Assert.Equal("Player Card Pack", GameRun.Label(lobby, "chainItemCardParent_/CardBase(Clone)/cardNameLabel_"));
        }
    }

    [Fact]
    public void BuyWithoutEnoughGunyAsksForMoneyAndSendsNothing()
    {
        // Rich is not applied, so the pack must be refused before any Buy is sent.
        using (GameRun game = new GameRun(LoginTests.World()))
        {
            ToShopItem(game);
            List<string> shown = game.Do("tap btnShopDetail_Buy_", "wait 1");
            Assert.Contains(shown, l => l.EndsWith("= GUNY 不足。"));
            Assert.False(Sent(game, "Buy"));
        }
    }

    [Fact]
    public void ReceivingIntoAFullInventorySaysTooManyCards()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[{\"SeqID\":9,\"Type\":2,\"FromMasterName\":\"\",\"FromTeamName\":\"MaGu\",\"GameMoney\":0," + NoCards.Replace("\"batterCards\":[]", "\"batterCards\":[" + Card(1215003, 3005) + "]") + "}]}";
        // A result code of 2 is a refusal. The request still goes out, and only the reply turns
        // into the full-inventory message.
        world["ReceiveGift"] = "{\"nResultCode\":2,\"nSeqID\":9," + NoReceived + "}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            game.Do("tap Buttons/GiftBox", "wait 1");
            List<string> shown = game.Do("tap Buttons/Take", "wait 1");
            Assert.Contains(shown, l => l.EndsWith("= 卡片保管箱已滿，無法領取。"));
            Assert.True(Sent(game, "ReceiveGift"));
        }
    }

    [Fact]
    public void AGuestSendsNoGiftOrAttendanceRequests()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[{\"SeqID\":1,\"Type\":2,\"FromTeamName\":\"MaGu\",\"GameMoney\":10," + NoCards + "}]}";
        using (GameRun game = new GameRun(world))
        {
            // Enters as a guest rather than through LoginTests.ToLobby.
            game.Do("wait 8", "tap guestButton_", "wait 1");
            List<string> box = game.Do("tap Buttons/GiftBox", "wait 1");
            Assert.Equal("GiftBox", GameRun.Scene(box));
            // The box stays empty even though GiftInfo holds a gift, because a guest never asks
            // for it.
            Assert.Equal("", GameRun.Label(box, "Slots/0/Content"));
            Assert.False(Sent(game, "GiftInfo"));
            Assert.False(Sent(game, "CheckAttendance"));
        }
    }

    [Fact]
    public void AnEmptyGiftBoxShowsEmptySlotsAndDisabledButtons()
    {
        Dictionary<string, string> world = LoginTests.World();
        world["GiftInfo"] = "{\"nResultCode\":0,\"Gifts\":[]}";
        using (GameRun game = new GameRun(world))
        {
            LoginTests.ToLobby(game);
            // Select-all and Take act on no gifts at all.
            List<string> box = game.Do("tap Buttons/GiftBox", "wait 1", "tap Buttons/AllCheck", "tap Buttons/Take", "wait 1");
            Assert.True(Sent(game, "GiftInfo"));
            Assert.Equal("", GameRun.Label(box, "Slots/0/Content"));
            // With nothing selected, Take sends nothing, although the list itself was requested.
            Assert.False(Sent(game, "ReceiveGift"));
        }
    }
}
