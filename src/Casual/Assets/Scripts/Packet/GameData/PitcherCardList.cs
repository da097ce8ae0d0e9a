/*
 * Builds and keeps the user's pitcher cards, both regular and prospect, from server packet lists.
 * Each packet is looked up in the card tables. When the lookup returns null, a fake card is built
 * instead, with a placeholder name from StringManager and a default PitcherStatus, so the card is
 * still stored. Every card goes through AddCard, which keeps a list in array order and a map keyed
 * by slot index in step, with a new card replacing any card already in its slot. Lookups go by
 * list position, slot index or table card index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaGuPacketLib.PktStruct;


public class PitcherCardList
{
    /// <summary>
    /// Both collections hold the same cards. Change them only through AddCard and RemoveCard so
    /// they stay in step.
    /// </summary>
    private Dictionary<int, Card> _cardMap = new Dictionary<int, Card>();   // key: 슬롯인덱스
    private List<Card> _cards = new List<Card>();                           // 보유중인 카드

    public PitcherCardList()
    { }

    public void Clear()
    {
        _cardMap.Clear();
        _cards.Clear();
    }

    public void FillPitcherCardList( ref List<PITCHER_CARD> pitcherCards, ref List<PROSPECT_PITCHER_CARD> prospecPitcherCards )
    {
        // Regular pitchers are added before prospects. Either list may be null, in which case it
        // is skipped.
        if (pitcherCards != null)
        {
            for (int i = 0; i < pitcherCards.Count; ++i)
                AddPitcherCard(pitcherCards[i]);
        }

        if (prospecPitcherCards != null)
        { 
            for (int i = 0; i < prospecPitcherCards.Count; ++i)
                AddPitcherCard(prospecPitcherCards[i]);
        }
    }

    // CardInfo 테이블에 존재하지 않는 카드 등록을 위해 fake 로 카드 생성(DOWN 기타 waring notice 등을 위해 제외하지마세요.)
    public void AddFakePitcherCard( PITCHER_CARD pitcher )
    {
        PitcherCard card = new PitcherCard();

        CardBasicInfo basicInfo = new CardBasicInfo();
        basicInfo.index = (int)pitcher.m_cardInfo.m_index;
        // The name and the English name both come from the UNKNOWN_CARD_NAME string, fetched with
        // the Default and English arguments.
        basicInfo.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
        basicInfo.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "English");
        card.UpdateBasicInfo(basicInfo);

        card.FillCardInfo(pitcher.m_cardInfo);
        // There is no table row to copy from, so stats stay at a fresh PitcherStatus and enchant
        // stays at the card's default EnchantInfo. The remaining fields mirror AddPitcherCard.
        card.status = new PitcherStatus();
        card.currentStamina = pitcher.m_commonInfo.m_curStamina;
        card.potentialType = pitcher.m_commonInfo.m_potential_type;
        card.potentialPoint = pitcher.m_commonInfo.m_potential_point;
        card.veteran.enchanted = pitcher.m_expandInfo.m_veteranEnchant;
        card.veteran.SetVeteranPoint(pitcher.m_expandInfo.m_veteranPoint, pitcher.m_expandInfo.m_extend_veteranpoint);
        card.recruitCount = pitcher.m_extendInfo.m_recruitCount;
        card.recruitPercent = pitcher.m_extendInfo.m_recruitPercent;
        card.recruitType = pitcher.m_extendInfo.m_recruitType;
        card.trainingCount = pitcher.m_extendInfo.m_trainingCount;
        // The training percent is the sum of the three step percents. For example, 10 + 20 + 5
        // gives 35.
        card.trainingPercent = pitcher.m_extendInfo.m_training1_Percent + pitcher.m_extendInfo.m_training2_Percent + pitcher.m_extendInfo.m_training3_Percent;
        card.isRecycle = pitcher.m_extendInfo.m_isRecycle;
        // Any m_isBattleUsed value above 0 counts as in battle use.
        card.isBattleUse = (pitcher.m_expandInfo.m_isBattleUsed > 0) ? true : false;
        card.IsExpired = pitcher.m_commonInfo.m_isExpired;
        card.IsByCash = pitcher.m_commonInfo.m_isByCash;
        card.IsOwned = pitcher.m_commonInfo.m_isOwned;
        card.IsDefault = pitcher.m_commonInfo.m_isDefault;

        card.coachTraining.TrainingIndex = pitcher.m_extraInfo.m_training_index;
        card.coachTraining.SetTrainingNow(pitcher.m_extraInfo.m_is_training_now);
        card.coachTraining.trainingStuff = pitcher.m_extraInfo.m_training_stuff;

        AddCard(card);
    }

    public void AddFakePitcherCard( PROSPECT_PITCHER_CARD prospectPitcher )
    {
        // The prospect fallback fills only the common fields plus aniType and expandInfo.
        // Potential, veteran, recruit, training and coach fields are not set here.
        ProspectPitcherCard card = new ProspectPitcherCard();

        CardBasicInfo basicInfo = new CardBasicInfo();
        basicInfo.index = (int)prospectPitcher.m_cardInfo.m_index;
        basicInfo.name = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
        basicInfo.eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "English");
        card.UpdateBasicInfo(basicInfo);

        card.FillCardInfo(prospectPitcher.m_cardInfo);
        card.status = new PitcherStatus();
        card.currentStamina = prospectPitcher.m_commonInfo.m_curStamina;
        card.IsExpired = prospectPitcher.m_commonInfo.m_isExpired;
        card.IsByCash = prospectPitcher.m_commonInfo.m_isByCash;
        card.IsOwned = prospectPitcher.m_commonInfo.m_isOwned;
        card.IsDefault = prospectPitcher.m_commonInfo.m_isDefault;
        card.aniType = prospectPitcher.m_commonInfo.m_aniType;
        card.expandInfo = prospectPitcher.m_expandInfo;

        AddCard(card);
    }

    public void AddPitcherCard( PITCHER_CARD pitcher )
    {
        // The lookup uses both the table index and the card's UID. A null result sends the packet
        // to AddFakePitcherCard, and nothing else is done here.
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)pitcher.m_cardInfo.m_index, pitcher.m_cardInfo.m_UID);
        if (cardInfo == null)
        {
            AddFakePitcherCard(pitcher);
            return;
        }

        PitcherCard card = new PitcherCard();
        card.FillCardInfo(pitcher.m_cardInfo);
        card.UpdateBasicInfo(cardInfo.basic);
        card.status = cardInfo.pitcher;
        card.currentStamina = pitcher.m_commonInfo.m_curStamina;
        // Enchant state is built from the table row together with the common and extra packet
        // info.
        card.enchant = AbilityUtil.GetEnchantInfo(cardInfo, pitcher.m_commonInfo, pitcher.m_extraInfo);
        card.potentialType = pitcher.m_commonInfo.m_potential_type;
        card.potentialPoint = pitcher.m_commonInfo.m_potential_point;
        card.veteran.enchanted = pitcher.m_expandInfo.m_veteranEnchant;
        card.veteran.SetVeteranPoint(pitcher.m_expandInfo.m_veteranPoint, pitcher.m_expandInfo.m_extend_veteranpoint);
        card.recruitCount = pitcher.m_extendInfo.m_recruitCount;
        card.recruitPercent = pitcher.m_extendInfo.m_recruitPercent;
        card.recruitType = pitcher.m_extendInfo.m_recruitType;
        card.trainingCount = pitcher.m_extendInfo.m_trainingCount;
        card.trainingPercent = pitcher.m_extendInfo.m_training1_Percent + pitcher.m_extendInfo.m_training2_Percent + pitcher.m_extendInfo.m_training3_Percent;
        card.isRecycle = pitcher.m_extendInfo.m_isRecycle;
        card.isBattleUse = (pitcher.m_expandInfo.m_isBattleUsed > 0) ? true : false;
        card.IsExpired = pitcher.m_commonInfo.m_isExpired;
        card.IsByCash = pitcher.m_commonInfo.m_isByCash;
        card.IsOwned = pitcher.m_commonInfo.m_isOwned;
        card.IsDefault = pitcher.m_commonInfo.m_isDefault;
        // SetTrainingNow turns training on only for a value of 1. While training is on, the
        // TrainingIndex getter returns 0, whatever was stored here.
        card.coachTraining.TrainingIndex = pitcher.m_extraInfo.m_training_index;
        card.coachTraining.SetTrainingNow(pitcher.m_extraInfo.m_is_training_now);
        card.coachTraining.trainingStuff = pitcher.m_extraInfo.m_training_stuff;

        AddCard(card);
    }

    public void AddPitcherCard( PROSPECT_PITCHER_CARD prospectPitcher )
    {
        // The prospect table builds the card info from every packet section. A null result sends
        // the packet to the prospect fallback.
        ProspectCardInfo cardInfo = UnitySingleton<TableManager>.Instance.prospectTable.CreateProspectCardInfo((int)prospectPitcher.m_cardInfo.m_index,
                                                                            prospectPitcher.m_cardInfo.m_UID,
                                                                            prospectPitcher.m_commonInfo,
                                                                            prospectPitcher.m_extendInfo,
                                                                            prospectPitcher.m_expandInfo,
                                                                            prospectPitcher.m_extraInfo);
        if (cardInfo == null)
        {
            AddFakePitcherCard(prospectPitcher);
            return;
        }

        ProspectPitcherCard card = new ProspectPitcherCard();
        card.FillCardInfo(prospectPitcher.m_cardInfo);
        card.UpdateBasicInfo(cardInfo.basic);
        card.status = cardInfo.pitcher;
        card.currentStamina = prospectPitcher.m_commonInfo.m_curStamina;
        card.IsExpired = prospectPitcher.m_commonInfo.m_isExpired;
        card.IsByCash = prospectPitcher.m_commonInfo.m_isByCash;
        card.IsOwned = prospectPitcher.m_commonInfo.m_isOwned;
        card.IsDefault = prospectPitcher.m_commonInfo.m_isDefault;
        card.aniType = prospectPitcher.m_commonInfo.m_aniType;
        card.expandInfo = prospectPitcher.m_expandInfo;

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
        // Removes list entries with this slot, then drops the map key. A slot that isn't present
        // leaves both collections unchanged.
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
        // Returns the internal list itself, not a copy.
        return _cards;
    }

    public PitcherCard GetCardArrayIndex(int arrayIndex)
    {
        // An index at or past Count yields null, as does a card that isn't a PitcherCard.
        if (this.Count <= arrayIndex)
            return null;

        return _cards[arrayIndex] as PitcherCard;
    }

    public PitcherCard GetCardSlotIndex(int slotIndex)
    {
        if (!_cardMap.ContainsKey(slotIndex))
            return null;

        return _cardMap[slotIndex] as PitcherCard;
    }

    public PitcherCard GetCardFromCardIndex( int cardIndex )
    {
        // Searches by the table card index rather than the slot, skipping null entries and
        // returning the first match in list order.
        for( int i=0; i<_cards.Count; ++i )
        {
            Card card = _cards[i];
            if( card == null )
                continue;

            if ((int)card.index == cardIndex)
                return card as PitcherCard;
        }

        return null;
    }
};
