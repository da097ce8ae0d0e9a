/*
 * Builds and holds the client's batter card list from server packet structs, for both regular and
 * prospect batters. FillBatterCardList passes each packet entry to an AddBatterCard overload. That
 * overload looks up table data for the card and falls back to AddFakeBatterCard, which uses a
 * placeholder name and an empty status, when the lookup returns null. Every path ends in AddCard,
 * which keeps the ordered list _cards and the slot-keyed map _cardMap in step and replaces any
 * card already in the same slot. Callers then read cards by list position, slot index or card
 * index.
 */
using System.Collections.Generic;

public class BatterCardList
{
    /// <summary>
    /// Regular batters are added before prospects, and a null list is skipped. The list is not
    /// cleared first, so repeated calls merge into the existing contents by slot.
    /// </summary>
    public void FillBatterCardList(ref List<MaGuPacketLib.PktStruct.BATTER_CARD> batterCards, ref List<MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD> prospectBatterCards)
    {
        if (batterCards != null)
        {
            for (int i = 0; i < batterCards.Count; i++)
            {
                AddBatterCard(batterCards[i]);
            }
        }

        if (prospectBatterCards != null)
        {
            for (int i = 0; i < prospectBatterCards.Count; i++)
            {
                AddBatterCard(prospectBatterCards[i]);
            }
        }
    }

    /// <summary>
    /// 영입, 재영입, 구입 등에 의해 알려진 카드
    /// </summary>
    public void AddFakeBatterCard(MaGuPacketLib.PktStruct.BATTER_CARD batter)
    {
        // Placeholder for a card whose table data was not found. The name is the UNKNOWN_CARD_NAME
        // string in both languages and status is a fresh BatterStatus, and no enchant is set. Ids,
        // flags and counters are still copied from the packet, so FillCardInfo supplies the
        // slotIdx that AddCard keys on.
        var card = new BatterCard(1);

        var basic = new CardBasicInfo();
        basic.index = (int)batter.m_cardInfo.m_index;
        basic.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
        basic.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "English");

        card.UpdateBasicInfo(basic);
        card.FillCardInfo(batter.m_cardInfo);

        card.status = new BatterStatus();
        card.currentPosition = batter.m_commonInfo.m_curPosition;

        card.potentialType = batter.m_commonInfo.m_potentialType;
        card.potentialPoint = batter.m_commonInfo.m_potentialPoint;

        card.veteran.enchanted = batter.m_expandInfo.m_veteranEnchant;
        card.veteran.SetVeteranPoint(batter.m_expandInfo.m_veteranPoint, batter.m_expandInfo.m_extend_veteranpoint);
        card.recruitCount = batter.m_commonInfo.m_recruitCount;
        card.recruitPercent = batter.m_commonInfo.m_recruitPercent;
        card.recruitType = batter.m_extendInfo.m_recruitType;
        card.trainingCount = batter.m_extendInfo.m_training_count;
        // Sum of the three training percentages, e.g. 10, 20 and 5 give 35.
        card.trainingPercent = batter.m_extendInfo.m_training1_Percent + batter.m_extendInfo.m_training2_Percent + batter.m_extendInfo.m_training3_Percent;
        card.isRecycle = batter.m_extendInfo.m_isRecycle;
        // Any m_isBattleUsed above zero counts as used.
        card.isBattleUse = batter.m_expandInfo.m_isBattleUsed > 0 ? true : false;        
        card.IsExpired = batter.m_commonInfo.m_isExpired;
        card.IsByCash = batter.m_commonInfo.m_isByCash;
        card.IsOwned = batter.m_commonInfo.m_isOwned;
        card.IsDefault = batter.m_commonInfo.m_isDefault;

        card.coachTraining.TrainingIndex = batter.m_extraInfo.m_training_index;
        card.coachTraining.SetTrainingNow(batter.m_extraInfo.m_is_training_now);

        AddCard(card);
    }

    /// <summary>
    /// 영입, 재영입, 구입 등에 의해 알려진 카드
    /// </summary>
    public void AddFakeBatterCard(MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD prospectbatter)
    {
        // Prospect counterpart of the placeholder above; it copies only position, the four
        // ownership flags, aniType and the raw expand info, with no potential, veteran, recruit or
        // training fields.
        var card = new ProspectBatterCard(4);

        var basic = new CardBasicInfo();
        basic.index = (int)prospectbatter.m_cardInfo.m_index;
        basic.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
        basic.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "English");

        card.UpdateBasicInfo(basic);
        card.FillCardInfo(prospectbatter.m_cardInfo);

        card.status = new BatterStatus();
        card.currentPosition = prospectbatter.m_commonInfo.m_curPosition;

        card.IsExpired = prospectbatter.m_commonInfo.m_isExpired;
        card.IsByCash = prospectbatter.m_commonInfo.m_isByCash;
        card.IsOwned = prospectbatter.m_commonInfo.m_isOwned;
        card.IsDefault = prospectbatter.m_commonInfo.m_isDefault;

        card.aniType = prospectbatter.m_commonInfo.m_aniType;

        // expandInfo keeps the packet struct as a whole rather than unpacking it into separate
        // fields.
        card.expandInfo = prospectbatter.m_expandInfo;

        AddCard(card);
    }

    public void AddBatterCard(MaGuPacketLib.PktStruct.BATTER_CARD batter)
    {
        // Table lookup by card index and unique id; a null result sends the card to the
        // placeholder path instead.
        var cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)batter.m_cardInfo.m_index, batter.m_cardInfo.m_UID);

        // 예전에는 클라가 적당한 데이타로 합성//새로운 카드는 이 조건에 걸리지 않아야 함.
        if (cardInfo == null)
        {
            AddFakeBatterCard(batter);
            return;
        }        
        
        var card = new BatterCard(1);

        card.FillCardInfo(batter.m_cardInfo);
        card.UpdateBasicInfo(cardInfo.basic);

        // Status comes from the table entry's batter data, not from the packet.
        card.status = cardInfo.batter;
        card.currentPosition = batter.m_commonInfo.m_curPosition;
        // Enchant info is derived from the table entry together with the packet's common info.
        card.enchant = AbilityUtil.GetEnchantInfo(cardInfo, batter.m_commonInfo);
        card.potentialType = batter.m_commonInfo.m_potentialType;
        card.potentialPoint = batter.m_commonInfo.m_potentialPoint;

        card.veteran.enchanted = batter.m_expandInfo.m_veteranEnchant;
        card.veteran.SetVeteranPoint(batter.m_expandInfo.m_veteranPoint, batter.m_expandInfo.m_extend_veteranpoint);

        card.recruitCount = batter.m_commonInfo.m_recruitCount;
        card.recruitPercent = batter.m_commonInfo.m_recruitPercent;
        card.recruitType = batter.m_extendInfo.m_recruitType;
        card.trainingCount = batter.m_extendInfo.m_training_count;
        card.trainingPercent = batter.m_extendInfo.m_training1_Percent + batter.m_extendInfo.m_training2_Percent + batter.m_extendInfo.m_training3_Percent;
        card.isRecycle = batter.m_extendInfo.m_isRecycle;
        card.isBattleUse = batter.m_expandInfo.m_isBattleUsed > 0 ? true : false;
        card.IsExpired = batter.m_commonInfo.m_isExpired;
        card.IsByCash = batter.m_commonInfo.m_isByCash;
        card.IsOwned = batter.m_commonInfo.m_isOwned;
        card.IsDefault = batter.m_commonInfo.m_isDefault;

        card.coachTraining.TrainingIndex = batter.m_extraInfo.m_training_index;
        card.coachTraining.SetTrainingNow(batter.m_extraInfo.m_is_training_now);

        AddCard(card);
    }

    public void AddBatterCard(MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD prospectbatter)
    {
        // Unlike the regular path, the prospect table builds the info from all four packet
        // sections, and a null result sends the card to the placeholder.
        var prospectInfo = UnitySingleton<TableManager>.Instance.prospectTable.CreateProspectCardInfo((int)prospectbatter.m_cardInfo.m_index, prospectbatter.m_cardInfo.m_UID, prospectbatter.m_commonInfo, prospectbatter.m_extendInfo, prospectbatter.m_expandInfo, prospectbatter.m_extraInfo);

        // 예전에는 클라가 적당한 데이타로 합성//새로운 카드는 이 조건에 걸리지 않아야 함.
        if (prospectInfo == null)
        {
            AddFakeBatterCard(prospectbatter);
            return;
        }

        var card = new ProspectBatterCard(4);

        card.FillCardInfo(prospectbatter.m_cardInfo);
        card.UpdateBasicInfo(prospectInfo.basic);

		// Status comes from the built prospect info, not from the packet.
		card.status = prospectInfo.batter;
        card.currentPosition = prospectbatter.m_commonInfo.m_curPosition;

        card.IsExpired = prospectbatter.m_commonInfo.m_isExpired;
        card.IsByCash = prospectbatter.m_commonInfo.m_isByCash;
        card.IsOwned = prospectbatter.m_commonInfo.m_isOwned;
        card.IsDefault = prospectbatter.m_commonInfo.m_isDefault;

        card.aniType = prospectbatter.m_commonInfo.m_aniType;

        card.expandInfo = prospectbatter.m_expandInfo;

        AddCard(card);
    }

    /// <summary>
    /// Slot index is the key. A card already in the same slot is removed first, and the new card is
    /// appended to the end of _cards, so a replaced card moves to the last list position. Both
    /// collections must change together, since lookups use either one.
    /// </summary>
    void AddCard(Card card)
    {
        if (_cardMap.ContainsKey(card.slotIdx))
        {
            RemoveCard(card.slotIdx);
        }

        _cards.Add(card);
        _cardMap[card.slotIdx] = card;
    }

    /// <summary>
    /// Scans the list and removes entries whose slotIdx matches, then drops the map key.
    /// Dictionary.Remove does nothing for a missing key, so an unknown slot leaves both collections
    /// unchanged.
    /// </summary>
    public void RemoveCard(int slotIndex)
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            if (_cards[i].slotIdx != slotIndex)
            {
                continue;
            }

            _cards.RemoveAt(i);
        }
 
        _cardMap.Remove(slotIndex);
    }

    /// <summary>
    /// _cardMap indexes cards by slotIdx while _cards keeps insertion order. ToList returns _cards
    /// itself, so the caller holds the live list.
    /// </summary>
    Dictionary<int, Card> _cardMap = new Dictionary<int, Card>();
    List<Card> _cards = new List<Card>();

    /// <summary>
    /// Both collections are emptied together so they stay consistent.
    /// </summary>
    public void Clear()
    {
        _cardMap.Clear();
        _cards.Clear();
    }

    /// <summary>
    /// Reads by position in insertion order. An index at or past Count gives null, and the as-cast
    /// gives null when the stored card is not a BatterCard.
    /// </summary>
    public BatterCard GetCardArrayIndex(int arrayIndex)
    {
        if (Count <= arrayIndex)
        {
            return null;
        }

        return _cards[arrayIndex] as BatterCard;
    }

    /// <summary>
    /// Reads through the slot map; a missing slot gives null.
    /// </summary>
    public BatterCard GetCardSlotIndex(int slotIndex)
    {
        if (_cardMap.ContainsKey(slotIndex) == false)
        {
            return null;
        }

        return _cardMap[slotIndex] as BatterCard;
    }

    /// <summary>
    /// Linear search by table card index. The first match in list order wins, null entries are
    /// skipped and no match gives null. Because index is unsigned, a negative cardIndex never
    /// matches.
    /// </summary>
    public BatterCard GetCardFromCardIndex(int cardIndex)
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            var card = _cards[i];
            if (card == null)
            {
                continue;
            }

            if (card.index == cardIndex)
            {
                return card as BatterCard;
            }
        }

        return null;
    }

    public int Count
    {
        get { return _cards.Count; }
    }

    public List<Card> ToList()
    {
        return _cards;
    }
}
