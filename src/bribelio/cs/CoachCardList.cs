/*
 * Stores coach and cheer cards from packets as CoachCard objects, kept both in an ordered list and
 * in a map keyed by slot index. Each card is built from the TableManager entry for its index. When
 * the table has none, a placeholder named with the UNKNOWN_CARD_NAME strings is used instead.
 * Every card then goes through AddCard, which replaces any card already at that slot. Lookups go
 * by list position, slot index or card index.
 */
using System.Collections.Generic;
//using MaGuPacketLib = IxlaDor.GameData.Packet.MaGuPacketLib;

public class CoachCardList
{
	/// <summary>
	/// Maps slot index to card. AddCard keeps it in step with _cards, so each slot appears once in
	/// both.
	/// </summary>
	private Dictionary<int, Card> _cardMap = new Dictionary<int, Card>();
	/// <summary>
	/// Cards in insertion order; GetCardArrayIndex and ToList expose this order.
	/// </summary>
	private List<Card> _cards = new List<Card>();

	public void Clear()
	{
		_cardMap.Clear();
		_cards.Clear();
	}

	public void FillCoachCardList(ref List<MaGuPacketLib.PktStruct.COACH_CARD> coachCards, ref List<MaGuPacketLib.PktStruct.CHEER_CARD> cheerCards)
	{
		// A null list is skipped. Nothing is cleared first, so cards already held stay, and only
		// repeated slot indices are replaced.
		if(coachCards != null)
		{
			coachCards.ForEach((MaGuPacketLib.PktStruct.COACH_CARD coach) =>
			{
				AddCoachCard(coach);
			});
		}

		if(cheerCards != null)
		{
			cheerCards.ForEach((MaGuPacketLib.PktStruct.CHEER_CARD cheer) =>
			{
				AddCoachCard(cheer);
			});
		}
	}

	/// <summary>
	/// Placeholder path for when TableManager has no entry. The name fields come from the Default
	/// and English UNKNOWN_CARD_NAME strings, while the packet supplies the index, enchant,
	/// leadership and flags.
	/// </summary>
	public void AddFakeCoachCard(MaGuPacketLib.PktStruct.COACH_CARD coach)
	{
		var card = new CoachCard();
		var fakeBasicInfo = new CardBasicInfo();
		fakeBasicInfo.index = (int)coach.m_cardInfo.m_index;
		fakeBasicInfo.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME","Default");
		fakeBasicInfo.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME","English");
		card.UpdateBasicInfo(fakeBasicInfo);
		card.FillCardInfo(coach.m_cardInfo);
		var enchant = card.enchant;
		// The stored level is the packet level minus one, and the chained assignment also writes
		// that value back into the packet field. Under default unchecked arithmetic, a packet
		// level of 0 becomes 255 in the byte cast.
		enchant.level = coach.m_commonInfo.m_enchantLv = (byte)(coach.m_commonInfo.m_enchantLv - 1);
		card.enchant.count = coach.m_commonInfo.m_enchantCount;
		card.leadershipType1 = coach.m_commonInfo.m_leadershipType1;
		card.leadershipType2 = coach.m_commonInfo.m_leadershipType2;
		card.leadershipType3 = coach.m_commonInfo.m_leadershipType3;
		card.IsExpired = coach.m_commonInfo.m_isExpired;
		card.IsByCash = coach.m_commonInfo.m_isByCash;
		card.IsOwned = coach.m_commonInfo.m_isOwned;
		card.IsDefault = coach.m_commonInfo.m_isDefault;
		AddCard(card);
	}

	/// <summary>
	/// Cheer cards carry no enchant or leadership data, so only the four flags are copied.
	/// </summary>
	public void AddFakeCoachCard(MaGuPacketLib.PktStruct.CHEER_CARD cheer)
	{
		var card = new CoachCard();
		var fakeBasicInfo = new CardBasicInfo();
		fakeBasicInfo.index = (int)cheer.m_cardInfo.m_index;
		fakeBasicInfo.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME","Default");
		fakeBasicInfo.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME","English");
		card.UpdateBasicInfo(fakeBasicInfo);
		card.FillCardInfo(cheer.m_cardInfo);
		card.IsExpired = cheer.m_commonInfo.m_isExpired;
		card.IsByCash = cheer.m_commonInfo.m_isByCash;
		card.IsOwned = cheer.m_commonInfo.m_isOwned;
		card.IsDefault = cheer.m_commonInfo.m_isDefault;
		AddCard(card);
	}

	public void AddCoachCard(MaGuPacketLib.PktStruct.COACH_CARD coach)
	{
		var basicInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)coach.m_cardInfo.m_index, coach.m_cardInfo.m_UID);
		// A null table entry sends the card down the placeholder path instead.
		if(basicInfo == null)
		{
			AddFakeCoachCard(coach);
			return;
		}

		var card = new CoachCard();
		card.FillCardInfo(coach.m_cardInfo);
		card.UpdateBasicInfo(basicInfo.basic);
		var enchant = card.enchant;
		enchant.level = coach.m_commonInfo.m_enchantLv = (byte)(coach.m_commonInfo.m_enchantLv - 1);
		card.enchant.count = coach.m_commonInfo.m_enchantCount;
		card.leadershipType1 = coach.m_commonInfo.m_leadershipType1;
		card.leadershipType2 = coach.m_commonInfo.m_leadershipType2;
		card.leadershipType3 = coach.m_commonInfo.m_leadershipType3;
		card.IsExpired = coach.m_commonInfo.m_isExpired;
		card.IsByCash = coach.m_commonInfo.m_isByCash;
		card.IsOwned = coach.m_commonInfo.m_isOwned;
		card.IsDefault = coach.m_commonInfo.m_isDefault;
		AddCard(card);
	}

	public void AddCoachCard(MaGuPacketLib.PktStruct.CHEER_CARD cheer)
	{
		var basicInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)cheer.m_cardInfo.m_index, cheer.m_cardInfo.m_UID);
		if(basicInfo == null)
		{
			AddFakeCoachCard(cheer);
			return;
		}

		var card = new CoachCard();
		card.FillCardInfo(cheer.m_cardInfo);
		card.UpdateBasicInfo(basicInfo.basic);
		card.IsExpired = cheer.m_commonInfo.m_isExpired;
		card.IsByCash = cheer.m_commonInfo.m_isByCash;
		card.IsOwned = cheer.m_commonInfo.m_isOwned;
		card.IsDefault = cheer.m_commonInfo.m_isDefault;
		AddCard(card);
	}

	/// <summary>
	/// A card whose slot is already held replaces the old card. The new card goes to the end of
	/// _cards, so the replaced card's list position changes.
	/// </summary>
	private void AddCard(Card card)
	{
		if(_cardMap.ContainsKey((int)card.slotIdx))
		{
			RemoveCard((int)card.slotIdx);
		}
		_cards.Add(card);
		_cardMap[(int)card.slotIdx] = card;
	}

	public void RemoveCard(int slotIndex)
	{
		// Drops the list entry with this slot, then the map entry; an unknown slot changes
		// nothing.
		for (int i = 0; i < _cards.Count; ++i)
		{
			if((int)_cards[i].slotIdx == slotIndex)
			{
				_cards.RemoveAt(i);
			}
		}
		_cardMap.Remove(slotIndex);
	}

	public CoachCard GetCardArrayIndex(int arrayIndex)
	{
		// A position at or past Count returns null.
		if(Count <= arrayIndex)
		{
			return null;
		}
		return _cards[arrayIndex] as CoachCard;
	}

	public CoachCard GetCardSlotIndex(int slotIndex)
	{
		if(!_cardMap.ContainsKey(slotIndex))
		{
			return null;
		}
		return _cardMap[slotIndex] as CoachCard;
	}

	public CoachCard GetCardFromCardIndex(int cardIndex)
	{
		// Linear scan by card index that skips null entries and returns the first match in list
		// order.
		for (int i = 0, size = _cards.Count; i < size; ++i)
		{
			var card = _cards[i];
			if(card == null)
			{
				continue;
			}
			if((int)card.index == cardIndex)
			{
				return card as CoachCard;
			}
		}
		return null;
	}

	public int Count
	{
		get
		{
			return _cards.Count;
		}
	}

	public List<Card> ToList()
	{
		// Returns the backing list itself, so callers see later changes and their own edits alter
		// this store.
		return _cards;
	}
}
