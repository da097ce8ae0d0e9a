/*
 * Builds and sends brag chat messages after pack pulls, fusion, enchant level-ups and veteran
 * enchants. Each OpenPopup method checks the card, joins string-table entries into a
 * congratulation text, and opens a yes/no card popup. It passes SendPacketBragging as both
 * callbacks, along with two PopupParam objects that differ only in whether the team name is shown.
 * SendPacketBragging picks MakeBragMessage or its Taiwan variant and sends the text as a bragging
 * chat request. Both builders prefix the team name, masked by MakeAnnounceTeamName when not
 * announced, and the card name.
 */
using MaGuPacketLib;
using MaGuPacketLib.Enum;
using System.Collections.Generic;

public class ChatUtil
{
	/// <summary>
	/// Picks which body the message builders append after the name prefix. No method here creates
	/// BRAG_NONE; for that type MakeBragMessage returns just the bracketed prefix.
	/// </summary>
	public enum eBragType
	{
		BRAG_NONE,
		BRAG_CARDPACK_NORMAL,
		BRAG_CARDPACK_BIG5,
		BRAG_FUSION,
		BRAG_VETERAN_ENCHANT,
		BRAG_LEVELUP
	}

	/// <summary>
	/// Callback payload handed to the popup as object and unboxed in SendPacketBragging. bulkSize
	/// carries the pack slot count for pack brags, the enchant level for BRAG_LEVELUP, and 1 for
	/// fusion and veteran brags.
	/// </summary>
	public class PopupParam
	{
		public bool isAnnounceTeamName;

		public int cardIndex;

		public int bulkSize;

		public ChatUtil.eBragType bragType;

		/// <summary>
		/// Private so that every instance is built through the four-argument constructor with all
		/// fields set.
		/// </summary>
		private PopupParam()
		{
		}

		public PopupParam(bool teamName, int index, int size, ChatUtil.eBragType brag)
		{
			this.isAnnounceTeamName = teamName;
			this.cardIndex = index;
			this.bulkSize = size;
			this.bragType = brag;
		}
	}

	/// <summary>
	/// Boxed argument for OpenPopupGachaCardPack(object): the reserve slot indexes of the pulled
	/// cards and whether the pack was Big5.
	/// </summary>
	public class PackParam
	{
		public List<int> cardSlotList;

		public bool isBig5;

		private PackParam()
		{
		}

		public PackParam(List<int> list, bool big)
		{
			this.cardSlotList = list;
			this.isBig5 = big;
		}
	}

	public ChatUtil()
	{
	}

	public static void OpenPopupGachaCardPack(object needUnboxing)
	{
		// The cast throws InvalidCastException if the argument is not a PackParam.
		ChatUtil.PackParam packParam = (ChatUtil.PackParam)needUnboxing;
		// The full slot count, not the number of qualifying cards, becomes bulkSize. For example,
		// a 10-slot pack with two level-9 cards opens two popups, each with bulkSize 10.
		int count = packParam.cardSlotList.Count;
		for (int i = 0; i < count; i++)
		{
			Card reserveCardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetReserveCardFromSlotIndex(packParam.cardSlotList[i]);
			if (reserveCardFromSlotIndex != null)
			{
				PlayerCard playerCard = reserveCardFromSlotIndex as PlayerCard;
				if (playerCard != null)
				{
					if (playerCard.basicInfo != null)
					{
						int lv = playerCard.basicInfo.lv;
						// Only levels 4, 9, 40 and 50 open a popup. Other levels, non-player cards
						// and empty slots are skipped, and continue only ends the current slot.
						switch (lv)
						{
						case 4:
						case 9:
						case 40:
						case 50:
							ChatUtil.OpenPopupGachaCardPack(playerCard.basicInfo.index, count, packParam.isBig5);
							continue;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds both params as normal-pack brags and switches them to BRAG_CARDPACK_BIG5 when isBig5
	/// is set, so the later message names the right source.
	/// </summary>
	public static void OpenPopupGachaCardPack(int cardIndex, int bulkSize, bool isBig5)
	{
		ChatUtil.PopupParam popupParam = new ChatUtil.PopupParam(true, cardIndex, bulkSize, ChatUtil.eBragType.BRAG_CARDPACK_NORMAL);
		ChatUtil.PopupParam param = new ChatUtil.PopupParam(false, cardIndex, bulkSize, ChatUtil.eBragType.BRAG_CARDPACK_NORMAL);
		if (isBig5)
		{
			popupParam.bragType = ChatUtil.eBragType.BRAG_CARDPACK_BIG5;
			param.bragType = ChatUtil.eBragType.BRAG_CARDPACK_BIG5;
		}
		// Returns without opening anything when the card index is not in the table.
		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0uL);
		if (cardInfo == null)
		{
			return;
		}
		string empty = string.Empty;
		// The level cases match the filter in the slot loop: 4 and 40 use the elite line, 9 the
		// gold line and 50 the black line. Any other level leaves the text empty.
		switch (cardInfo.basic.lv)
		{
		case 4:
		case 40:
			empty = UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default") + "\n\n(" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default") + ")";
			break;
		case 9:
			empty = UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_GOLD", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default") + "\n\n(" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default") + ")";
			break;
		case 50:
			empty = UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default") + "\n\n(" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default") + ")";
			break;
		}
		UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(empty, cardIndex, new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), popupParam, param, true);
	}

	/// <summary>
	/// No table lookup happens here. An unknown card index only shows up later, when
	/// MakeBragMessage returns an empty string for it.
	/// </summary>
	public static void OpenPopupGachaFusion(int cardIndex)
	{
		ChatUtil.PopupParam popupParam = new ChatUtil.PopupParam(true, cardIndex, 1, ChatUtil.eBragType.BRAG_FUSION);
		ChatUtil.PopupParam param = new ChatUtil.PopupParam(false, cardIndex, 1, ChatUtil.eBragType.BRAG_FUSION);
		UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(string.Concat(new string[]
		{
			UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default"),
			"\n\n",
			UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_FUSION", "Default"),
			"\n\n",
			UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default"),
			"\n\n(",
			UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default"),
			")"
		}), cardIndex, new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), popupParam, param, true);
	}

	/// <summary>
	/// Only player cards at enchant level 6 or higher are offered a brag. The level is stored in
	/// bulkSize so the level-up message can print it.
	/// </summary>
	public static void OpenPopupCardEnchantLevelOver6(int slotIndex)
	{
		Card cardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
		if (cardFromSlotIndex == null)
		{
			return;
		}
		PlayerCard playerCard = cardFromSlotIndex as PlayerCard;
		if (playerCard == null)
		{
			return;
		}
		if (playerCard.enchant.level < 6)
		{
			return;
		}
		ChatUtil.PopupParam popupParam = new ChatUtil.PopupParam(true, playerCard.basicInfo.index, (int)playerCard.enchant.level, ChatUtil.eBragType.BRAG_LEVELUP);
		ChatUtil.PopupParam param = new ChatUtil.PopupParam(false, playerCard.basicInfo.index, (int)playerCard.enchant.level, ChatUtil.eBragType.BRAG_LEVELUP);
		string format = UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_CARDLEVEL", "Default") + "\n\n" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default") + "\n\n(" + UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default") + ")";
		// string.Format fills any {0} placeholders in the joined strings with the enchant level. A
		// stray brace in those strings would make it throw FormatException.
		string text = string.Format(format, playerCard.enchant.level);
		UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(text, playerCard.basicInfo.index, new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), popupParam, param, true);
	}

	/// <summary>
	/// Only black or elite cards that are already veteran get the popup; every other card returns
	/// silently.
	/// </summary>
	public static void OpenPopupVeteranEnchant(int slotIndex)
	{
		Card cardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
		if (cardFromSlotIndex == null)
		{
			return;
		}
		PlayerCard playerCard = cardFromSlotIndex as PlayerCard;
		if (playerCard == null)
		{
			return;
		}
		if (TableManager.IsBlackCard(playerCard.basicInfo.lv) || TableManager.IsEliteCard(playerCard.basicInfo.lv))
		{
			if (!playerCard.IsVeteran)
			{
				return;
			}
			ChatUtil.PopupParam popupParam = new ChatUtil.PopupParam(true, playerCard.basicInfo.index, 1, ChatUtil.eBragType.BRAG_VETERAN_ENCHANT);
			ChatUtil.PopupParam param = new ChatUtil.PopupParam(false, playerCard.basicInfo.index, 1, ChatUtil.eBragType.BRAG_VETERAN_ENCHANT);
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(string.Concat(new string[]
			{
				UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS", "Default"),
				"\n\n",
				UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_VETERAN", "Default"),
				"\n\n",
				UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_OPEN_TEAMNAME", "Default"),
				"\n\n(",
				UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BIGON", "Default"),
				")"
			}), playerCard.basicInfo.index, new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), new MessagePopup.PopupDelegate(ChatUtil.SendPacketBragging), popupParam, param, true);
		}
	}

	/// <summary>
	/// Builds "[" + team name + MAN text + card name + "] ", then the body chosen by bragType. It
	/// returns an empty string if the card is not in the table.
	/// </summary>
	public static string MakeBragMessage(ChatUtil.PopupParam param)
	{
		string text = "[";
		text += ChatUtil.MakeAnnounceTeamName(UnitySingleton<Session>.Instance.LoginUser.teamName, param.isAnnounceTeamName);
		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(param.cardIndex, 0uL);
		if (cardInfo == null)
		{
			return string.Empty;
		}
		text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_MAN", "Default");
		text += cardInfo.basic.name;
		text += "] ";
		// Pack and fusion brags append a grade phrase chosen by card level, then a source phrase.
		// For example, a normal pack with a level-9 card and bulkSize 10 appends GOLD_IS,
		// APP_CARD, "10" and SET_OBTAIN.
		if (param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_BIG5 || param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_NORMAL || param.bragType == ChatUtil.eBragType.BRAG_FUSION)
		{
			switch (cardInfo.basic.lv)
			{
			case 4:
			case 40:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE_IS", "Default");
				break;
			case 9:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_GOLD_IS", "Default");
				break;
			case 50:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK_IS", "Default");
				break;
			}
			switch (param.bragType)
			{
			case ChatUtil.eBragType.BRAG_CARDPACK_BIG5:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_BIG5", "Default");
				break;
			case ChatUtil.eBragType.BRAG_CARDPACK_NORMAL:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_CARD", "Default");
				text += param.bulkSize.ToString();
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_SET_OBTAIN", "Default");
				break;
			case ChatUtil.eBragType.BRAG_FUSION:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_FUSION", "Default");
				break;
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_VETERAN_ENCHANT)
		{
			// Only black and elite cards have a veteran wording. Any other level returns an empty
			// string, dropping the prefix already built.
			if (TableManager.IsBlackCard(cardInfo.basic.lv))
			{
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_VETERAN_BLACK", "Default");
			}
			else
			{
				if (!TableManager.IsEliteCard(cardInfo.basic.lv))
				{
					return string.Empty;
				}
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_VETERAN_ELITE", "Default");
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_LEVELUP)
		{
			// The level number comes from bulkSize, which OpenPopupCardEnchantLevelOver6 set to
			// the enchant level.
			text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_LEVEL_IS", "Default");
			text += param.bulkSize.ToString();
			text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_WHAT", "Default");
		}
		return text;
	}

	/// <summary>
	/// Builds the same prefix as MakeBragMessage. For Big5, fusion and normal-pack brags it first
	/// appends a Taiwan-specific phrase, only for levels 4, 40 and 50, and then appends the generic
	/// grade and source phrases as well. Level-up text comes from a single format string.
	/// </summary>
	public static string MakeBragMessageTW(ChatUtil.PopupParam param)
	{
		string text = "[";
		text += ChatUtil.MakeAnnounceTeamName(UnitySingleton<Session>.Instance.LoginUser.teamName, param.isAnnounceTeamName);
		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(param.cardIndex, 0uL);
		if (cardInfo == null)
		{
			return string.Empty;
		}
		text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_MAN", "Default");
		text += cardInfo.basic.name;
		text += "] ";
		// Level-9 cards get no Taiwan-specific phrase in these three branches; only the generic
		// phrases further down cover them.
		if (param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_BIG5)
		{
			switch (cardInfo.basic.lv)
			{
			case 4:
			case 40:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE_BIG5_TW", "Default");
				break;
			case 50:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK_BIG5_TW", "Default");
				break;
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_FUSION)
		{
			switch (cardInfo.basic.lv)
			{
			case 4:
			case 40:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE_FUSION_TW", "Default");
				break;
			case 50:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK_FUSION_TW", "Default");
				break;
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_NORMAL)
		{
			switch (cardInfo.basic.lv)
			{
			case 4:
			case 40:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE_CARDPACK_TW", "Default");
				break;
			case 50:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK_CARDPACK_TW", "Default");
				break;
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_VETERAN_ENCHANT)
		{
			if (TableManager.IsBlackCard(cardInfo.basic.lv))
			{
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_VETERAN_BLACK", "Default");
			}
			else
			{
				if (!TableManager.IsEliteCard(cardInfo.basic.lv))
				{
					return string.Empty;
				}
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_VETERAN_ELITE", "Default");
			}
		}
		else if (param.bragType == ChatUtil.eBragType.BRAG_LEVELUP)
		{
			string format = UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_LEVEL_UP_TW", "Default");
			text += string.Format(format, param.bulkSize.ToString());
		}
		// Repeats the generic pack and fusion wording after the Taiwan phrase, so these messages
		// carry both parts.
		if (param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_BIG5 || param.bragType == ChatUtil.eBragType.BRAG_CARDPACK_NORMAL || param.bragType == ChatUtil.eBragType.BRAG_FUSION)
		{
			switch (cardInfo.basic.lv)
			{
			case 4:
			case 40:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_ELITE_IS", "Default");
				break;
			case 9:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_GOLD_IS", "Default");
				break;
			case 50:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_BLACK_IS", "Default");
				break;
			}
			switch (param.bragType)
			{
			case ChatUtil.eBragType.BRAG_CARDPACK_BIG5:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_BIG5", "Default");
				break;
			case ChatUtil.eBragType.BRAG_CARDPACK_NORMAL:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_CARD", "Default");
				text += param.bulkSize.ToString();
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_SET_OBTAIN", "Default");
				break;
			case ChatUtil.eBragType.BRAG_FUSION:
				text += UnitySingleton<StringManager>.Instance.Get("CHAT_MESSAGE_CONGRATULATIONS_APP_FUSION", "Default");
				break;
			}
		}
		return text;
	}

	public static void SendPacketBragging(object needUnboxing)
	{
		// The cast throws InvalidCastException if the popup passes anything other than a
		// PopupParam.
		ChatUtil.PopupParam popupParam = (ChatUtil.PopupParam)needUnboxing;
		string text = string.Empty;
		// The builder is chosen by AppManager.IsTaiwan, so the two regions produce different
		// wording for the same param.
		if (!AppManager.IsTaiwan)
		{
			text = ChatUtil.MakeBragMessage(popupParam);
		}
		else
		{
			text = ChatUtil.MakeBragMessageTW(popupParam);
		}
		// The text goes out as a chat request of type ChatType_BRAGGING through NetManager.
		WebReqChat webReqChat = new WebReqChat();
		webReqChat.m_Content.chatType = eChatType.ChatType_BRAGGING;
		webReqChat.m_Content.msg = text;
		UnitySingleton<NetManager>.Instance.Request(RequestType.CHAT, webReqChat);
	}

	/// <summary>
	/// When announcing, the name is returned unchanged. Otherwise the first character is kept and
	/// the rest become '*', so "Tigers" becomes "T*****". An empty name returns empty, and a null
	/// name throws NullReferenceException only when masking.
	/// </summary>
	public static string MakeAnnounceTeamName(string teamName, bool announceTeamName)
	{
		if (announceTeamName)
		{
			return teamName;
		}
		char[] chars = teamName.ToCharArray();
		for (int i = 1; i < chars.Length; i++)
		{
			chars[i] = '*';
		}
		return new string(chars);
	}
}
