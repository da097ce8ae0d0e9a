/*
 * Works out which set-deck table entry, if any, a deck of cards qualifies for, and maps slot
 * indexes and logo names to deck numbers and sprite or atlas names. The player side reads a deck's
 * nine batters and five pitchers and picks a criterion card. It then tries each match type in a
 * fixed order against TableManager's setdeck table, keeping the first non-zero index. The staff
 * side checks seven coach slots (six when the cheer card is an entertainer), and the full set-deck
 * combines the player and staff results. Zero is the shared "no match" value that every fallback
 * chain tests, and several helpers read the logged-in user's pitcher rotation from the Session
 * singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

public class SetdeckUtil
{
    /// <summary>
    /// Values used in place of a real year when querying the set-deck table. In this file only
    /// SETDECKYEAR_TEAM_BY_BASIC is passed directly, for the Basic check.
    /// GetFullSetdeckIndexTeamAllStar compares against the literal 4444, which is the value of
    /// SETDECKYEAR_TEAM_CUSTOM.
    /// </summary>
    public enum SpecialSetdeckYear
    {
        SETDECKYEAR_ONETEAM_ALLSTAR = 7777,
        SETDECKYEAR_TEAM_BY_BASIC = 6666,
        SETDECKYEAR_CUSTOM = 5555,
        SETDECKYEAR_TEAM_CUSTOM = 4444,
        SETDECKYEAR_FULLSETDECK = 3333,	

        SETDECK_YEARS_1980 = 6668,
        SETDECK_YEARS_1990 = 6669,
        SETDECK_YEARS_2000 = 6670,
        SETDECK_YEARS_2010 = 6671,
        SETDECK_YEARS_CUSTOM_1980 = 6672,
        SETDECK_YEARS_CUSTOM_1990 = 6673,
        SETDECK_YEARS_CUSTOM_2000 = 6674,
        SETDECK_YEARS_CUSTOM_2010 = 6675,
        SETDECKYEAR_ALLSTAR_2DEC_POINT = 77,
        SETDECKYEAR_ALLSTAR_INTEGRATED_2DEC_POINT = 66,
        SETDECKYEAR_CUSTOM_2DEC_POINT = 55,		
    }

    /// <summary>
    /// Upper bound applied separately to counted mercenary pitchers and counted mercenary batters
    /// at the end of each player check. With 1, two counted mercenary batters make the check return
    /// 0. It is a mutable static, so a runtime change affects every later check.
    /// </summary>
    public static int MAX_MERCENARY_IN_SETDECK = 1;

    public static int PROSPECT_CARD_LIMIT = 1;

#region SETDECK
    /// <summary>
    /// Returns 0 when deckIndex is not 0, 1 or 2, or when any of the 14 starting slots is empty.
    /// Otherwise it hands the gathered cards to the list-based overload.
    /// </summary>
    public static int GetSetdeckIndex(int deckIndex)
    {
        List<PlayerCard> startingList = new List<PlayerCard>();

        bool ret = GetStartingLineupList(deckIndex, ref startingList);
        if (ret == false)
            return 0;

        return GetSetdeckIndex(ref startingList);
    }

    /// <summary>
    /// The match strategies the checker understands. Basic is handled by the checker, but the chain
    /// in the list-based GetSetdeckIndex does not try it.
    /// </summary>
    public enum eCheckSetdeckType
    {
        NONE            = 0,

        Basic           = 1,
        YearTeam        = 2,
        TeamAllStar     = 3,
        Custom          = 4,
        TeamCustom      = 5,

        YearAllStar     = 6,

        YearsTeam       = 7,
        YearsTeamCustom = 8,        
    }

    /// <summary>
    /// Groups used by Check2AndTeamLegend to choose which set of criterion teams it accepts.
    /// </summary>
    private enum eOverlapTeamList
    {
        OVERLAP_TEAM_NONE  = 0,
        OVERLAP_TEAM_TYPE1 = 1,
        OVERLAP_TEAM_TYPE2 = 2,
    }

    /// <summary>
    /// Direct table lookup by year and team key; callers in this file treat a null result as "no
    /// row".
    /// </summary>
    public static SetdeckInfoBase GetSetdeckInfo(int year, int teamIndex)
    {
        return TableManager.Instance.setdeckTable.GetSetdeckInfo(year, teamIndex);
    }
    /// <summary>
    /// An index of 0 means nothing matched, so null is returned without asking the table.
    /// </summary>
    public static SetdeckInfoBase GetSetdeckInfo(int deckIndex)
    {
        int setdeckIndex = GetSetdeckIndex(deckIndex);
        if (setdeckIndex == 0)
            return null;

        return TableManager.Instance.setdeckTable.GetSetdeckInfo(setdeckIndex);
    }

    /// <summary>
    /// The criterion card is chosen first; its lineage stays 0 when no criterion exists. The order
    /// of attempts matters: a deck that satisfies YearTeam gets that index even if it would also
    /// pass TeamAllStar or a custom type. With a null criterion every type except Custom returns 0,
    /// so only Custom can still succeed.
    /// </summary>
    public static int GetSetdeckIndex(ref List<PlayerCard> startingList)
    {
        PlayerCard criterionCard = GetCriterionCard(ref startingList);

        int criterionLineageIndex = 0;
        
        if (criterionCard != null)
           criterionLineageIndex = TableManager.Instance.setdeckTable.GetLineageIndex(criterionCard.basicInfo.teamIndex);

        int ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.YearTeam, ref startingList);
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.YearsTeam, ref startingList);
        }
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.YearsTeamCustom, ref startingList);
        }
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.TeamAllStar, ref startingList);
        }
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.Custom, ref startingList);
        }
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.TeamCustom, ref startingList);
        }
        if (ret == 0) {
            ret = GetSetdeckIndex(criterionCard, criterionLineageIndex, eCheckSetdeckType.YearAllStar, ref startingList);
        }
        return ret;
    }

    /// <summary>
    /// Returns the first card in list order that has basicInfo and is not the user's own mercenary,
    /// a Legend, a Black or a veteran Elite. Batters come first in the list built by
    /// GetStartingLineupList. The excluded kinds are the ones the checker may exempt relative to
    /// the criterion, so the criterion always comes from an ordinary card. Returns null when every
    /// card is excluded.
    /// </summary>
    static PlayerCard GetCriterionCard(ref List<PlayerCard> startingList)
    {
        for (int i = 0; i < startingList.Count; ++i)
        {
            PlayerCard playerCard = startingList[i];
            if (playerCard == null)
                continue;

            if (playerCard.basicInfo == null)
                continue;

            if (MercenaryUtil.IsMyMercenary(playerCard.slotIdx) == true)
                continue;

            if (playerCard.Grade == Card.eGrade.Legend)
                continue;

            if (playerCard.Grade == Card.eGrade.Black)
                continue;

            if (playerCard.Grade == Card.eGrade.Elite && playerCard.IsVeteran)
                continue;

            return playerCard;
        }

        return null;
    }

    /// <summary>
    /// Fills the list with nine batters, then five pitchers. Batter slots start at 0, 36 or 154 and
    /// pitcher slots at 54, 49 or 181 for decks 0, 1 and 2. For example, deck 1 reads slots 36–44
    /// and then 49–53. Returns false for any other deckIndex or on the first empty slot, which can
    /// leave the list partly filled.
    /// </summary>
    static bool GetStartingLineupList(int deckIndex, ref List<PlayerCard> startingList)
    {
        // Clearing first keeps a reused list from carrying cards from an earlier call.
        startingList.Clear();

        for( int i = 0; i < 9; ++i)
        {
            int slotIndex = -1;

            if(deckIndex == 0)
                slotIndex = 0 + i;
            else if(deckIndex == 1)
                slotIndex = 36 + i;
            else if(deckIndex == 2)
                slotIndex = 154 + i;
            else
                return false;

            BatterCard batterCard = CardManager.Instance.GetBatterCardFromSlotIndex(slotIndex);
            if (batterCard == null)
                return false;

            startingList.Add(batterCard);	
        }

        for( int i = 0; i < 5; ++i)
        {
            int slotIndex = -1;

            if(deckIndex == 0)
                slotIndex = 54 + i;
            else if(deckIndex == 1)
                slotIndex = 49 + i;
            else if(deckIndex == 2)
                slotIndex = 181 + i;
            else
                return false;

            PitcherCard pitcherCard = CardManager.Instance.GetPitcherCardFromSlotIndex(slotIndex);
            if (pitcherCard == null)
                return false;

            startingList.Add(pitcherCard);	
        }

        return true;
    }

    /// <summary>
    /// Checks one match type and returns the matching row's index or 0. Own mercenaries are set
    /// aside, and every other card is validated against the criterion while the team or player keys
    /// the lookup needs are collected. It then fetches the table row and checks the mercenaries
    /// against that row's flags and the per-role limit. Any failed rule returns 0 at once.
    /// </summary>
    static int GetSetdeckIndex(PlayerCard criterionCard, int criterionLineageIndex, eCheckSetdeckType checkType, ref List<PlayerCard> startingList, bool checkMercenaryUsedCount = false)
    {
        // Only Custom can run without a criterion card, because its keys come from each card
        // alone.
        if (checkType != eCheckSetdeckType.Custom)
        {
            if (criterionCard == null)
                return 0;
        }

        List<PlayerCard> mercenaryList = new List<PlayerCard>();
        List<int> teamList = new List<int>();
        List<int> legendTeamList = new List<int>();
        
        for (int i = 0; i < startingList.Count; ++i)
        {
            PlayerCard param = startingList[i];

            // Mercenaries skip the basicInfo check, the exemptions and the per-type switch here;
            // they are judged later against the found row.
            if (MercenaryUtil.IsMyMercenary(param.slotIdx) == true)
            {
                mercenaryList.Add(param);
                continue;
            }

            // A single non-mercenary card without basicInfo fails the whole deck, whatever the
            // type.
            if (param.basicInfo == null)
                return 0;

            // Custom collects each card's basicInfo.sindex rather than its team, so its lookup
            // works on individual players.
            if (checkType == eCheckSetdeckType.Custom)
            {
                teamList.Add(param.basicInfo.sindex);
            }
            else
            {
                // Exemptions apply only to these five types. Under TeamCustom and YearAllStar,
                // Legend, Black and veteran cards go straight to the switch like any other card. A
                // card that takes a continue here is neither compared nor added to teamList.
                if ((checkType == eCheckSetdeckType.Basic) ||
                    (checkType == eCheckSetdeckType.YearTeam) ||
                    (checkType == eCheckSetdeckType.TeamAllStar) ||
                    (checkType == eCheckSetdeckType.YearsTeam) ||
                    (checkType == eCheckSetdeckType.YearsTeamCustom))
                {
                    // A Legend or Black card is exempt when it shares the criterion's team, shares
                    // a non-zero lineage with it, or (on Taiwan) passes Check2AndTeamLegend. If
                    // none of these holds, it falls through and must meet the normal year and team
                    // rules, so a Legend from another team makes YearTeam fail.
                    if (param.Grade == Card.eGrade.Legend || param.Grade == Card.eGrade.Black)
                    {
                        //전설이면
                        if (param.basicInfo.teamIndex == criterionCard.basicInfo.teamIndex)
                            continue;

                        int lineageIndex = TableManager.Instance.setdeckTable.GetLineageIndex(param.basicInfo.teamIndex);

                        // Both lineages must be non-zero, so two teams with no lineage are not
                        // treated as related just because 0 equals 0.
                        if (criterionLineageIndex != 0 && lineageIndex != 0 && criterionLineageIndex == lineageIndex)
                            continue;

                        if (AppManager.IsTaiwan && Check2AndTeamLegend(param, criterionCard))
                            continue;
                    }
                    else if (param.Grade == Card.eGrade.Elite && param.IsVeteran)
                    {
                        //베테랑이면
                        if (param.basicInfo.teamIndex == criterionCard.basicInfo.teamIndex)
                            continue;

                        // Veteran Elite cards use the same team and lineage exemptions as Legend
                        // and Black cards.
                        int lineageIndex = TableManager.Instance.setdeckTable.GetLineageIndex(param.basicInfo.teamIndex);

                        if (criterionLineageIndex != 0 && lineageIndex != 0 && criterionLineageIndex == lineageIndex)
                            continue;

                        // Outside Taiwan, a veteran Elite is also exempt when its team and the
                        // criterion's team both fall in the same listed group: 18, 19 or 21, or
                        // else 105 or 136.
                        if (AppManager.IsTaiwan == false)
                        {
                            if (((param.basicInfo.teamIndex == 18) || (param.basicInfo.teamIndex == 19) || (param.basicInfo.teamIndex == 21)) &&
                                ((criterionCard.basicInfo.teamIndex == 18) || (criterionCard.basicInfo.teamIndex == 19) || (criterionCard.basicInfo.teamIndex == 21)))
                            {
                                continue;
                            }

                            if (((param.basicInfo.teamIndex == 105) || (param.basicInfo.teamIndex == 136)) &&
                                ((criterionCard.basicInfo.teamIndex == 105) || (criterionCard.basicInfo.teamIndex == 136)))
                            {
                                continue;
                            }
                        }
                    }
                }

                switch (checkType)
                {
                    // YearTeam requires every checked card to have exactly the criterion's year
                    // and team.
                    case eCheckSetdeckType.YearTeam:
                        if (param.basicInfo.year != criterionCard.basicInfo.year)
                            return 0;
                        if (param.basicInfo.teamIndex != criterionCard.basicInfo.teamIndex)
                            return 0;
                        break;
                    // Integer division compares decades. For example, 1994/10 and 1998/10 are both
                    // 199 and match, while 2001/10 is 200 and fails.
                    case eCheckSetdeckType.YearsTeam:
                        if (param.basicInfo.year / 10 != criterionCard.basicInfo.year / 10)
                            return 0;
                        if (param.basicInfo.teamIndex != criterionCard.basicInfo.teamIndex)
                            return 0;
                        break;
                    // Only the decade is enforced here; teams are collected so the table can
                    // decide whether the mix is allowed.
                    case eCheckSetdeckType.YearsTeamCustom:
                        if (param.basicInfo.year / 10 != criterionCard.basicInfo.year / 10)
                            return 0;
                        teamList.Add(param.basicInfo.teamIndex);
                        break;
                    // TeamAllStar ignores year and only requires the criterion's team.
                    case eCheckSetdeckType.TeamAllStar:
                        if (param.basicInfo.teamIndex != criterionCard.basicInfo.teamIndex)
                            return 0;
                        break;
                    // YearAllStar requires the same year and league and collects teams. The
                    // collected list is used later by the IsSameTeam test for mercenaries, not by
                    // the lookup itself.
                    case eCheckSetdeckType.YearAllStar:
                        if (param.basicInfo.year != criterionCard.basicInfo.year)
                            return 0;
                        if (param.basicInfo.leagueCode != criterionCard.basicInfo.leagueCode)
                            return 0;
                        teamList.Add(param.basicInfo.teamIndex);
                        break;
                    // On Taiwan, Legend cards go into a separate list so the table method receives
                    // ordinary and legend teams apart; elsewhere every team goes into one list.
                    case eCheckSetdeckType.TeamCustom:
                        if (AppManager.IsTaiwan == false)
                        {
                            teamList.Add(param.basicInfo.teamIndex);
                        }
                        else
                        {
                            if (param.Grade != Card.eGrade.Legend)
                            {
                                teamList.Add(param.basicInfo.teamIndex);
                            }
                            else
                            {
                                legendTeamList.Add(param.basicInfo.teamIndex);
                            }
                        }
                        break;
                }
            }
        }

        // The explicit casts below require the table to return SetdeckInfoPlayer or null for these
        // queries; any other row type throws InvalidCastException.
        SetdeckInfoPlayer setdeckInfoPlayer = null;

        switch (checkType)
        {
            case eCheckSetdeckType.Basic:
                // Basic uses the special year key with the criterion's team.
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetdeckInfo((int)SpecialSetdeckYear.SETDECKYEAR_TEAM_BY_BASIC, criterionCard.basicInfo.teamIndex);
                break;
            case eCheckSetdeckType.YearTeam:
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetdeckInfo(criterionCard.basicInfo.year, criterionCard.basicInfo.teamIndex);
                break;
            case eCheckSetdeckType.YearsTeam:
                // YearsTeam uses its own table query with the criterion's year and team.
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetDeckInfoYearsTeam(criterionCard.basicInfo.year, criterionCard.basicInfo.teamIndex);
                break;

            case eCheckSetdeckType.YearsTeamCustom:
                // YearsTeamCustom passes the collected teams together with the criterion's year
                // and lineage.
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetTeamCustomSetDeckWithYearsTeams(ref teamList, criterionCard.basicInfo.year, criterionLineageIndex);                
                break;
            case eCheckSetdeckType.TeamAllStar:
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetAllstarSetdeck(criterionCard.basicInfo.teamIndex);
                break;
            case eCheckSetdeckType.YearAllStar:
                {
                    // The all-star team key depends on the criterion's league: KBO and TW both use
                    // 99, MLB uses 199, and any other league leaves 0.
                    int teamIndex = 0;
                    switch ((eLeagueIndex)criterionCard.basicInfo.leagueCode)
                    {
                        case eLeagueIndex.LEAGUEIDX_KBO:
                        case eLeagueIndex.LEAGUEIDX_TW:
                            teamIndex = 99;
                            break;
                        case eLeagueIndex.LEAGUEIDX_MLB:
                            teamIndex = 199;
                            break;
                    }

                    setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetdeckInfo(criterionCard.basicInfo.year, teamIndex);
                }
                break;
            // TeamCustom keys only on the collected teams, so decks with the same team mix reach
            // the same row.
            case eCheckSetdeckType.TeamCustom:
                if (AppManager.IsTaiwan == false)
                {
                    setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetTeamCustomSetdeckWithTeams(ref teamList);
                }
                else
                {
                    setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.ArrangementCustomTeams(teamList, legendTeamList);  
                }
                break;

            case eCheckSetdeckType.Custom:
                // Custom receives the list of sindex values gathered earlier; the criterion plays
                // no part.
                setdeckInfoPlayer = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetCustomSetdeckWithPlayers(ref teamList);
                break;
        }

        // With no row, the deck fails before any mercenary is examined.
        if (setdeckInfoPlayer == null)
            return 0;

        // Counts mercenaries per role so the MAX_MERCENARY_IN_SETDECK limit can be applied to each
        // role separately.
        int benchPitcherCount = 0;
        int teamLineupCount = 0;

        if (mercenaryList.Count > 0)
        {
            for (int i = 0; i < mercenaryList.Count; ++i)
            {
                PlayerCard param = mercenaryList[i];
                
                // If the row allows the national team, each mercenary must have nationality 1. No
                // other mercenary rule or count applies to that row. A row with none of the three
                // flags lets mercenaries pass unchecked and uncounted.
                if(setdeckInfoPlayer.isAllowKoreanNationalTeam)
                {
                    if (param.basicInfo.nationality != 1)
                        return 0;
                }
                else if(setdeckInfoPlayer.isAllowMercenary || setdeckInfoPlayer.isAllowFA)
                {
                    
                    // For rows that allow mercenaries or FA, a mercenary from the criterion's team
                    // or lineage fails the deck outside YearAllStar. The null test on
                    // criterionCard matters for Custom, where no criterion may exist.
                    int lineageIndex = TableManager.Instance.setdeckTable.GetLineageIndex(param.basicInfo.teamIndex);
                    if (checkType != eCheckSetdeckType.YearAllStar)
                    {
                        if (criterionLineageIndex != 0 && lineageIndex != 0 && criterionLineageIndex == lineageIndex)
                        {
                            return 0;
                        }

                        if (criterionCard != null && criterionCard.basicInfo.teamIndex == param.basicInfo.teamIndex)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // For YearAllStar the lineage rule applies only when all collected teams
                        // are the same one.
                        if (IsSameTeam(ref teamList) == true)
                        {
                            if (criterionLineageIndex != 0 && lineageIndex != 0 && criterionLineageIndex == lineageIndex)
                            {
                                return 0;
                            }
                        }
                    }
                    
                    // IsSlotIndexForBenchSP is false both for the current rotation starter and for
                    // pitcher slots outside the five starting slots. For example, in deck 0 with
                    // rotation 2, slot 56 and slot 60 are counted but slot 55 is not.
                    if (IsSlotIndexForDeckPitcher(param.slotIdx))
                    {
                        if (IsSlotIndexForBenchSP(param.slotIdx) == false)
                            benchPitcherCount += 1;
                    }
                    else if (IsSlotIndexForDeckBatter(param.slotIdx))
                    {
                        teamLineupCount += 1;
                    }
                }
            }
        }

        // More than the limit in either role fails the deck; the two counts are not added
        // together.
        if (benchPitcherCount > SetdeckUtil.MAX_MERCENARY_IN_SETDECK || teamLineupCount > SetdeckUtil.MAX_MERCENARY_IN_SETDECK)
            return 0;

        return setdeckInfoPlayer.index;
    }

    /// <summary>
    /// Fallback chain for a single card's year, team and league. It tries an exact year and team
    /// row (skipped when the year is 0), then the team's all-star row, then the year with the
    /// league all-star key (99 or 199, otherwise 0). Returns 0 if all three miss.
    /// </summary>
    public static int GetSetdeckIndex(int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague)
    {
        SetdeckInfoPlayer setdeckInfo = null;

        if (pYear != 0)
        {
            setdeckInfo = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetdeckInfo(pYear, pTeamIndex);
        }

        if (setdeckInfo == null)
        {
            setdeckInfo = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetAllstarSetdeck(pTeamIndex);
        }

        if (setdeckInfo == null)
        {
            int allStarTeamIndex = 0;

            switch (pCardLeague)
            {
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_KBO:
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL:
                    allStarTeamIndex = 99;
                    break;
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_MLB:
                    allStarTeamIndex = 199;
                    break;
            }

            setdeckInfo = (SetdeckInfoPlayer)TableManager.Instance.setdeckTable.GetSetdeckInfo(pYear, allStarTeamIndex);
        }

        if (setdeckInfo == null)
        {
            return 0;
        }

        return setdeckInfo.index;
    }

    /// <summary>
    /// Returns true only for the listed card indexes. TYPE1 cards pass when the criterion's team is
    /// 54 or 77, and TYPE2 cards pass when it is 64, 56 or 73. Any other card index returns false
    /// before the criterion is read. In this file it is called only on Taiwan, for Legend or Black
    /// cards.
    /// </summary>
    public static bool Check2AndTeamLegend(PlayerCard target, PlayerCard criterionCard)
    {
        eOverlapTeamList overlapTeamList = eOverlapTeamList.OVERLAP_TEAM_NONE;

        switch (target.basicInfo.index)
        {
		    case 1205037:
		    case 1205070:
			    overlapTeamList = eOverlapTeamList.OVERLAP_TEAM_TYPE1;
			    break;
		    case 1205036:
		    case 1205220:
		    case 1205292:
		    case 1205356:
		    case 1205363:
			    overlapTeamList = eOverlapTeamList.OVERLAP_TEAM_TYPE2;
			    break;
		    default:
		    {
			    return false;
		    }
        }

        if (overlapTeamList == eOverlapTeamList.OVERLAP_TEAM_TYPE1)
        {
		    if(criterionCard.basicInfo.teamIndex == 54 || criterionCard.basicInfo.teamIndex == 77)
			    return true;

		    return false;
        }

	    if(criterionCard.basicInfo.teamIndex == 64 || criterionCard.basicInfo.teamIndex == 56 || criterionCard.basicInfo.teamIndex == 73)
		    return true;

	    return false;
    }

    /// <summary>
    /// True when the deck's starting cheer coach card has position 23 or teamIndex 24. A missing
    /// card or missing basicInfo gives false. The result shortens the staff slot checks from seven
    /// slots to six.
    /// </summary>
    public static bool IsEntertainerCheer(int deckIndex)
    {
        CoachCard coachCard = CardManager.Instance.GetStartingCheerCard(deckIndex);
        if (coachCard == null)
            return false;

        if (coachCard.basicInfo == null)
            return false;

        if (coachCard.basicInfo.position == 23 || coachCard.basicInfo.teamIndex == 24)
            return true;

        return false;
    }

    /// <summary>
    /// The index is passed to the table even when it is 0, and the "as" cast yields null for any
    /// row that is not a SetdeckInfoStaff.
    /// </summary>
    public static SetdeckInfoStaff GetStaffSetdeckInfo(int deckIndex)
    {
        int setdeckIndex = GetStaffSetdeckIndex(deckIndex);
        return TableManager.Instance.setdeckTable.GetSetdeckInfo(setdeckIndex) as SetdeckInfoStaff;
    }

	/// <summary>
	/// Both branches try YearNTeam, then TeamAllstar, then TeamCustom. In the entertainer branch a
	/// found index is then replaced by the entertainer-custom row keyed by the cheer card's team,
	/// when such a row exists.
	/// </summary>
	public static int GetStaffSetdeckIndex(int deckIndex)
    {
		int setdeckIndex = 0;
		
		bool isEntertainerCheer = IsEntertainerCheer(deckIndex);
		if(isEntertainerCheer == true)
		{
			setdeckIndex = GetStaffSetdeckIndexYearNTeam(deckIndex);
			
			if (setdeckIndex == 0)
				setdeckIndex = GetStaffSetdeckIndexTeamAllstar(deckIndex);

			if (setdeckIndex == 0)
				setdeckIndex = GetStaffSetdeckIndexTeamCustom(deckIndex);
			
			if (setdeckIndex != 0)
			{
				// IsEntertainerCheer has already found this card with basicInfo, so its team can
				// be read directly.
				CoachCard targetCard = CardManager.Instance.GetStartingCheerCard(deckIndex);
				SetdeckInfoBase setdeckInfo = TableManager.Instance.setdeckTable.GetEntertainerCustomSetdeckInfo(setdeckIndex, targetCard.basicInfo.teamIndex);
				if (setdeckInfo != null)
					setdeckIndex = setdeckInfo.index;
			}
		}
		else
		{
			setdeckIndex = GetStaffSetdeckIndexYearNTeam(deckIndex);
			
			if (setdeckIndex == 0)
				setdeckIndex = GetStaffSetdeckIndexTeamAllstar(deckIndex);

			if (setdeckIndex == 0)
				setdeckIndex = GetStaffSetdeckIndexTeamCustom(deckIndex);
		}
             
        return setdeckIndex;
    }

	/// <summary>
	/// Year and team form of the staff lookup. It applies the same entertainer-custom substitution
	/// and returns 0 when there is no base row.
	/// </summary>
	public static int GetStaffSetdeckIndex(int pYear, int pTeamIndex)
    {	
		int setdeckIndex = 0;
		
		SetdeckInfoBase setdeckInfo = TableManager.Instance.setdeckTable.GetSetdeckInfo(pYear, pTeamIndex);		
		if (setdeckInfo != null)
		{
			setdeckIndex = setdeckInfo.index;
			
			SetdeckInfoBase entertainerCustomSetdeckInfo = TableManager.Instance.setdeckTable.GetEntertainerCustomSetdeckInfo(setdeckIndex, pTeamIndex);
			if (entertainerCustomSetdeckInfo != null)
				setdeckIndex = entertainerCustomSetdeckInfo.index;			
		}		
        
		return setdeckIndex;
    }
	
    /// <summary>
    /// The first staff slot is 119, 195 or 202 for decks 0, 1 and 2. Every checked slot must share
    /// the first card's team and year. The loop starts at 0, so the first card is compared with
    /// itself. For example, deck 1 without an entertainer checks slots 195–201, and any empty slot
    /// gives 0.
    /// </summary>
    public static int GetStaffSetdeckIndexYearNTeam(int deckIndex)
    {
        if (IsVaildDeckIndex(deckIndex) == false)
            return 0;

        int startSlotIndex = 119;
        if(deckIndex == 1){
            startSlotIndex = 195;
        }
        else if(deckIndex == 2){
            startSlotIndex = 202;
        }

        CoachCard setdeckCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex);
        if (setdeckCoachCard == null)
            return 0;

        if (setdeckCoachCard.basicInfo == null)
            return 0;

        int loopCount = 7;
        // With an entertainer cheer, only six slots are checked and the slot at start+6 is left
        // out of the match.
        if (IsEntertainerCheer(deckIndex))
            loopCount = 6; 

        for (int i = 0; i < loopCount; ++i)
        {
            //일치하는 지 체크
            CoachCard findCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex + i);
            if (findCoachCard == null)
                return 0;

            if (findCoachCard.basicInfo == null)
                return 0;

            if (findCoachCard.basicInfo.teamIndex != setdeckCoachCard.basicInfo.teamIndex)
                return 0;

            if (findCoachCard.basicInfo.year != setdeckCoachCard.basicInfo.year)
                return 0;
        }

        //셋덱찾기
        SetdeckInfoBase setdeckInfoCoach = TableManager.Instance.setdeckTable.GetSetdeckInfo(setdeckCoachCard.basicInfo.year, setdeckCoachCard.basicInfo.teamIndex);
        if (setdeckInfoCoach == null)
            return 0;

        return setdeckInfoCoach.index;
    }

    /// <summary>
    /// Same slot walk as the year-and-team check, but only the team must match, so mixed years
    /// still qualify.
    /// </summary>
    public static int GetStaffSetdeckIndexTeamAllstar(int deckIndex)
    {
        if (IsVaildDeckIndex(deckIndex) == false)
            return 0;

        int startSlotIndex = 119;
        
        if(deckIndex == 1){
            startSlotIndex = 195;
        }
        else if(deckIndex == 2){
            startSlotIndex = 202;
        }

        CoachCard setdeckCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex);
        if (setdeckCoachCard == null)
            return 0;

        if (setdeckCoachCard.basicInfo == null)
            return 0;

        int loopCount = 7;
        if (IsEntertainerCheer(deckIndex))
            loopCount = 6; 

        for (int i = 0; i < loopCount; ++i)
        {
            //일치하는 지 체크
            CoachCard findCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex + i);
            if (findCoachCard == null)
                return 0;

            if (findCoachCard.basicInfo == null)
                return 0;

            if (findCoachCard.basicInfo.teamIndex != setdeckCoachCard.basicInfo.teamIndex)
                return 0;
        }

        //셋덱찾기
        SetdeckInfoBase setdeckInfoCoach = TableManager.Instance.setdeckTable.GetAllstarSetdeck(setdeckCoachCard.basicInfo.teamIndex);
        if (setdeckInfoCoach == null)
            return 0;

        return setdeckInfoCoach.index;
    }

    /// <summary>
    /// Collects every checked slot's team in slot order, duplicates included, and lets the table
    /// decide whether the mix forms a custom set-deck.
    /// </summary>
    public static int GetStaffSetdeckIndexTeamCustom(int deckIndex)
    {
        if (IsVaildDeckIndex(deckIndex) == false)
            return 0;

        int startSlotIndex = 119;
        
        if(deckIndex == 1){
            startSlotIndex = 195;
        }
        else if(deckIndex == 2){
            startSlotIndex = 202;
        }

        CoachCard setdeckCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex);
        if (setdeckCoachCard == null)
            return 0;

        if (setdeckCoachCard.basicInfo == null)
            return 0;

        int loopCount = 7;
        if (IsEntertainerCheer(deckIndex))
            loopCount = 6;

        List<int> checkCoachTeamIndexList = new List<int>();
        for (int i = 0; i < loopCount; ++i)
        {
            //일치하는 지 체크
            CoachCard findCoachCard = CardManager.Instance.GetStartingStaffCardFromSlotIndex(startSlotIndex + i);
            if (findCoachCard == null)
                return 0;

            if (findCoachCard.basicInfo == null)
                return 0;

            checkCoachTeamIndexList.Add(findCoachCard.basicInfo.teamIndex);
        }

        //셋덱찾기
        SetdeckInfoBase setdeckInfoCoach = TableManager.Instance.setdeckTable.GetTeamCustomSetdeckWithTeams(ref checkCoachTeamIndexList);
        if (setdeckInfoCoach == null)
            return 0;

        return setdeckInfoCoach.index;
    }

    /// <summary>
    /// The player and staff set-decks are taken from
    /// TeamInfoManager.Instance.selectCategryIndex[1], and deckIndex is only forwarded. Either
    /// lookup returning null makes the result null. The cast requires the player row to be a
    /// SetdeckInfoPlayer.
    /// </summary>
    public static SetdeckInfoBase GetFullSetdeckInfo(int deckIndex)
    {
        SetdeckInfoPlayer setdeckPlayerInfo = (SetdeckInfoPlayer)GetSetdeckInfo(TeamInfoManager.Instance.selectCategryIndex[1]);
        if (setdeckPlayerInfo == null)
            return null;

        SetdeckInfoStaff setdeckStaffInfo = GetStaffSetdeckInfo(TeamInfoManager.Instance.selectCategryIndex[1]);
        if (setdeckStaffInfo == null)
            return null;

        int fullSetdeckIndex = GetFullSetdeckIndex(deckIndex, setdeckPlayerInfo.index, setdeckStaffInfo.index);
                                                  
        return TableManager.Instance.setdeckTable.GetSetdeckInfo(fullSetdeckIndex);
    }

    /// <summary>
    /// Same as above, but with both component indexes supplied by the caller.
    /// </summary>
    public static SetdeckInfoBase GetFullSetdeckInfo(int deckIndex, int playerSetdeckIndex, int staffSetdeckIndex)
    {
        int fullSetdeckIndex = GetFullSetdeckIndex(deckIndex, playerSetdeckIndex, staffSetdeckIndex);
                                                    
        return TableManager.Instance.setdeckTable.GetSetdeckInfo(fullSetdeckIndex);
    }

    /// <summary>
    /// Tries the team all-star full set-deck first and falls back to team custom; 0 means neither
    /// matched.
    /// </summary>
    public static int GetFullSetdeckIndex(int deckIndex, int playerSetdeckIndex, int staffSetdeckIndex)
    {
        int setDeckIndex = GetFullSetdeckIndexTeamAllStar(deckIndex, playerSetdeckIndex, staffSetdeckIndex);
        
        if (setDeckIndex == 0)
            setDeckIndex = GetFullSetdeckIndexTeamCustom(deckIndex, playerSetdeckIndex, staffSetdeckIndex);

        return setDeckIndex;
    }

	/// <summary>
	/// Both component rows must exist. A player row from teams 105, 136 or 137 with a staff row
	/// from 4105, 4136 or 4137 always gives 5000137. This check runs before the 4444 year rule, so
	/// it wins even for rows with that year.
	/// </summary>
	public static int GetFullSetdeckIndexTeamAllStar(int deckIndex, int playerSetdeckIndex, int staffSetdeckIndex)
	{
        SetdeckInfoBase playerSetDeckInfo = TableManager.Instance.setdeckTable.GetSetdeckInfo(playerSetdeckIndex);
        if (playerSetDeckInfo == null)
            return 0;

        SetdeckInfoBase staffSetDeckInfo = TableManager.Instance.setdeckTable.GetSetdeckInfo(staffSetdeckIndex);
        if (staffSetDeckInfo == null)
            return 0;

		if( (playerSetDeckInfo.teamIndex == 105) ||
			(playerSetDeckInfo.teamIndex == 136) ||
			(playerSetDeckInfo.teamIndex == 137) )
		{
			if( (staffSetDeckInfo.teamIndex == 4105) ||
				(staffSetDeckInfo.teamIndex == 4136) ||
				(staffSetDeckInfo.teamIndex == 4137) )
			{
				return 5000137;
			}
		}	
		
		// A row with year 4444 on either side never forms a team all-star full set-deck, leaving
		// it to the custom path.
		if(playerSetDeckInfo.year == 4444 || staffSetDeckInfo.year == 4444)
        {
            return 0;
        }

		// Staff team keys carry an extra thousands part that the modulo strips. For example,
		// player team 12 with staff team 4012 gives 12 == 12 and a result of 5000012.
		if (playerSetDeckInfo.teamIndex == ( staffSetDeckInfo.teamIndex % 1000 ))
		{
            int fullSetDeckIndex = 5000000 + playerSetDeckInfo.teamIndex;

			// These particular results are rejected and reported as 0, so the team custom path can
			// be tried instead.
			if (fullSetDeckIndex == 5000023 || fullSetDeckIndex == 5000031 || fullSetDeckIndex == 5000032 ||
				fullSetDeckIndex == 5000033 || fullSetDeckIndex == 5000034 || fullSetDeckIndex == 5000035)
			{
				return 0;
			}

			return fullSetDeckIndex;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Both component rows must exist; the full row is looked up from their two team indexes.
	/// </summary>
	public static int GetFullSetdeckIndexTeamCustom(int deckIndex, int playerSetdeckIndex, int staffSetdeckIndex)
	{
		SetdeckInfoBase playerSetDeckInfo = TableManager.Instance.setdeckTable.GetSetdeckInfo(playerSetdeckIndex);
        if (playerSetDeckInfo == null)
            return 0;

        SetdeckInfoBase staffSetDeckInfo = TableManager.Instance.setdeckTable.GetSetdeckInfo(staffSetdeckIndex);
        if (staffSetDeckInfo == null)
            return 0;

		SetdeckInfoBase setdeckInfo = TableManager.Instance.setdeckTable.GetTeamCustomFullSetdeckWithTeams(playerSetDeckInfo.teamIndex, staffSetDeckInfo.teamIndex);
        if (setdeckInfo == null)
            return 0;

        return setdeckInfo.index;
	}

    /// <summary>
    /// Maps a slot to deck 0, 1 or 2 using fixed ranges that do not overlap, so the order of the
    /// checks does not change the result. Unlisted slots give -1; for example, staff slot 119
    /// returns -1. Only decks 1 and 2 have ranges at 256 and above.
    /// </summary>
    public static int GetDeckIndexFromSlotIndex(int slotIndex)
    {
        if(slotIndex >= 0 && slotIndex <= 8)
            return 0;
        if(slotIndex >= 36 && slotIndex <= 44)
            return 1;
        if(slotIndex >= 154 && slotIndex <= 162)
            return 2;

        if(slotIndex >= 54 && slotIndex <= 58)
            return 0;
        if(slotIndex >= 49 && slotIndex <= 53)
            return 1;
        if(slotIndex >= 181 && slotIndex <= 185)
            return 2;

        if(slotIndex >= 9 && slotIndex <= 35)
            return 0;
        if(slotIndex >= 126 && slotIndex <= 143)
            return 1;
        if(slotIndex >= 163 && slotIndex <= 180)
            return 2;

        if(slotIndex >= 59 && slotIndex <= 76)
            return 0;
        if(slotIndex >= 144 && slotIndex <= 152)
            return 1;
        if(slotIndex >= 186 && slotIndex <= 194)
            return 2;
        if(slotIndex >= 256 && slotIndex <= 264)
            return 1;
        if(slotIndex >= 265 && slotIndex <= 273)
            return 2;
        if(slotIndex >= 274 && slotIndex <= 282)
            return 1;
        if(slotIndex >= 283 && slotIndex <= 291)
            return 2;

        return -1;
    }

    /// <summary>
    /// Within a deck's five starting pitcher slots, every slot except base+rotation is true. For
    /// example, in deck 0 with rotation 0, slot 54 is false and slots 55–58 are true. Slots outside
    /// the three ranges are always false. A rotation value outside 0–4 makes all five slots true.
    /// </summary>
    public static bool IsSlotIndexForBenchSP(int slotIndex)
    {
        if(slotIndex >= 54 && slotIndex <= 58)
        {
            if(slotIndex == 54 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation)
                return false;

            return true;
        }
        if(slotIndex >= 49 && slotIndex <= 53)
        {
            if(slotIndex == 49 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation2)
                return false;

            return true;
        }
        if(slotIndex >= 181 && slotIndex <= 185)
        {
            if(slotIndex == 181 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation3)
                return false;

            return true;
        }

        return false;
    }

    /// <summary>
    /// These are the same batter ranges that GetStartingLineupList reads.
    /// </summary>
    public static bool IsSlotIndexForRegularBatter(int slotIndex)
    {
        if(slotIndex >= 0 && slotIndex <= 8)
            return true;
        if(slotIndex >= 36 && slotIndex <= 44)
            return true;
        if(slotIndex >= 154 && slotIndex <= 162)
            return true;

        return false;
    }

    /// <summary>
    /// These are the same five-slot pitcher ranges that GetStartingLineupList reads, one per deck.
    /// </summary>
    public static bool IsSlotIndexForStartingPitcher(int slotIndex)
    {
        if(slotIndex >= 54 && slotIndex <= 58)
            return true;
        if(slotIndex >= 49 && slotIndex <= 53)
            return true;
        if(slotIndex >= 181 && slotIndex <= 185)
            return true;

        return false;
    }

    /// <summary>
    /// Covers pitcher slots of all decks at once. The range 49–76 spans deck 1's starters together
    /// with deck 0's starters and the deck 0 range 59–76.
    /// </summary>
    public static bool IsSlotIndexForDeckPitcher(int slotIndex)
    {
        if(slotIndex >= 49 && slotIndex <= 76)
            return true;
        if(slotIndex >= 144 && slotIndex <= 152)
            return true;
        if(slotIndex >= 181 && slotIndex <= 194)
            return true;
        if(slotIndex >= 274 && slotIndex <= 291)
            return true;

        return false;
    }

    /// <summary>
    /// Covers batter slots of all decks at once, so the caller must use GetDeckIndexFromSlotIndex
    /// when the deck matters.
    /// </summary>
    public static bool IsSlotIndexForDeckBatter(int slotIndex)
    {
        if(slotIndex >= 0 && slotIndex <= 48)
            return true;
        if(slotIndex >= 126 && slotIndex <= 143)
            return true;
        if(slotIndex >= 154 && slotIndex <= 180)
            return true;
        if(slotIndex >= 256 && slotIndex <= 273)
            return true;
        return false;
    }

    /// <summary>
    /// An empty list is false and a single entry is true; otherwise every entry must equal the
    /// first.
    /// </summary>
    public static bool IsSameTeam(ref List<int> teamList)
    {
        if (teamList.Count == 0)
            return false;

        int criterionTeamIndex = teamList[0];

        for (int i = 1; i < teamList.Count; ++i)
        {
            if (criterionTeamIndex != teamList[i])
                return false;
        }

        return true;
    }

    /// <summary>
    /// True in three cases. The two teams share a non-zero lineage (setdeckTeamIndex non-zero). The
    /// team's non-zero lineage equals setdeckTeamIndex, which covers a lineage passed directly. Or
    /// the team has no lineage and equals setdeckTeamIndex exactly.
    /// </summary>
    public static bool IsSameTeamLine(int teamIndex, int setdeckTeamIndex)
    {
        if (setdeckTeamIndex != 0 &&
            TableManager.Instance.setdeckTable.GetLineageIndex(teamIndex) != 0 &&
            TableManager.Instance.setdeckTable.GetLineageIndex(teamIndex) == TableManager.Instance.setdeckTable.GetLineageIndex(setdeckTeamIndex))
        {
            return true;
        }

        if (TableManager.Instance.setdeckTable.GetLineageIndex(teamIndex) != 0 &&
            TableManager.Instance.setdeckTable.GetLineageIndex(teamIndex) == setdeckTeamIndex)
        {
            return true;
        }

        if (TableManager.Instance.setdeckTable.GetLineageIndex(teamIndex) == 0 && teamIndex == setdeckTeamIndex)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Counts grades over the owned pitcher and batter cards placed in one deck. deckIndex above 2
    /// returns the cleared counts, while a negative value falls into the deck 2 branch. Cards that
    /// are not BasicInfoCard, lack basicInfo or have a grade not listed are not counted.
    /// </summary>
    public static CardGradeCount GetCardCount(int deckIndex)
    {
        CardGradeCount cardCount = new CardGradeCount();
        cardCount.Clear();

        if (deckIndex > 2)
            return cardCount;

        List<Card> gradeCheckCard = new List<Card>();
        List<Card> tempPitcherCardList = CardManager.Instance.GetPitcherCardList();
        for (int i = 0; i < tempPitcherCardList.Count; ++i)
        {
            gradeCheckCard.Add(tempPitcherCardList[i]);
        }
        List<Card> tempBatterCardList = CardManager.Instance.GetBatterCardList();
        for (int i = 0; i < tempBatterCardList.Count; ++i)
        {
            gradeCheckCard.Add(tempBatterCardList[i]);
        }

        for (int i = 0; i < gradeCheckCard.Count; ++i)
	    {
            Card targetCard = gradeCheckCard[i];

            bool isTargetCard = false;

            // Deck 0 uses slots 0–35 and 54–76; unlike decks 1 and 2, it has no ranges at 256 and
            // above.
            if(deckIndex == 0)
            {
                if( (targetCard.slotIdx >= 0 && targetCard.slotIdx <= 8) ||
                    (targetCard.slotIdx >= 9 && targetCard.slotIdx <= 35) || 
                    (targetCard.slotIdx >= 54 && targetCard.slotIdx <= 58) ||
                    (targetCard.slotIdx >= 59 && targetCard.slotIdx <= 76) )
                {
                    isTargetCard = true;
                }
            }
            else if(deckIndex == 1)
            {
                if((targetCard.slotIdx >= 36 && targetCard.slotIdx <= 44) || 
                    (targetCard.slotIdx >= 126 && targetCard.slotIdx <= 143) ||
                    (targetCard.slotIdx >= 256 && targetCard.slotIdx <= 264) ||
                    (targetCard.slotIdx >= 49 && targetCard.slotIdx <= 53) ||
                    (targetCard.slotIdx >= 144 && targetCard.slotIdx <= 152) ||
                    (targetCard.slotIdx >= 274 && targetCard.slotIdx <= 282) )
                {
                    isTargetCard = true;
                }
            }
            else
            {
                if( (targetCard.slotIdx >= 154 && targetCard.slotIdx <= 162) ||
                    (targetCard.slotIdx >= 163 && targetCard.slotIdx <= 180) ||
                    (targetCard.slotIdx >= 265 && targetCard.slotIdx <= 273) ||
                    (targetCard.slotIdx >= 181 && targetCard.slotIdx <= 185) ||
                    (targetCard.slotIdx >= 186 && targetCard.slotIdx <= 194) ||
                    (targetCard.slotIdx >= 283 && targetCard.slotIdx <= 291) )
                {
                    isTargetCard = true;
                }
            }
            
            if (isTargetCard == false)
                continue;
            
            // Only the current rotation starter among the five starting slots is counted. For
            // example, in deck 2 with mPitcherRotation3 = 1, only slot 182 of 181–185 counts.
            if (IsSlotIndexForStartingPitcher(targetCard.slotIdx))
            {
                if (deckIndex == 0)
                {
                    if (targetCard.slotIdx != 54 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation)
                        continue;
                }
                else if (deckIndex == 1)
                {
                    if (targetCard.slotIdx != 49 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation2)
                        continue;
                }
                else
                {
                    if (targetCard.slotIdx != 181 + UnitySingleton<Session>.Instance.LoginUser.teamCareer.mPitcherRotation3)
                        continue;
                }
            }

            BasicInfoCard basicCard = targetCard as BasicInfoCard;
            if (basicCard == null)
                continue;

            if (basicCard.basicInfo == null)
                continue;

            switch (basicCard.Grade)
            {
                case Card.eGrade.Normal:
                    cardCount.normal += 1;
                    break;
                case Card.eGrade.Special:
                    cardCount.special += 1;
                    break;
                case Card.eGrade.Rare:
                    cardCount.rare += 1;
                    break;
                case Card.eGrade.Legend:
                    cardCount.legend += 1;
                    break;
                case Card.eGrade.Elite:
                    cardCount.elite += 1;
                    break;
                case Card.eGrade.Changeable:
                    cardCount.changeable += 1;
                    break;
                // Prospect cards are split into batter and pitcher counts by the card index, using
                // TableManager.IsProspectCardBatterIndex.
                case Card.eGrade.Prospect:
                    {
                        if (TableManager.IsProspectCardBatterIndex((int)targetCard.index))
                            cardCount.prospectBatter += 1;
                        else
                            cardCount.prospectPitcher += 1;
                    }
                    break;
                case Card.eGrade.Black:
                    cardCount.black += 1;
                    break;
            }
        }

	    return cardCount;
    }
    #endregion

#region FOR MAINSPRITE
	/// <summary>
	/// Accepts 0, 1 and 2 only; the staff lookups return 0 for anything else.
	/// </summary>
	public static bool IsVaildDeckIndex( int deckIndex )
	{
		if(deckIndex > 2 || deckIndex < 0)
			return false;
			
		return true;
	}
#endregion

	
#region ATLAS
	
    /// <summary>
    /// LOGO_MAX acts as a count; GetSetdeckTeamLogoFileName treats it, like any unlisted value, as
    /// the 128 size through its default case.
    /// </summary>
    public enum eTeamLogoSize
    {
        LOGO_128 = 0,
        
        LOGO_256,
        
        LOGO_512,

        LOGO_CARD,
        
		LOGO_MAX		
    };
    
	/// <summary>
	/// Loads the team logo prefab from a fixed Resources path.
	/// </summary>
	public static GameObject GetSetdeckAtlasFrame()
	{
		return ResourceLoader.Load<GameObject >("Part_CommonUI/Atlas/TeamLogo");
	}
	
	/// <summary>
	/// The atlas is chosen from the generated sprite name, which is uppercase, so the substrings
	/// are uppercase too. Only LOGO_512 names contain BIG; for example, M_KBO_LOGO_BIG_ABC gives
	/// TeamLogo_BIG_KBO. BIG names without KBO, MLB or CPBL, such as the NONE or league 6 forms,
	/// take the CPBL atlas. Because the logo name is part of the tested string, its own text can
	/// also affect these matches.
	/// </summary>
	public static string GetSetdeckTeamLogoAtlasFileName(string logoName, int leagueCode, eTeamLogoSize logoSize)
	{
        string logoSpriteName = GetSetdeckTeamLogoFileName(logoName, leagueCode, logoSize);

        string atlasFileName = "TeamLogo";

        if (logoSpriteName.Contains("BIG"))
        {
            if (logoSpriteName.Contains("KBO"))
            {
                atlasFileName += "_BIG_KBO";
            }
            else if (logoSpriteName.Contains("MLB"))
            {
                atlasFileName += "_BIG_MLB";
            }
            else if (logoSpriteName.Contains("CPBL"))
            {
                atlasFileName += "_BIG_CPBL";
            }
            else
            {
                atlasFileName += "_BIG_CPBL";
            }
        }

        // CHAMPION is checked independently, so it can add _Champion after a _BIG suffix or to the
        // plain TeamLogo name.
        if (logoSpriteName.Contains("CHAMPION"))
        {
            atlasFileName += "_Champion";
        }

        return atlasFileName;
    }

    /// <summary>
    /// Builds an uppercase sprite name from the league prefix, size token and logo name. An empty
    /// name becomes NONE with the MAGU prefix; logoName itself must not be null, since its Length
    /// is read. For example, "ABC" with league 2 and LOGO_512 becomes MLB_Logo_big_ABC, then
    /// m_MLB_Logo_big_ABC, then M_MLB_LOGO_BIG_ABC.
    /// </summary>
    public static string GetSetdeckTeamLogoFileName(string logoName, int leagueCode, eTeamLogoSize logoSize)
    {
        string fileName = string.Empty;
        string tempLogoName = logoName;
        int logoPixelSize = 0;

        if (tempLogoName.Length == 0)
        {
            tempLogoName = "NONE";
        }

        if (tempLogoName == "NONE")
        {
            switch (logoSize)
            {
                case eTeamLogoSize.LOGO_512:
                    {
                        logoPixelSize = 512;
                        fileName = "MAGU_Logo_big_" + tempLogoName;
                        break;
                    }

                case eTeamLogoSize.LOGO_256:
                    {
                        logoPixelSize = 256;
                        fileName = "MAGU_Logo_l_" + tempLogoName;
                        break;
                    }

                case eTeamLogoSize.LOGO_CARD:
                    {
                        logoPixelSize = 256;
                        fileName = "MAGU_Logo_card_" + tempLogoName;
                        break;
                    }

                case eTeamLogoSize.LOGO_128:
                default:
                    {
                        logoPixelSize = 128;
                        fileName = "MAGU_Logo_m_" + tempLogoName;
                        break;
                    }
            }
        }
        else
        {
            // League 6 uses a bare Logo_ prefix instead of a league name.
            if(leagueCode == 6)
            {
                switch (logoSize)
                {
                    case eTeamLogoSize.LOGO_512:
                        {
                            logoPixelSize = 512;
                            fileName = "Logo_big_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_256:
                        {
                            logoPixelSize = 256;
                            fileName = "Logo_l_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_CARD:
                        {
                            logoPixelSize = 256;
                            fileName = "Logo_card_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_128:
                    default:
                        {
                            logoPixelSize = 128;
                            fileName = "Logo_m_" + tempLogoName;
                            break;
                        }
                }
            }
            else
            {
                // League 1 gives KBO, league 2 gives MLB, and any other code gives CPBL.
                switch (logoSize)
                {
                    case eTeamLogoSize.LOGO_512:
                        {
                            fileName = leagueCode == 1 ? "KBO_Logo_big_" + tempLogoName : 
                                                                        leagueCode == 2 ? "MLB_Logo_big_" + tempLogoName : 
                                                                        "CPBL_Logo_big_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_256:
                        {
                            fileName = leagueCode == 1 ? "KBO_Logo_l_" + tempLogoName : 
                                                                        leagueCode == 2 ? "MLB_Logo_l_" + tempLogoName : 
                                                                        "CPBL_Logo_l_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_CARD:
                        {
                            // The mixed case in CARD and M does not matter, because the whole name
                            // is uppercased on return.
                            fileName = leagueCode == 1 ? "KBO_Logo_card_" + tempLogoName : 
                                                                       leagueCode == 2 ? "MLB_Logo_card_" + tempLogoName : 
                                                                       "CPBL_Logo_CARD_" + tempLogoName;
                            break;
                        }

                    case eTeamLogoSize.LOGO_128:
                    default:
                        {
                            fileName = leagueCode == 1 ? "KBO_Logo_m_" + tempLogoName : 
                                                                       leagueCode == 2 ? "MLB_Logo_m_" + tempLogoName : 
                                                                       "CPBL_Logo_M_" + tempLogoName;
                            break;
                        }
                }   
            } 
        }

        // Only the 512 size gets the m_ prefix, and it is added after the league prefix has been
        // chosen.
        if (logoSize == eTeamLogoSize.LOGO_512)
        {
            fileName = "m_" + fileName;
        }

        return fileName.ToUpper();
    }
	
#endregion

}
