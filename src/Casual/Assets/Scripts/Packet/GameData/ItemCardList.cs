/*
 * Builds and keeps the user's item cards from the server's card-info and reserve responses,
 * turning each item, pack or cash entry into an ItemCard with its table info attached. Cards live
 * both in a list, used for array-order queries, and in a map keyed by slot index. AddCard and
 * RemoveCard keep the two in step, and a new card replaces any card already in its slot. Lookups
 * go by list position, slot index, card index or item feature, and UpdateItemCardRemain changes or
 * drops a card when its remaining count is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaGuClientEnums;
using MaGuPacketLib.Enum;
using MaGuPacketLib.PktStruct;

public class ItemCardList
{
    /// <summary>
    /// The map and the list hold the same cards. Change them only through AddCard and RemoveCard so
    /// they stay in step.
    /// </summary>
    private Dictionary<int, Card> _cardMap = new Dictionary<int, Card>();   // key: 슬롯인덱스
    private List<Card> _cards = new List<Card>();                           // 보유중인 카드

    public ItemCardList()
    { }

    public void Clear()
    {
        _cardMap.Clear();
        _cards.Clear();
    }

    public void OnResponse( MaGuPacketLib.WebResCardInfo resCardInfo )
    {
        // This response carries item cards only, so the pack and cash lists are passed as null and
        // skipped.
        List<PACK_CARD> pack = null;
        List<CASH_CARD> cash = null;

        FillItemCardList(ref resCardInfo.items, ref pack, ref cash);
    }

    public void OnResponse( MaGuPacketLib.WebResReserveInfo resReserveInfo )
    {
        FillItemCardList(ref resReserveInfo.m_itemCards, ref resReserveInfo.packs, ref resReserveInfo.cashs);
    }

    public void FillItemCardList( ref List<ITEM_CARD> itemCard,
                                  ref List<PACK_CARD> packCards,
                                  ref List<CASH_CARD> cashCards )
    {
        // Null lists are skipped. Entries are added in list order, so a later entry with a slot
        // already in use replaces the earlier card.
        if (itemCard != null)
            itemCard.ForEach((ITEM_CARD item) => { AddItemCard(item); });

        if (packCards != null)
            packCards.ForEach((PACK_CARD pack) => { AddItemCard(pack); });

        if (cashCards != null)
            cashCards.ForEach((CASH_CARD cash) => { AddItemCard(cash); });
    }

    public void AddItemCard( ITEM_CARD item )
    {
        ItemCardBase itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)item.m_cardInfo.m_index);
        ItemCard card = new ItemCard();
        card.FillCardInfo(item.m_cardInfo);
        card.UpdateItemCardInfo(itemCardInfo);

        card.validThru = item.m_commonInfo.m_validThru;
        card.IsExpired = item.m_commonInfo.m_isExpired;
        card.IsByCash = item.m_commonInfo.m_isByCash;
        card.IsOwned = item.m_commonInfo.m_isOwned;
        card.IsDefault = item.m_commonInfo.m_isDefault;

        AddCard(card);
    }

    public void AddItemCard( PACK_CARD pack )
    {
        ItemCardBase itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)pack.m_cardInfo.m_index);
        ItemCard card = new ItemCard();
        card.FillCardInfo(pack.m_cardInfo);
        card.UpdateItemCardInfo(itemCardInfo);

        card.validThru = pack.m_commonInfo.m_validThru;
        card.IsExpired = pack.m_commonInfo.m_isExpired;
        card.IsByCash = pack.m_commonInfo.m_isByCash;
        card.IsOwned = pack.m_commonInfo.m_isOwned;
        card.IsDefault = pack.m_commonInfo.m_isDefault;

        AddCard(card);
    }

    public void AddItemCard( CASH_CARD cash )
    {
        ItemCardBase itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)cash.m_cardInfo.m_index);
        ItemCard card = new ItemCard();
        card.FillCardInfo(cash.m_cardInfo);
        card.UpdateItemCardInfo(itemCardInfo);

        card.validThru = cash.m_commonInfo.m_validThru;
        card.IsExpired = cash.m_commonInfo.m_isExpired;
        card.IsByCash = cash.m_commonInfo.m_isByCash;
        card.IsOwned = cash.m_commonInfo.m_isOwned;
        card.IsDefault = cash.m_commonInfo.m_isDefault;
        // Only cash entries set countRemain. Item and pack cards keep 0, so they add nothing in
        // GetItemRemainCount.
        card.countRemain = cash.m_commonInfo.m_countRemain;

        AddCard(card);
    }

    private void AddCard( Card card )
    {
        // Removing first keeps the list from holding two cards for one slot.
        if (_cardMap.ContainsKey(card.slotIdx))
        {
            // 이미 존재하는 슬롯은 삭제
            RemoveCard(card.slotIdx);
        }

        _cards.Add(card);
        _cardMap[card.slotIdx] = card;
    }

    public void RemoveCard( int slotIndex )
    {
        for (int i = 0; i < _cards.Count; ++i)
        {
            if (_cards[i].slotIdx != slotIndex)
                continue;

            _cards.RemoveAt(i);
        }

        _cardMap.Remove(slotIndex);
    }

    public int Count 
    { 
        get { return _cards.Count; }
    }

    public List<Card> ToList()
    {
        // Returns the internal list itself, so any change the caller makes alters this collection
        // and bypasses the slot map.
        return _cards;
    }

    public ItemCard GetCardArrayIndex( int arrayIndex )
    {
        // An index at or past Count yields null.
        if (this.Count <= arrayIndex)
            return null;

        return _cards[arrayIndex] as ItemCard;
    }

    public ItemCard GetCardSlotIndex( int slotIndex )
    {
        if (!_cardMap.ContainsKey(slotIndex))
            return null;

        return _cardMap[slotIndex] as ItemCard;
    }

    public ItemCard GetCardFromCardIndex( int cardIndex )
    {
        for (int i = 0; i < _cards.Count; ++i)
        {
            Card card = _cards[i];
            if (card == null)
                continue;

            // Matches on the card's table index rather than its slot, and returns the first hit in
            // list order.
            if ((int)card.index == cardIndex)
                return card as ItemCard; 
        }

        return null;
    }

    // 선택한 아이템카드가 획득 카운트
    public int GetItemRemainCount( eItemFeature itemFeature, bool checkIsOwned = false )
    {
        // Adds up countRemain over every matching card. For example, two matching cards with 3 and
        // 2 left give 5.
        int count = 0;
        for (int i = 0; i < _cards.Count; ++i)
        {
            ItemCard itemCard = GetCardArrayIndex(i);
            if (!itemCard.CheckItemFeature(itemFeature, checkIsOwned))
                continue;

            count += itemCard.countRemain;
        }

        return count;
    }

    // 선택한 아이템카드가 보유중인지 확인
    public bool HasFeatureItem( eItemFeature itemFeature, bool checkIsOwned = false )
    {
        // Uses the same test as GetItemRemainCount, but returns at the first match instead of
        // summing.
        for (int i = 0; i < _cards.Count; ++i)
        {
            ItemCard itemCard = GetCardArrayIndex(i);
            if (!itemCard.CheckItemFeature(itemFeature, checkIsOwned))
                continue;

            return true;
        }

        return false;
    }

    public uint GetItemCardIndex( eItemFeature itemFeature )
    {
        uint index = 0;
        // If several cards match, the last one in list order wins. A result of 0 means none
        // matched.
        for (int i = 0; i < _cards.Count; ++i)
        {
            ItemCard itemCard = GetCardArrayIndex(i);
            if (!itemCard.CheckItemFeature(itemFeature, false))
                continue;

            index = itemCard.index;
        }

        return index;
    }

    public int GetItemCardSlotIndex( int itemIndex )
    {
        int slot = -1;

        // Takes the first match in dictionary enumeration order, and returns -1 if no card has
        // this index.
        foreach (KeyValuePair<int, Card> pair in _cardMap)
        {
            if (pair.Value.index == itemIndex)
            {
                slot = pair.Key;
                break;
            }
        }

        return slot;
    }

    public string UpdateItemCardRemain( int slotIndex, int remainCount )
    {
        // A count of 0 removes the card and returns its display name. A positive count is stored
        // and an empty string is returned, as it also is when the slot is empty.
        if (remainCount == 0)
        {
            ItemCard card = GetCardSlotIndex(slotIndex);
            if (card == null)
                return string.Empty;

            string name = card.itemCardInfo.displayName;
            RemoveCard(slotIndex);

            return name;
        }

        ItemCard itemCard = GetCardSlotIndex(slotIndex);
        if (itemCard == null)
            return string.Empty;

        itemCard.countRemain = remainCount;

        return string.Empty ;
    }
};
