/*
 * Works out a suggested league and position category for a set of player cards picked for fusion,
 * using majority counts. It also reports how many preservation items are left and filters reserve
 * cards down to those allowed in fusion. FusionCardList holds the current selection and refuses
 * null, ineligible and duplicate cards, where a card is identified by its index plus slotIdx. It
 * keeps a running count of rare-or-higher cards and summarizes the selection by grade and
 * preservation type, handing its guide and black-card queries to FusionUtil. FusionGuide is the
 * resulting position and league pair, and FusionRouletteQuota is a set of counters.
 */
using System.Collections.Generic;
using UnityEngine;

using c = MaGuClientEnums;
using me = MaGuPacketLib.Enum;

public class FusionUtil
{
    /// <summary>
    /// Values returned by GetFusionPositionType: None when fewer than three entries are given,
    /// AllRandom when batters and pitchers tie, and the rest by the majority rules in that method.
    /// </summary>
    public enum eFusionPositionType
    {
        PositionType_None        = 0,
        PositionType_InFielder   = 1,
        PositionType_OutFielder  = 2,
        PositionType_Batter      = 3,
        PositionType_StartPitcher= 4,
        PositionType_ReliefPitcher = 5,
        PositionType_Pitcher     = 6,
        PositionType_AllRandom   = 7,
    };


    public enum eFusionPreservationType
    {

        PreservationType_NONE = 0, // 보존 없음.
       
        PreservationType_LUCKY = 1, // 럭키 보존
        PreservationType_RARE  = 2, // 레어 이상 보존
        PreservationType_LEGEND = 3, // 레전드만 보존
        PreservationType_ELITE = 4, // 정예만 보존
        PreservationType_BLACK = 5, // 블랙만 보존
        PreservationType_CHANGEABLE = 6, // 체인지 보존
        PreservationType_ELITE_ALL = 7 // 프리이상 정예
    };

    public enum eRouletteType
    {

        Roulette_NONE = 0,
     
       
        Roulette_RARE_BEGIN = 1,
        Roulette_RARE_PITCHER = 2, // 레어 이상 보존
        Roulette_RARE_BATTER  = 3, // 레어 이상 보존
        Roulette_RARE_STAFF   = 4, // 레어 스탭 보존
        Roulette_RARE_END     = 5,
 
        Roulette_SNN_BEGIN     = 6, // 열가지 소망 외
        Roulette_SNN_PITCHER   = 7,
        Roulette_SNN_BATTER    = 8,
        Roulette_SNN_STAFF     = 9,
     
        Roulette_LEGEND_PITCHER        = 10, // 레전드 보존
        Roulette_LEGEND_BATTER         = 11, // 레전드 보존

        Roulette_ELITE_PITCHER        = 12, // 정예 보존
        Roulette_ELITE_BATTER         = 13, // 정예 보존
        
        Roulette_BLACK_PITCHER        = 14, // 블랙 보존
        Roulette_BLACK_BATTER         = 15, // 블랙 보존
        
        Roulette_CHANGEABLE_PITCHER   = 16,  // 체인지 보존
        Roulette_CHANGEABLE_BATTER    = 17,  // 체인지 보존 
        
        Roulette_ELITE_ALL            = 18,  // 프리 이상 보존
        Roulette_SNN_END              = 19,
    };

    /// <summary>
    /// The raw int is cast to eRecycleUseType, and only ELITE_KEEP, EPELITE_KEEP and BLACK give
    /// true; every other value, including ints outside the enum, falls to false.
    /// </summary>
    public static bool IsMustUsePreservationType( int type )
    {
        switch( (me::eRecycleUseType)type )
        {
            case me::eRecycleUseType.RecycleUseType_ELITE_KEEP   :
            case me::eRecycleUseType.RecycleUseType_EPELITE_KEEP :
            case me::eRecycleUseType.RecycleUseType_BLACK        :
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Without at least three entries the guide keeps None and NONE and the cards are not looked
    /// at; otherwise the league and position are filled in independently.
    /// </summary>
    public static FusionGuide GetFusionGuide( List<PlayerCard> cardList )
    {
        FusionGuide guide = new FusionGuide();

        // Count includes null entries, because nulls are skipped only inside the helpers, so a
        // list such as [card, null, null] passes this check with one real card.
        if( cardList.Count < 3 )
        {
            guide.league  = me::eCardLeague.CardLeague_NONE;
            guide.posType = eFusionPositionType.PositionType_None;
        }
        else
        {
            // The region flag picks which pair of leagues is compared: KBO against MLB, or CPBL
            // against MLB.
            if( AppManager.IsTaiwan == false )
                guide.league = GetFusionLeague( cardList );
            else
                guide.league = GetFusionLeagueTW( cardList );

            guide.posType = GetFusionPositionType( cardList );
        }

        return guide;
    }

    /// <summary>
    /// Counts leagueCode 1 and 2 and ignores any other code; a strict majority wins, and a tie
    /// (including 0 to 0) gives NONE. For example, 2 KBO and 1 MLB give KBO, while 1 KBO, 1 MLB and
    /// 1 other give NONE.
    /// </summary>
    private static me::eCardLeague GetFusionLeague( List<PlayerCard> cardList )
    {
        int kboCount = 0;
        int mlbCount = 0;

        for( int i = 0; i < cardList.Count; i++ )
        {
            if( cardList[i] == null )
                continue;

            if( cardList[i].basicInfo.leagueCode == 1 ) // CardLeague_KBO
            {
                kboCount++;
            }
            else if( cardList[i].basicInfo.leagueCode == 2 ) // CardLeague_MLB
            {
                mlbCount++;
            }
        }

        if( kboCount > mlbCount )
        {
            return me::eCardLeague.CardLeague_KBO;
        }
        else if( mlbCount > kboCount )
        {
            return me::eCardLeague.CardLeague_MLB;
        }

        return me::eCardLeague.CardLeague_NONE;
    }


    /// <summary>
    /// Same majority rule as GetFusionLeague, but code 3 is counted against MLB (code 2). For
    /// example, 2 CPBL and 2 MLB tie, which gives NONE.
    /// </summary>
    private static me::eCardLeague GetFusionLeagueTW( List<PlayerCard> cardList )
    {
        int cpblCount = 0;
        int mlbCount = 0;

        for( int i = 0; i < cardList.Count; i++ )
        {
            if( cardList[i] == null )
                continue;

            if( cardList[i].basicInfo.leagueCode == 3 ) // CardLeague_CPBL
            {
                cpblCount++;
            }
            else if( cardList[i].basicInfo.leagueCode == 2 ) // CardLeague_MLB
            {
                mlbCount++;
            }
        }

        if( cpblCount > mlbCount )
        {
            return me::eCardLeague.CardLeague_CPBL;
        }
        else if( mlbCount > cpblCount )
        {
            return me::eCardLeague.CardLeague_MLB;
        }

        return me::eCardLeague.CardLeague_NONE;
    }

    /// <summary>
    /// First decides between batter and pitcher by CardType counts, then refines within the winning
    /// side by position counts. The black-card check is done before the loop so it can override
    /// that refinement.
    /// </summary>
    public static eFusionPositionType GetFusionPositionType( List<PlayerCard> cardList )
    {
        int pitchCount = 0;
        int batCount   = 0;
        bool blackCha  = HasBlackCard( cardList );

        for( int i = 0; i < cardList.Count; i++ )
        {
            if( cardList[i] == null )
                continue;

            if( cardList[i].type == CardType.Batter )
            {
                batCount++;
            }
            else if( cardList[i].type == CardType.Pitcher )
            {
                pitchCount++;
            }
        }

        // Batter majority. The position loop below runs over every non-null card in the list, not
        // only batters, and any position outside the eight listed cases is not counted.
        if( batCount > pitchCount )
        {
            // A black card stops the refinement, so a batter-majority list with one black card
            // always gives Batter, whatever the infield and outfield split.
            if( blackCha == true ) // 블랙카드가 하나라도 들어 가면 무조건 타자
                return eFusionPositionType.PositionType_Batter;

            int infieldCount  = 0;
            int outfieldCount = 0;

            for( int i = 0; i < cardList.Count; i++ )
            {
                if( cardList[i] == null )
                    continue;

                switch( (me::eCardPosition)cardList[i].basicInfo.position )
                {
                    case me::eCardPosition.CardPosition_C  :
                    case me::eCardPosition.CardPosition_1B :
                    case me::eCardPosition.CardPosition_2B :
                    case me::eCardPosition.CardPosition_3B :
                    case me::eCardPosition.CardPosition_SS :
                        infieldCount++;
                        break;
            
                    case me::eCardPosition.CardPosition_LF :
                    case me::eCardPosition.CardPosition_CF :
                    case me::eCardPosition.CardPosition_RF :
                        outfieldCount++;
                        break;
                }
            }


            // A tie in position counts falls back to the general Batter type. For example, 2
            // infield and 2 outfield give Batter, and 3 infield and 1 outfield give InFielder.
            if( infieldCount > outfieldCount )
            {
                return eFusionPositionType.PositionType_InFielder;
            }
            else if( outfieldCount > infieldCount )
            {
                return eFusionPositionType.PositionType_OutFielder;
            }

            return eFusionPositionType.PositionType_Batter;
        }
        else if( pitchCount > batCount )
        {
            // Pitcher majority, mirroring the batter branch: a black card forces Pitcher,
            // otherwise SP is weighed against RP plus CP.
            if( blackCha == true ) // 블랙카드가 하나라도 들어 가면 무조건 투수
                return eFusionPositionType.PositionType_Pitcher;

            int rpCount = 0;
            int spCount = 0;

            for( int i = 0; i < cardList.Count; i++ )
            {
                if( cardList[i] == null )
                    continue;

                switch( (me::eCardPosition)cardList[i].basicInfo.position )
                {
                    case me::eCardPosition.CardPosition_SP :
                        spCount++;
                        break;

                    // Closers are counted together with relievers, so 1 RP, 1 CP and 1 SP give 2
                    // to 1 and return ReliefPitcher.
                    case me::eCardPosition.CardPosition_RP :
                    case me::eCardPosition.CardPosition_CP :
                        rpCount++;
                        break;
                }
            }

            if( rpCount > spCount )
            {
                return eFusionPositionType.PositionType_ReliefPitcher;
            }
            else if( spCount > rpCount )
            {
                return eFusionPositionType.PositionType_StartPitcher;
            }

            // Equal starter and reliever counts, including 0 to 0, give the general Pitcher type.
            return eFusionPositionType.PositionType_Pitcher;
        }


        // Reached only when batCount equals pitchCount, for example an empty list or 2 batters and
        // 2 pitchers.
        return eFusionPositionType.PositionType_AllRandom;
    }

    /// <summary>
    /// Returns at the first non-null card whose lv TableManager reports as black; an empty or
    /// all-null list gives false.
    /// </summary>
    public static bool HasBlackCard( List<PlayerCard> cardList )
    {
        for( int i = 0; i < cardList.Count; i++ )
        {
            if( cardList[i] == null )
                continue;

            if( TableManager.IsBlackCard( cardList[i].basicInfo.lv ) == true )
            {
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// 보존 후보 카드 갯수
	/// </summary>
    public static int GetRemainCountPreservation( int preservation )
    {
        // Each keep type is mapped to its item feature, and the remaining count comes from
        // CardManager; the plain KEEP type reads the rare preservation item. Any type without a
        // mapping, including 0, returns 0.
        if( preservation == (int)me::eRecycleUseType.RecycleUseType_KEEP )
        {
            return UnitySingleton<CardManager>.Instance.GetItemRemainCount( c::eItemFeature.FUSION_PRESERVATION_RARE );
        }
        else if( preservation == (int)me::eRecycleUseType.RecycleUseType_LEGEND_KEEP )
        {
            return UnitySingleton<CardManager>.Instance.GetItemRemainCount( c::eItemFeature.FUSION_PRESERVATION_LEGEND );
        }
		else if( preservation == (int)me::eRecycleUseType.RecycleUseType_ELITE_KEEP )
        {
            return UnitySingleton<CardManager>.Instance.GetItemRemainCount( c::eItemFeature.FUSION_PRESERVATION_ELITE );
        }
		else if( preservation == (int)me::eRecycleUseType.RecycleUseType_EPELITE_KEEP )
        {
            return UnitySingleton<CardManager>.Instance.GetItemRemainCount( c::eItemFeature.FUSION_PRESERVATION_ELITEPOINT );
        }
        else if( preservation == (int)me::eRecycleUseType.RecycleUseType_BLACK )
        {
            return UnitySingleton<CardManager>.Instance.GetItemRemainCount( c::eItemFeature.FUSION_PRESERVATION_BLACK );
        }

        return 0;
    }

    /// <summary>
    /// Starts from the reserve batter or pitcher list and builds a new list, so adding to or
    /// removing from the result does not change the manager's list, although the card objects are
    /// shared.
    /// </summary>
    public static List<PlayerCard> GetFusionEnableCardList( bool isBatter )
    {
        List<Card> cardList = null;

        if( isBatter )
        {
            cardList = UnitySingleton<CardManager>.Instance.GetReserveBatterCardList();
        }
        else
        {
            cardList = UnitySingleton<CardManager>.Instance.GetReservePitcherCardList();
        }

        List<PlayerCard> filterList = new List<PlayerCard>();

        for( int i = 0; i < cardList.Count; i++ )
        {
            // The as-cast yields null both for null entries and for cards that are not PlayerCard,
            // and both are skipped.
            PlayerCard card = cardList[i] as PlayerCard;

            if( card == null )
                continue;

            if( card.isFusionEnableCard == false )
                continue;

            filterList.Add( card );
        }

        return filterList;
    }
}

/// <summary>
/// The constructor calls Clear, so a new guide starts as None and NONE until GetFusionGuide fills
/// it.
/// </summary>
public class FusionGuide
{
    public FusionUtil.eFusionPositionType posType;
    public me::eCardLeague                league;
    
    public FusionGuide()
    {
        Clear();
    }

	public void Clear()
	{
        posType = FusionUtil.eFusionPositionType.PositionType_None;
        league = me::eCardLeague.CardLeague_NONE;
	}
}

/// <summary>
/// _upperRareCount is raised and lowered as cards are added and deleted, so UpperRareCount is read
/// without rescanning the list.
/// </summary>
public class FusionCardList
{
    private List<PlayerCard> _cardList = new List<PlayerCard>();
    private int _upperRareCount = 0;

	public FusionCardList()
	{
        Clear();
	}

    public int UpperRareCount { get { return _upperRareCount; } }
    public int Count { get { return _cardList.Count; } }
    /// <summary>
    /// Rescans the list on each read and returns at the first card that is both rare-or-higher and
    /// tradeable.
    /// </summary>
    public bool HasTradeableUpperRareCard 
    {
        get
        {
            for( int i = 0; i < _cardList.Count; i++ )
            {
                if( !IsUpperRareCard( _cardList[i] ) )
                    continue;

                if( !_cardList[i].IsTradeableCard() )
                    continue;

                return true;
            }
                
            return false;
        }
    }
    
    /// <summary>
    /// Returns the live list, so editing it directly skips the duplicate check and the counter
    /// updates done by AddCard and DeleteCard.
    /// </summary>
    public List<PlayerCard> GetList() { return _cardList; }
        
    /// <summary>
    /// Copies the source counter as is and copies card references one by one, rather than going
    /// through AddCard, so the add filters are not applied again. Both lists then refer to the same
    /// PlayerCard objects.
    /// </summary>
    public void Clone( FusionCardList rvalue )
    {
		_cardList.Clear();
        _upperRareCount = rvalue._upperRareCount;
        for( int i = 0; i < rvalue.Count; i++ )
        {
            _cardList.Add( rvalue._cardList[i] );
        }
    }
    
    /// <summary>
    /// An index at or past Count gives null instead of throwing.
    /// </summary>
    public PlayerCard Get( int arrayIndex )
    {
        if( _cardList.Count <= arrayIndex )
            return null;

        return _cardList[arrayIndex];
    }

	public void Clear()
	{
		_cardList.Clear();
        _upperRareCount = 0;
    }

    /// <summary>
    /// Returns true only when the card is actually added. The counter is raised before the Add, and
    /// only after the null, eligibility and duplicate checks have passed.
    /// </summary>
    public bool AddCard( PlayerCard card )
    {
        if( card == null )
            return false;

        if( card.isFusionEnableCard == false )
            return false;

        if( IsInList( card ) )
            return false;

        if( IsUpperRareCard( card ) )
            _upperRareCount++;

        _cardList.Add( card );

        return true;
    }

    /// <summary>
    /// The counter is lowered from the card's grade, then List.Remove takes out the first matching
    /// entry.
    /// </summary>
    public void DeleteCard( PlayerCard card )
    {
        if( card == null )
            return;

        if( IsUpperRareCard( card ) )
            _upperRareCount--;

        _cardList.Remove( card );
    }
        
    /// <summary>
    /// Removes the first entry whose index and slotIdx both match, lowers the counter for it, and
    /// stops at once, so the loop never goes on over the shifted list. With no match nothing
    /// changes.
    /// </summary>
    public void DeleteCard( int slotIndex, int cardIndex )
    {
        for( int i = 0; i < _cardList.Count; i++ )
        {
            if( _cardList[i].index != cardIndex )
                continue;

            if( _cardList[i].slotIdx != slotIndex )
                continue;

            if( IsUpperRareCard( _cardList[i] ) )
                _upperRareCount--;

            _cardList.Remove( _cardList[i] );

            break;
        }
    }

    /// <summary>
    /// Identity is the pair (index, slotIdx), not the object reference. card must not be null,
    /// because its fields are read directly; AddCard checks for null before calling this.
    /// </summary>
    public bool IsInList( PlayerCard card )
    {
        for( int i = 0; i < _cardList.Count; i++ )
        {
            if( _cardList[i].index != card.index )
                continue;

            if( _cardList[i].slotIdx != card.slotIdx )
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Same pair comparison as the card overload, taking the two keys as raw values.
    /// </summary>
    public bool IsInList( int slotIndex, int cardIndex )
    {
        for( int i = 0; i < _cardList.Count; i++ )
        {
            if( _cardList[i].index != cardIndex )
                continue;

            if( _cardList[i].slotIdx != slotIndex )
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Rare-or-higher means TableManager reports the card's lv as rare, legend, elite or black;
    /// null counts as not upper.
    /// </summary>
    private bool IsUpperRareCard( PlayerCard card )
    {
        if( card == null )
            return false;

		if( TableManager.IsRareCard( card.basicInfo.lv ) || TableManager.IsLegendCard( card.basicInfo.lv ) 
		 || TableManager.IsEliteCard( card.basicInfo.lv ) || TableManager.IsBlackCard( card.basicInfo.lv ) )
		{
			return true;
		}

        return false;
    }

	/// <summary>
	/// Each card adds only its first matching category, checked in the order black, free elite,
	/// pure elite, legend, rare, and the result is the largest eRecycleUseType value seen. The
	/// winner therefore depends on the enum's numeric order, not on the check order. An empty list
	/// returns 0, and a list of rare plus legend cards returns the larger of KEEP and LEGEND_KEEP
	/// as ints.
	/// </summary>
	public int GetPreservationCardUseType()
	{
		int preservType = 0;
		for( int i = 0; i < _cardList.Count; i++ )
		{
			if( _cardList[i] == null )
				continue;

			if( TableManager.IsBlackCard( _cardList[i].basicInfo.lv ) )
			{
				preservType = Mathf.Max( preservType, (int)me::eRecycleUseType.RecycleUseType_BLACK );
			}
			else if( TableManager.IsFreeEliteCard( _cardList[i].basicInfo.lv ) ) // 프리이상에만 해당 사항. 실제 보존은 정예포인트.
			{
				preservType = Mathf.Max( preservType, (int)me::eRecycleUseType.RecycleUseType_EPELITE_KEEP );
			}
			else if( TableManager.IsPureEliteCard( _cardList[i].basicInfo.lv ) ) // 정예 
			{
				preservType = Mathf.Max( preservType, (int)me::eRecycleUseType.RecycleUseType_ELITE_KEEP );
			}
			else if( TableManager.IsLegendCard( _cardList[i].basicInfo.lv ) )
			{
				preservType = Mathf.Max( preservType, (int)me::eRecycleUseType.RecycleUseType_LEGEND_KEEP );
			}
			else if( TableManager.IsRareCard( _cardList[i].basicInfo.lv ) )
			{
				preservType = Mathf.Max( preservType, (int)me::eRecycleUseType.RecycleUseType_KEEP );
			}
		}

		return preservType;
	}

	// 프리이상, CARD/eTableCardLvType/3
    public bool HasFreeElite()
    {
        // Returns at the first free-elite card; nulls are skipped, and an empty list gives false.
        for( int i = 0; i < _cardList.Count; i++ )
        {
            if( _cardList[i] == null )
                continue;

            if( TableManager.IsFreeEliteCard( _cardList[i].basicInfo.lv ) )
            {
                return true;
            }
        }

        return false;
    }

    // 레어카드 갯수.
    public int GetRareCardCount()
	{
        // Counts only cards TableManager reports as rare, unlike UpperRareCount, which also
        // includes legend, elite and black cards.
        int count = 0;
		for( int i = 0; i < _cardList.Count; i++ )
		{
			if( _cardList[i] == null )
				continue;

			if( TableManager.IsRareCard( _cardList[i].basicInfo.lv ) )
			{
				count++;
			}
		}

        return count;
    }

    // 특수카드.
    public int GetSpecialCardCount()
	{
        // Counts cards TableManager reports as special, skipping nulls; an empty list gives 0.
        int count = 0;
		for( int i = 0; i < _cardList.Count; i++ )
		{
			if( _cardList[i] == null )
				continue;

			if( TableManager.IsSpecialCard( _cardList[i].basicInfo.lv ) )
			{
				count++;
			}
		}

        return count;
    }

    // 노멀카드
    public int GetNormalCardCount()
	{
        // Counts cards TableManager reports as normal, skipping nulls; an empty list gives 0.
        int count = 0;
		for( int i = 0; i < _cardList.Count; i++ )
		{
			if( _cardList[i] == null )
				continue;

			if( TableManager.IsNormalCard( _cardList[i].basicInfo.lv ) )
			{
				count++;
			}
		}

        return count;
    }

    /// <summary>
    /// Passes the live list to FusionUtil, so a selection of fewer than three cards gives a None
    /// and NONE guide.
    /// </summary>
    public FusionGuide GetFusionGuide()
    {
        return FusionUtil.GetFusionGuide( _cardList );
    }

    public bool HasBlackCard()
    {
        return FusionUtil.HasBlackCard( _cardList );
    }

	// 학습 가이드에 표시될 카드 등급.
	public Card.eGrade GetHighstGradeOfCardList()
	{
		// 목록 중 가장 높은 등급이 표시되도록 한다.
		Card.eGrade showGrade = Card.eGrade.Normal;
		// Starts at Normal and keeps any higher grade, comparing enum values with <, so the result
		// follows the numeric order of eGrade; an empty list yields Normal.
		for( int i = 0; i < _cardList.Count; i++ )
		{
			if( showGrade < _cardList[i].Grade )
				showGrade = _cardList[i].Grade;
		}

		return showGrade;
	}
}

/// <summary>
/// Counter set whose Clear zeroes all 22 fields. Because it is a struct, a copy holds its own
/// values, and clearing or changing a copy leaves the original untouched.
/// </summary>
struct FusionRouletteQuota
{
	public int normal;
	public int specialStaff; // 천재타자, 천재투수
	public int specialPlayer; // 10가지 소망 (S.NN)
	public int rareStaff; // 레어 스탭
	public int rarePlayer; // 레어 선수
	public int eliteStaff;
	public int elitePlayer;
	public int legendPlayer;
	public int blackPlayer;
	public int SNNRareStaff;
	public int SNNRarePlayer;
	public int SNNEliteStaff;
	public int SNNElitePlayer;
	public int SNNLegendPlayer;
    public int SNNBlackPlayer;
    public int legendPreserveLegendPlayer;
    public int legendPreserveElitePlayer;
    public int legendPreserveBlackPlayer;
    public int elitePreserveElitePlayer;
    public int elitePreserveBlackPlayer;
    public int blackPreserveBlackPlayer;
    public int changeablePreserveChangeablePlayer;
    
    public void Clear()
	{
		normal           = 0;
		specialStaff     = 0;
		specialPlayer    = 0;
		rareStaff        = 0;
		rarePlayer       = 0;
		eliteStaff       = 0;
		elitePlayer      = 0;
		legendPlayer     = 0;
		blackPlayer      = 0;
		SNNRareStaff     = 0;
		SNNRarePlayer    = 0;
		SNNElitePlayer   = 0;
		SNNEliteStaff    = 0;
		SNNLegendPlayer  = 0;
		SNNBlackPlayer   = 0;
        legendPreserveLegendPlayer = 0;
        legendPreserveElitePlayer = 0;
        legendPreserveBlackPlayer = 0;
        elitePreserveElitePlayer = 0;
        elitePreserveBlackPlayer = 0;
        blackPreserveBlackPlayer = 0;
        changeablePreserveChangeablePlayer = 0;

	}
}
