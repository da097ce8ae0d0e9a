/*
 * Static helpers for the card trading market: they decide which catalog cards may be traded, turn
 * localized combo-box text back into enum values and build those lists, filter PlayerCardInfo
 * entries by search criteria, and compute listing price bounds and commissions. A search starts in
 * the SearchCard coroutine. It loads set-deck info for the chosen years and team, then pulls card
 * indices from SearchCardBatter or SearchCardPitcher. Those generators pass each catalog card
 * through the simple-criteria SearchCard overload and, for a detailed search, through the batter
 * or pitcher overload, which chain the SearchCardBy* predicates. Price helpers round an MSRP down
 * by grade and clamp it with minimum and maximum values read from content option strings.
 */
using System;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using eCardLeague = MaGuPacketLib.Enum.eCardLeague;

public class TradeUtil
{
	/// <summary>
	/// Callback that SearchCard invokes once, after the scan ends, with the matching card indices
	/// in catalog order.
	/// </summary>
	public delegate void OnTradeSearchList(List<uint> searchEndList);
	/// <summary>
	/// Sentinel stuff index meaning "any stuff"; HasStuff compares TradeStuffSearchInfo.StuffIndex
	/// against it.
	/// </summary>
	public const int STUFF_ALL = -1;
	/// <summary>
	/// Sentinel stuff index meaning "special stuff only"; HasStuff treats it as a requirement that
	/// the card has a special stuff for the key.
	/// </summary>
	public const int STUFF_SPECIAL = -2;
	/// <summary>
	/// Serves two purposes: the search stops after this many results, and the generators yield a
	/// pause marker on every 500th catalog entry they visit.
	/// </summary>
	public const int CARD_SEARCH_MAX_COUNT = 500;

	public TradeUtil() { }

	/// <summary>
	/// True only when the card exists in the table, passes the optional league filter, and
	/// TableManager.IsTradeableCard accepts it; an unknown index returns false before any other
	/// check runs.
	/// </summary>
	public static bool ShouldTrade(int cardIndex, int cardLeague)
	{
		PlayerCardInfo card = TableManager.Instance.GetCardInfo(cardIndex);
		if (card == null)
		{
			return false;
		}

		// 만약 유효한 리그임면 cardLeague가 없으니 체크할 필요가 없다
		if (cardLeague != 0 && card.basic.leagueCode != cardLeague)
		{
			return false;
		}

		return TableManager.IsTradeableCard(card);
	}

	/// <summary>
	/// Casts the number to eCardWeather and uses the enum member's name as the string key, so the
	/// result is the localized label for that weather.
	/// </summary>
	public static string GetWeaterString(int weather)
	{
		return StringManager.Instance.Get(((eCardWeather)weather).ToString());
	}

	/// <summary>
	/// Reverse of GetWeaterString. It compares the given text with each localized weather label in
	/// turn and returns the first match. Text that matches none of them, including null, falls
	/// through to CardWeather_NONE, so callers cannot tell an unknown label from an actual NONE
	/// selection.
	/// </summary>
	public static int String2Weater(string weather)
	{
		if (weather == StringManager.Instance.Get("CardWeather_NONE"))
		{
			return (int)eCardWeather.CardWeather_NONE;
		}
		else if (weather == StringManager.Instance.Get("CardWeather_SUNNY"))
		{
			return (int)eCardWeather.CardWeather_SUNNY;
		}
		else if (weather == StringManager.Instance.Get("CardWeather_CLOUDY"))
		{
			return (int)eCardWeather.CardWeather_CLOUDY;
		}
		else if (weather == StringManager.Instance.Get("CardWeather_SNOW"))
		{
			return (int)eCardWeather.CardWeather_SNOW;
		}
		else if (weather == StringManager.Instance.Get("CardWeather_RAIN"))
		{
			return (int)eCardWeather.CardWeather_RAIN;
		}
		else if (weather == StringManager.Instance.Get("CardWeather_DONTCARE"))
		{
			return (int)eCardWeather.CardWeather_DONTCARE;
		}

		return (int)eCardWeather.CardWeather_NONE;
	}

	/// <summary>
	/// Looks up a team by its display name. A name not in the table yields 0, which the search code
	/// elsewhere treats as "no team filter".
	/// </summary>
	public static int String2TeamIndex(string teamName)
	{
		TeamInfo info = TableManager.Instance.GetTeamInfo(teamName);
		if (info == null)
		{
			return 0;
		}

		return info.teamIndex;
	}

	/// <summary>
	/// Scans team indices from start up to end, with end excluded. It skips three fixed indices and
	/// 4049, then filters by league. When isLeague2 is false it compares the team's leagueIndex;
	/// otherwise it compares the league2 value for that year, or the value from the player table
	/// when year is 0. Teams whose fromYear is 4444 or higher are dropped. The rest are kept if
	/// their fromYear..toYear span covers year, or unconditionally when year is 0.
	/// </summary>
	public static List<TeamInfo> GetTeamsFromYear(int year, int start, int end, eCardLeague league, int league2, bool isLeague2)
	{
		List<TeamInfo> list = new List<TeamInfo>();
		for (int teamIdx = start; teamIdx < end; ++teamIdx)
		{
			switch (teamIdx)
			{
			case 134:
			case 135:
			case 39:
				continue;
			}

			//초신인 드림올스타 서울팀 테스트용
			if (teamIdx == 4049)
			{
				continue;
			}

			TeamInfo info = TableManager.Instance.GetTeamInfo(teamIdx);
			if (info == null)
			{
				continue;
			}

			// The league and league2 filters are alternatives chosen by isLeague2, so the unused
			// filter argument is ignored.
			if (isLeague2 == false)
			{
				if (info.leagueIndex != (int)league)
				{
					continue;
				}
			}
			else
			{
				if (year != 0)
				{
					if (TableManager.Instance.GetTeamLeague2Index(teamIdx, year) != league2)
					{
						continue;
					}
				}
				else
				{
					if (TableManager.Instance.GetLeague2IndexFromPlayerTable(teamIdx) != league2)
					{
						continue;
					}
				}
			}

			// Because the 4444 test below also catches every value of 5555 or more, the two checks
			// together drop any fromYear of 4444 or above.
			if (info.fromYear >= 5555)
			{
				continue;
			}

			if (info.fromYear >= 4444)
			{
				continue;
			}

			// Example: with year 2010, a team spanning 2005 to 2012 is added and one spanning 2013
			// to 2015 is not. Year 0 adds every team that survived the filters above.
			if (info.fromYear <= year && info.toYear >= year)
			{
				list.Add(info);
			}
			else
			{
				if (year == 0)
				{
					list.Add(info);
				}
			}
		}

		return list;
	}

	/// <summary>
	/// Builds the same list as GetTeamsFromYear, which always skips index 39, and then appends team
	/// 39 on its own year test. That team bypasses the league and league2 filters and always ends
	/// up last in the list.
	/// </summary>
	public static List<TeamInfo> GetTeamsFromYearWithAllStar(int year, int start, int end, eCardLeague league, int league2, bool isLeague2)
	{
		List<TeamInfo> list = GetTeamsFromYear(year, start, end, league, league2, isLeague2);
		TeamInfo info = TableManager.Instance.GetTeamInfo(39);
		if (info != null)
		{
			// Same year rule as in GetTeamsFromYear: include it when the span covers year, or
			// always when year is 0.
			if (info.fromYear <= year && info.toYear >= year)
			{
				list.Add(info);
			}
			else
			{
				if (year == 0)
				{
					list.Add(info);
				}
			}
		}

		return list;
	}

	/// <summary>
	/// Builds a display-only card for a catalog index. Prospect indices are tested first, so a
	/// prospect index never reaches the batter or pitcher builders, and an index of neither kind
	/// gets a bare ProPlayer card.
	/// </summary>
	public static PlayerCard GetFakeCardForTrade(int cardIndex)
	{
		if (TableManager.IsProspectCardIndex(cardIndex) == true)
		{
			return new PlayerCard(CardType.ProPlayer);
		}
		else if (TableManager.IsBatterCard(cardIndex) == true)
		{
			return GetFakeBatterCard(cardIndex);
		}
		else if (TableManager.IsPitcherCard(cardIndex) == true)
		{
			return GetFakePitcherCard(cardIndex);
		}

		return new PlayerCard(CardType.ProPlayer);
	}

	/// <summary>
	/// Returns a BatterCard filled from table data with slot and unique id set to 0 and fixed
	/// training values. When the index is not in the table, the card comes back only constructed,
	/// with its index left unset.
	/// </summary>
	public static BatterCard GetFakeBatterCard(int cardIndex)
	{
		BatterCard batCard = new BatterCard((int)eCardType.CardType_BATTER);

		PlayerCardInfo info = TableManager.Instance.GetCardInfo(cardIndex);
		if (info == null)
		{
			return batCard;
		}

		batCard.index = (uint)cardIndex;
		batCard.slotIdx = 0;
		batCard.uniqueId = 0;
		batCard.UpdateBasicInfo(info.basic);
		batCard.status = info.batter;
		// The current position is taken from the catalog's base position, so the fake card always
		// shows its default position.
		batCard.currentPosition = (eCardPosition)info.basic.position;
		batCard.trainingCount = 3;
		batCard.trainingPercent = 7;
		return batCard;
	}

	/// <summary>
	/// Pitcher counterpart of GetFakeBatterCard. It uses the pitcher status block and starts the
	/// card at its full table stamina instead of setting a position.
	/// </summary>
	public static PitcherCard GetFakePitcherCard(int cardIndex)
	{
		PitcherCard pitCard = new PitcherCard((int)eCardType.CardType_PITCHER);

		PlayerCardInfo info = TableManager.Instance.GetCardInfo(cardIndex);
		if (info == null)
		{
			return pitCard;
		}

		pitCard.index = (uint)cardIndex;
		pitCard.slotIdx = 0;
		pitCard.uniqueId = 0;
		pitCard.UpdateBasicInfo(info.basic);
		pitCard.status = info.pitcher;
		// Stamina is narrowed to ushort, so the table value must fit in 0..65535.
		pitCard.currentStamina = (ushort)info.pitcher.stamina;
		pitCard.trainingCount = 3;
		pitCard.trainingPercent = 7;
		return pitCard;
	}

	/// <summary>
	/// Collects the player's reserve batter or pitcher cards that may be listed for sale. A card
	/// must pass its own IsTradeableCard, pass the table-level check on its basic info, and must
	/// not be a live card. Entries that are not PlayerCard instances are skipped silently.
	/// </summary>
	public static List<PlayerCard> GetSellEnableCardList(bool isBatter)
	{
		List<Card> outList = null;

		if(isBatter == true) outList = CardManager.Instance.GetReserveBatterCardList();
		else outList = CardManager.Instance.GetReservePitcherCardList();

		List<PlayerCard> result = new List<PlayerCard>();

		for(int i=0; i<outList.Count; ++i)
		{
			PlayerCard card = outList[i] as PlayerCard;
			if(card == null) continue;

			if(card.IsTradeableCard() == false) continue;
			if(TableManager.IsTradeableCard(card.basicInfo) == false) continue;
			if(LiveCardUtil.IsLiveCard(card.basicInfo.index) == true) continue;

			result.Add(card);
		}

		return result;
	}

	/// <summary>
	/// Resolves the player, staff and combined set-deck indices for a year, team and league, then
	/// loads all three entries. With viewPlayer, it builds a new SetdeckInfoPlayer from the player
	/// set and, if viewFullSetdeck is set and a combined set exists, adds the combined set's eight
	/// stat bonuses into that new object. Otherwise it builds the result from the combined set
	/// alone. The missing source set for the chosen mode yields null.
	/// </summary>
	public static SetdeckInfoBase GetSetdeckInfo(int pYear, int pTeamIndex, eCardLeague pCardLeague, bool viewPlayer, bool viewFullSetdeck)
	{
		// set 로딩
		int playerSetdeckIdx = SetdeckUtil.GetSetdeckIndex(pYear, pTeamIndex, pCardLeague);
		int staffSetdeckIdx = SetdeckUtil.GetStaffSetdeckIndex(pYear, pTeamIndex);
		int fullSetdeckIdx = SetdeckUtil.GetFullSetdeckIndex((int)eSetdeckType.SetdeckType_TEAM, playerSetdeckIdx, staffSetdeckIdx);

		SetdeckInfoBase setPlayer = TableManager.Instance.setdeckTable.GetSetdeckInfo(playerSetdeckIdx);
		SetdeckInfoBase setStaff = TableManager.Instance.setdeckTable.GetSetdeckInfo(staffSetdeckIdx);
		SetdeckInfoBase setFull = TableManager.Instance.setdeckTable.GetSetdeckInfo(fullSetdeckIdx);

		SetdeckInfoBase setFinal = null;

		if (viewPlayer == true)
		{
			if (setPlayer == null)
			{
				return null;
			}

			setFinal = new SetdeckInfoPlayer(setPlayer as SetdeckInfoPlayer);

			if (viewFullSetdeck == true && setFull != null)
			{
				// The sums go into setFinal, the newly constructed object, not into the setPlayer
				// table entry.
				setFinal.power += setFull.power;
				setFinal.contact += setFull.contact;
				setFinal.speed += setFull.speed;
				setFinal.thro += setFull.thro;
				setFinal.defense += setFull.defense;
				setFinal.control += setFull.control;
				setFinal.fastball += setFull.fastball;
				setFinal.curvball += setFull.curvball;
			}
		}
		else
		{
			if (setFull == null)
			{
				return null;
			}

			setFinal = new SetdeckInfoPlayer(setFull as SetdeckInfoPlayer);
		}

		return setFinal;
	}

	/// <summary>
	/// Combo-box items for a stuff key. Index 0 is always the localized "all" entry and the last
	/// item is always the "special" entry, with one item per non-null stuff in between. So an
	/// n-stuff key produces n + 2 items, and the position of a real stuff is its list position plus
	/// one.
	/// </summary>
	public static List<string> GetSearchComboBoxListStuff(eStuffKey key)
	{
		var itemList = new List<string>();

		itemList.Add(StringManager.Instance.Get("TRADE_PITCHER_STUFF_ALL"));

		List<StuffInfo> infoList = TableManager.Instance.GetStuffInfo(key);
		for (int i = 0; i < infoList.Count; ++i)
		{
			if (infoList[i] == null)
			{
				continue;
			}

			itemList.Add(infoList[i].stuffName);
		}

		itemList.Add(StringManager.Instance.Get("TRADE_PITCHER_STUFF_SPECIAL"));

		return itemList;
	}

	/// <summary>
	/// Walks the eTradeBatterPosition values from 0 up to the MAX member and keeps only those whose
	/// enum name has a localized string. Because missing keys are skipped, a combo-box index can
	/// differ from the enum value once any key before it is absent.
	/// </summary>
	public static List<string> GetSearchComboBoxListBatterPosition()
	{
		List<string> itemList = new List<string>();

		for (int i = 0; i < (int)eTradeBatterPosition.TRADE_BATTER_POSITION_MAX; ++i)
		{
			string key = ((eTradeBatterPosition)i).ToString();
			if (StringManager.Instance.IsExists(key) == false)
			{
				continue;
			}

			string str = StringManager.Instance.Get(key);
			itemList.Add(str);
		}

		return itemList;
	}
	/// <summary>
	/// Same rule as the batter version: enum values without a localized string are left out, so
	/// list positions and enum values can drift apart.
	/// </summary>
	public static List<string> GetSearchComboBoxListPitcherPosition()
	{
		List<string> itemList = new List<string>();

		for (int i = 0; i < (int)eTradePitcherPosition.TRADE_PITCHER_POSITION_MAX; ++i)
		{
			string key = ((eTradePitcherPosition)i).ToString();
			if (StringManager.Instance.IsExists(key) == false)
			{
				continue;
			}

			string str = StringManager.Instance.Get(key);
			itemList.Add(str);
		}

		return itemList;
	}

	/// <summary>
	/// Unlike the position lists, every enum value from 0 up to the MAX member is added even if its
	/// string is missing, so list index i corresponds to eTradeBatterEnchantType value i.
	/// </summary>
	public static List<string> GetSearchComboBoxListBatterEnchantType()
	{
		List<string> itemList = new List<string>();

		for (int i = 0; i < (int)eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_MAX; ++i)
		{
			string str = StringManager.Instance.Get(((eTradeBatterEnchantType)i).ToString());
			itemList.Add(str);
		}

		return itemList;
	}

	/// <summary>
	/// Index 0 is the enchantType_None label. The remaining items are the eEnchantType names for
	/// the integer range bounded by TRADE_PITCHER_ENCHANT_FIRE and TRADE_PITCHER_ENCHANT_JUHACHI,
	/// both ends included. SearchCardByPitcherEnchant accepts exactly that range, so the two stay
	/// aligned only while the two enums share these numbers.
	/// </summary>
	public static List<string> GetSearchComboBoxListPitcherEnchantType()
	{
		List<string> itemList = new List<string>();

		string noneString = StringManager.Instance.Get(MaGuClientEnums.eEnchantType.enchantType_None.ToString());
		itemList.Add(noneString);

		for (int type = (int)eTradePitcherEnchantType.TRADE_PITCHER_ENCHANT_FIRE; type <= (int)eTradePitcherEnchantType.TRADE_PITCHER_ENCHANT_JUHACHI; ++type)
		{
			string str = StringManager.Instance.Get(((MaGuClientEnums.eEnchantType)type).ToString());
			itemList.Add(str);
		}

		return itemList;
	}

	/// <summary>
	/// One localized entry per eTradeBatterForms value below the MAX member, so list index equals
	/// the enum value.
	/// </summary>
	public static List<string> GetSearchComboBoxListBatterForm()
	{
		List<string> itemList = new List<string>();

		for (int i = 0; i < (int)eTradeBatterForms.TRADE_BATTER_FORM_MAX; ++i)
		{
			string str = StringManager.Instance.Get(((eTradeBatterForms)i).ToString());
			itemList.Add(str);
		}

		return itemList;
	}

	/// <summary>
	/// One localized entry per eTradePitcherForms value below the MAX member, so list index equals
	/// the enum value.
	/// </summary>
	public static List<string> GetSearchComboBoxListPitcherForm()
	{
		List<string> itemList = new List<string>();

		for (int i = 0; i < (int)eTradePitcherForms.TRADE_PITCHER_FORM_MAX; ++i)
		{
			string str = StringManager.Instance.Get(((eTradePitcherForms)i).ToString());
			itemList.Add(str);
		}

		return itemList;
	}

	/// <summary>
	/// First item is "ALL"; the years then run from the configured current year down to the
	/// league's earliest year. Example: with current year Y and earliest year Y-2 the list is ALL,
	/// Y, Y-1, Y-2. CardLeague_NONE uses the earliest year across all leagues. If the earliest year
	/// is after the current year, only "ALL" is returned.
	/// </summary>
	public static List<string> GetSearchComboBoxListYear(eCardLeague league)
	{
		List<string> itemList = new List<string>();

		itemList.Add(StringManager.Instance.Get("ALL"));

		int firstYear = TableManager.Instance.GetLeagueMinYear((int)league);
		if (league == eCardLeague.CardLeague_NONE)
		{
			firstYear = TableManager.Instance.GetLeagueAllMinYear();
		}

		int lastYear = Singleton<AppManager>.Instance.Config.currentYear;
		for (int year = lastYear; year >= firstYear; --year)
		{
			itemList.Add(year.ToString());
		}

		return itemList;
	}

	/// <summary>
	/// Reads the pitcher stat for the search entry's stuff key and checks it against the entry's
	/// range band.
	/// </summary>
	public static bool IsInRangeAbil(TradeStuffSearchInfo stuff, PlayerCardInfo pCard)
	{
		int stat = pCard.pitcher.GetStuffStatByKey(stuff.StuffKey);
		return IsInRangeAbil(stuff.range, stat);
	}

	/// <summary>
	/// Bands are half-open: LOW 60 to 69, MIDDLE 70 to 79, HIGH 80 to 89, VERYHIGH 90 to 998.
	/// Example: 75 passes MIDDLE and fails HIGH, and 59 fails every band except STAT_ALL. Any range
	/// value not listed here also returns false.
	/// </summary>
	public static bool IsInRangeAbil(eTradeStatRange statRange, int stat)
	{
		switch(statRange)
		{
		case eTradeStatRange.STAT_ALL:
			return true;
		case eTradeStatRange.STAT_LOW:
			if(stat >= 60 && stat < 70)
			{
				return true;
			}
			break;
		case eTradeStatRange.STAT_MIDDLE:
			if(stat >= 70 && stat < 80)
			{
				return true;
			}
			break;
		case eTradeStatRange.STAT_HIGH:
			if(stat >= 80 && stat < 90)
			{
				return true;
			}
			break;
		case eTradeStatRange.STAT_VERYHIGH:
			if(stat >= 90 && stat < 999)
			{
				return true;
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// Non-pitcher cards always fail. STUFF_ALL passes unless the card has a special stuff for the
	/// key whose stat is outside the range. STUFF_SPECIAL requires a special stuff for the key and
	/// an in-range stat. Any other index requires a nonzero stat at that stuff index and an
	/// in-range stat for the key.
	/// </summary>
	public static bool HasStuff(TradeStuffSearchInfo stuff, PlayerCardInfo pCard)
	{
		if (pCard.IsPitcherCard() == false)
		{
			return false;
		}

		// Under STUFF_ALL a card with no special stuff for the key is accepted without any range
		// test.
		if (stuff.StuffIndex == STUFF_ALL)
		{
			if (pCard.pitcher.HasSpecialStuffByKey(stuff.StuffKey) == true)
			{
				if (IsInRangeAbil(stuff, pCard) == false)
				{
					return false;
				}
			}
		}
		else if (stuff.StuffIndex == STUFF_SPECIAL)
		{
			if (pCard.pitcher.HasSpecialStuffByKey(stuff.StuffKey) == false)
			{
				return false;
			}
			
			if (IsInRangeAbil(stuff, pCard) == false)
			{
				return false;
			}
		}
		else
		{
			// A stat of 0 at the requested index is read as "the card does not have this stuff".
			if (pCard.pitcher.GetStuffStat(stuff.StuffIndex) == 0)
			{
				return false;
			}
			
			if (IsInRangeAbil(stuff, pCard) == false)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Reverse lookup from a localized stuff label to its key. It scans from StuffKey_S up to the
	/// MAX member, skips keys with no string, and returns the first whose label equals value
	/// exactly. No match yields StuffKey_NONE.
	/// </summary>
	public static eStuffKey GetStuffKeyByString(string value)
	{
		for (int i = (int)eStuffKey.StuffKey_S; i < (int)eStuffKey.StuffKey_MAX; ++i)
		{
			if (StringManager.Instance.IsExists(((eStuffKey)i).ToString()) == false)
			{
				continue;
			}

			string str = StringManager.Instance.Get(((eStuffKey)i).ToString());
			if (str == value)
			{
				return (eStuffKey)i;
			}
		}

		return eStuffKey.StuffKey_NONE;
	}

	/// <summary>
	/// The list filters below share one pattern: they append matches to outList without clearing
	/// it, keep sourceList order, and skip cards TableManager.IsTradeableCard rejects. This one
	/// requires an exact name match, not a substring.
	/// </summary>
	public static void SearchCardByName(string name, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (sourceList[i].basic.name != name)
			{
				continue;
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps cards whose grade number equals any entry in conditionList. An empty conditionList
	/// adds nothing.
	/// </summary>
	public static void SearchCardByGrade(List<eCardGrade> conditionList, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			bool matchIncludeFlag = false;
			for (int j = 0; j < conditionList.Count; ++j)
			{
				if (sourceList[i].basic.lv == (int)conditionList[j])
				{
					matchIncludeFlag = true; break;
				}
			}

			if (!matchIncludeFlag)
			{ continue; }

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps cards whose leagueCode2 equals any listed league; an empty list adds nothing.
	/// </summary>
	public static void SearchCardByLeague(List<MaGuClientEnums.eCardLeague2> conditionList, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			bool matchIncludeFlag = false;
			for (int j = 0; j < conditionList.Count; ++j)
			{
				if (sourceList[i].basic.leagueCode2 == (int)conditionList[j])
				{
					matchIncludeFlag = true; break;
				}
			}

			if (!matchIncludeFlag)
			{ continue; }

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps cards whose year equals any listed year. No entry stands for "all years" here, so a 0
	/// in the list only matches cards whose year is 0.
	/// </summary>
	public static void SearchCardByYear(List<int> conditionList, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			bool matchIncludeFlag = false;
			for (int j = 0; j < conditionList.Count; ++j)
			{
				if (sourceList[i].basic.year == conditionList[j])
				{
					matchIncludeFlag = true; break;
				}
			}

			if (!matchIncludeFlag)
			{ continue; }

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Exact team match; a teamIndex of 0 only matches cards whose teamIndex is 0.
	/// </summary>
	public static void SearchCardByTeamIndex(int teamIndex, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (teamIndex != sourceList[i].basic.teamIndex)
			{
				continue;
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps tradeable cards whose index the table classifies as a batter.
	/// </summary>
	public static void SearchCardByBatter(List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (TableManager.IsBatterCard(sourceList[i].basic.index) == false)
			{
				continue;
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps tradeable cards whose index the table classifies as a pitcher.
	/// </summary>
	public static void SearchCardByPitcher(List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (TableManager.IsPitcherCard(sourceList[i].basic.index) == false)
			{
				continue;
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// POSITION_ALL keeps every tradeable card. Otherwise the filter casts the card's position to
	/// the trade enum and compares it, which assumes single-position members share numbers with
	/// eCardPosition. The 2BSS entry accepts either a second-base or shortstop card.
	/// </summary>
	public static void SearchCardByPosition(eTradeBatterPosition position, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (position != eTradeBatterPosition.TRADE_BATTER_POSITION_ALL &&
				position != (eTradeBatterPosition)sourceList[i].basic.position)
			{
				if(position == eTradeBatterPosition.TRADE_BATTER_POSITION_2BSS)
				{
					if(sourceList[i].basic.position != (int)eCardPosition.CardPosition_2B && sourceList[i].basic.position != (int)eCardPosition.CardPosition_SS)
					{
						continue;
					}
				}
				else
				{
					continue;
				}
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Pitcher version of the position filter: ALL keeps everything, RPCP accepts either relief or
	/// closer positions, and any other value must equal the card's position number.
	/// </summary>
	public static void SearchCardByPosition(eTradePitcherPosition position, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (position != eTradePitcherPosition.TRADE_PITCHER_POSITION_ALL &&
				position != (eTradePitcherPosition)sourceList[i].basic.position)
			{
				if (position == eTradePitcherPosition.TRADE_PITCHER_POSITION_RPCP)	// RP,CP
				{
					if (sourceList[i].basic.position != (int)eCardPosition.CardPosition_RP && sourceList[i].basic.position != (int)eCardPosition.CardPosition_CP)
					{
						continue;
					}
				}
				else
				{
					continue;
				}
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Keeps cards whose primary weather equals any listed weather; an empty list adds nothing.
	/// </summary>
	public static void SearchCardByWeather(List<eCardWeather> conditionList, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			bool matchIncludeFlag = false;
			for (int j = 0; j < conditionList.Count; ++j)
			{
				if (sourceList[i].basic.weather == (int)conditionList[j])
				{
					matchIncludeFlag = true; break;
				}
			}

			if (!matchIncludeFlag)
			{ continue; }

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Checks the secondary weather field weather2. A card is accepted when it is tradeable,
	/// veteran-enabled and its weather2 appears in the list.
	/// </summary>
	public static bool SearchCardByVeteranWeather(List<eCardWeather> conditionList, PlayerCardInfo sourceList)
	{
		// 옵션이 전부 선택되어 있으면 애초에 체크할 필요가 없다
		if(conditionList.Count == Trade.Search.SearchUseData.UseCardWeather.Length) return true;

		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		// 베테랑이 아니면 추가 체크할 필요가 없다
		if (VeteranUtil.IsVeteranEnableCard(sourceList) == false)
		{
			return false;
		}

		// 컨디션이 일치하는게 있으면 참
		for (int i = 0; i <conditionList.Count; ++i)
		{
			if (sourceList.basic.weather2 == (int)conditionList[i])
			{
				return true;
			}
		}
		
		// 여기까지 오면 거짓
		return false;
	}

	/// <summary>
	/// Matches the batting form against the card's mainBats code and whether the table has a
	/// special-form entry for its sindex.
	/// </summary>
	public static bool SearchCardByBatterForm(eTradeBatterForms condition, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		bool isSpecial = false;
		if (TableManager.Instance.GetSpecialFormInfoBySindex(sourceList.basic.sindex) != null)
		{
			isSpecial = true;
		}

		switch (condition)
		{
		case eTradeBatterForms.TRADE_BATTER_FORM_ALL:
			return true;
		case eTradeBatterForms.TRADE_BATTER_FORM_RIGHT:
		case eTradeBatterForms.TRADE_BATTER_FORM_LEFT:
		// For the three plain forms the enum's own number is compared to mainBats, so these
		// members must keep the same numbers as the card data.
		case eTradeBatterForms.TRADE_BATTER_FORM_SWITCH:
			{
				if (sourceList.basic.mainBats.Equals((int)condition) == true)
				{
					return true;
				}
			}
			break;
		case eTradeBatterForms.TRADE_BATTER_FORM_RIGHTSPECIAL:
			{
				// The special variants use mainBats 1, 2 and 3 plus the special flag. SPECIAL_ALL
				// ignores mainBats and only needs the flag.
				if (isSpecial.Equals(true) == true && sourceList.basic.mainBats.Equals(1) == true)
				{
					return true;
				}
			}
			break;
		case eTradeBatterForms.TRADE_BATTER_FORM_LEFTSPECIAL:
			{
				if (isSpecial.Equals(true) == true && sourceList.basic.mainBats.Equals(2) == true)
				{
					return true;
				}
			}
			break;
		case eTradeBatterForms.TRADE_BATTER_FORM_SWITCHSPECIAL:
			{
				if (isSpecial.Equals(true) == true && sourceList.basic.mainBats.Equals(3) == true)
				{
					return true;
				}
			}
			break;
		case eTradeBatterForms.TRADE_BATTER_FORM_SPECIAL_ALL:
			{
				if (isSpecial.Equals(true) == true)
				{
					return true;
				}
			}
			break;
		case eTradeBatterForms.TRADE_BATTER_FORM_MAX:
		default:
			return false;
		}

		return false;
	}

	/// <summary>
	/// Multi-select pitcher form filter. The card passes if any condition in the list matches, so
	/// an empty list returns false. Reaching a MAX entry returns false immediately, even if a later
	/// entry would match. FORM_ALL matches every tradeable card.
	/// </summary>
	public static bool SearchCardByPitcherForm(List<eTradePitcherForms> condition, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}


		for (int i = 0; i < condition.Count; ++i)
		{
			if (condition[i] == eTradePitcherForms.TRADE_PITCHER_FORM_MAX)
			{
				return false;
			}

			// The special flag depends only on the card, so it is the same on every pass of the
			// loop.
			bool isSpecial = false;
			if (TableManager.Instance.GetSpecialFormInfoBySindex(sourceList.basic.sindex) != null)
			{
				isSpecial = true;
			}

			bool matchResult = true;

			if (condition[i] != eTradePitcherForms.TRADE_PITCHER_FORM_ALL)
			{
				matchResult = false;

				// [오버-사이드-언더] 2회전 오른손, 2회전 왼손
				switch (condition[i])
				{
				case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTOVER:
					{
						if (sourceList.basic.mainBats == 4)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTSIDE:
					{
						if (sourceList.basic.mainBats == 5)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTUNDER:
					{
						if (sourceList.basic.mainBats == 6)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTOVER:
					{
						if (sourceList.basic.mainBats == 7)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTSIDE:
					{
						if (sourceList.basic.mainBats == 8)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTUNDER:
					{
						if (sourceList.basic.mainBats == 9)
						{
							matchResult = true;
						}
					}
					break;
				// The RIGHTSPECIAL case accepts mainBats 4 to 6 and the LEFTSPECIAL case accepts 7
				// to 9, each only with the special flag, so each covers the three single codes
				// listed above it.
				case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTSPECIAL:
					{
						if (sourceList.basic.mainBats >= 4 && sourceList.basic.mainBats <= 6 && isSpecial == true)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTSPECIAL:
					{
						if (sourceList.basic.mainBats >= 7 && sourceList.basic.mainBats <= 9 && isSpecial == true)
						{
							matchResult = true;
						}
					}
					break;
				case eTradePitcherForms.TRADE_PITCHER_FORM_SPECIAL_ALL:
					{
						if (condition[i] == eTradePitcherForms.TRADE_PITCHER_FORM_SPECIAL_ALL && isSpecial == true)
						{
							matchResult = true;
						}
					}
					break;
				}
			}

			if (matchResult == true)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Single-selection version of the list overload with the same mainBats mapping. Codes 4 to 9
	/// map one to one onto the six forms, the two special forms take ranges 4 to 6 and 7 to 9 with
	/// the special flag, ALL passes and MAX fails.
	/// </summary>
	public static bool SearchCardByPitcherForm(eTradePitcherForms condition, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		bool isSpecial = false;
		if (TableManager.Instance.GetSpecialFormInfoBySindex(sourceList.basic.sindex) != null)
		{
			isSpecial = true;
		}

		// [오버-사이드-언더] 2회전 오른손, 2회전 왼손
		switch (condition)
		{
		case eTradePitcherForms.TRADE_PITCHER_FORM_ALL:
			return true;
		case eTradePitcherForms.TRADE_PITCHER_FORM_MAX:
			return false;
		case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTOVER:
			{
				if (sourceList.basic.mainBats == 4)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTSIDE:
			{
				if (sourceList.basic.mainBats == 5)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTUNDER:
			{
				if (sourceList.basic.mainBats == 6)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTOVER:
			{
				if (sourceList.basic.mainBats == 7)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTSIDE:
			{
				if (sourceList.basic.mainBats == 8)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTUNDER:
			{
				if (sourceList.basic.mainBats == 9)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_RIGHTSPECIAL:
			{
				if (sourceList.basic.mainBats >= 4 && sourceList.basic.mainBats <= 6 && isSpecial == true)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_LEFTSPECIAL:
			{
				if (sourceList.basic.mainBats >= 7 && sourceList.basic.mainBats <= 9 && isSpecial == true)
				{
					return true;
				}
			}
			break;
		case eTradePitcherForms.TRADE_PITCHER_FORM_SPECIAL_ALL:
			{
				if (condition == eTradePitcherForms.TRADE_PITCHER_FORM_SPECIAL_ALL && isSpecial == true)
				{
					return true;
				}
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// The POWER and CONTACT categories each accept three combined enchant types, SPEED, THROW and
	/// DEFENSE each accept two, and ALL accepts any. Example: a card with enchantType_PowSpd
	/// matches both POWER and SPEED. Any other condition value is compared directly with the card's
	/// enchantType number.
	/// </summary>
	public static bool SearchCardByBatterEnchant(eTradeBatterEnchantType condition, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		switch (condition)
		{
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_ALL:
			return true;
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_POWER:
			{
				if (sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowTho ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowSpd ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowDef)
				{
					return true;
				}
			}
			break;
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_CONTACT:
			{
				if (sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConTho ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConSpd ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConDef)
				{
					return true;
				}
			}
			break;	
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_SPEED:
			{
				if (sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowSpd ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConSpd)
				{
					return true;
				}
			}
			break;
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_THROW:
			{
				if (sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowTho ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConTho)
				{
					return true;
				}
			}
			break;
		case eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_DEFENSE:
			{
				if (sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_PowDef ||
					sourceList.basic.enchantType == (int)MaGuClientEnums.eEnchantType.enchantType_ConDef)
				{
					return true;
				}
			}
			break;
		default:
			{
				if ((int)condition == sourceList.basic.enchantType)
				{
					return true;
				}
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// enchantType_None means "no filter" and passes every tradeable card. Conditions outside the
	/// FIRE to JUHACHI range always fail, and the rest need an exact match with the card's
	/// enchantType.
	/// </summary>
	public static bool SearchCardByPitcherEnchant(MaGuClientEnums.eEnchantType condition, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		if (condition == MaGuClientEnums.eEnchantType.enchantType_None)
		{
			return true;
		}
		else if ((int)condition < (int)eTradePitcherEnchantType.TRADE_PITCHER_ENCHANT_FIRE ||
				 (int)condition > (int)eTradePitcherEnchantType.TRADE_PITCHER_ENCHANT_JUHACHI)
		{
			return false;
		}


		if ((int)condition != sourceList.basic.enchantType)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Every stuff entry must pass HasStuff, so the entries are combined with AND. An empty list
	/// accepts any tradeable card.
	/// </summary>
	public static bool SearchCardByPitcherStuff(List<TradeStuffSearchInfo> stuffList, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		for(int i=0; i<stuffList.Count; ++i)
		{
			if(HasStuff(stuffList[i], sourceList) == false)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// An empty or null name accepts the card before the tradeable check. Otherwise the card passes
	/// if any of its potentials, looked up by index, has a name containing potenName. Indices with
	/// no table entry are skipped.
	/// </summary>
	public static bool SearchCardByPotentialName(string potenName, PlayerCardInfo sourceList)
	{
		if (string.IsNullOrEmpty(potenName) == true)
		{
			return true;
		}

		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		for (int i = 0; i < sourceList.basic.potential.Length; ++i)
		{
			PotentialInfo info = TableManager.Instance.GetPotentialInfo(sourceList.basic.potential[i]);
			if (info == null)
			{
				continue;
			}

			if (info.name.Contains(potenName) == true)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Adds each tradeable card whose potential array contains potenIndex at least once. The inner
	/// loop keeps scanning after a hit, but each card is still added only once.
	/// </summary>
	public static void SearchCardByPotentialIndex(int potenIndex, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			bool isHave = false;
			for (int j = 0; j < sourceList[i].basic.potential.Length; ++j)
			{
				if(sourceList[i].basic.potential[j] == potenIndex)
				{
					isHave = true;
				}
			}

			if(isHave == true)
			{
				outList.Add(sourceList[i]);
			}			
		}
	}

	/// <summary>
	/// Veteran counterpart of SearchCardByPotentialName that looks only at the single potential2
	/// field. An empty name accepts first; an unknown potential2 index rejects.
	/// </summary>
	public static bool SearchCardByVeteranPotentialName(string potenName, PlayerCardInfo sourceList)
	{
		if (string.IsNullOrEmpty(potenName) == true)
		{
			return true;
		}

		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		PotentialInfo info = TableManager.Instance.GetPotentialInfo(sourceList.basic.potential2);
		if (info == null)
		{
			return false;
		}

		if (info.name.Contains(potenName) == false)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Keeps tradeable cards whose potential2 equals potenIndex exactly.
	/// </summary>
	public static void SearchCardByVeteranPotentialIndex(int potenIndex, List<PlayerCardInfo> outList, List<PlayerCardInfo> sourceList)
	{
		for (int i = 0; i < sourceList.Count; ++i)
		{
			if (TableManager.IsTradeableCard(sourceList[i]) == false)
			{
				continue;
			}

			if (sourceList[i].basic.potential2 != potenIndex)
			{
				continue;
			}

			outList.Add(sourceList[i]);
		}
	}

	/// <summary>
	/// Tests the secondary position2 field. ALL passes, RPCP accepts a relief or closer position2,
	/// and any other value must equal position2 numerically.
	/// </summary>
	public static bool SearchCardByDualPosition(eTradePitcherPosition position, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

        if (position == eTradePitcherPosition.TRADE_PITCHER_POSITION_ALL)
        {
            return true;
        }
        else if (position == eTradePitcherPosition.TRADE_PITCHER_POSITION_RPCP)
        {
            if(sourceList.basic.position2 == (int)eCardPosition.CardPosition_RP || sourceList.basic.position2 == (int)eCardPosition.CardPosition_CP)
            {
                return true;
            }
        }
        else if((int)position == sourceList.basic.position2)
        {
            return true;
        }

        return false;
	}

	/// <summary>
	/// Batter secondary-position test with the same rules as SearchCardByPosition, applied to
	/// position2: ALL passes, 2BSS accepts second base or shortstop, and any other value must match
	/// exactly.
	/// </summary>
	public static bool SearchCardByDualPosition(eTradeBatterPosition position, PlayerCardInfo sourceList)
	{
		if (TableManager.IsTradeableCard(sourceList) == false)
		{
			return false;
		}

		if (position != eTradeBatterPosition.TRADE_BATTER_POSITION_ALL &&
			position != (eTradeBatterPosition)sourceList.basic.position2)
		{
			if(position == eTradeBatterPosition.TRADE_BATTER_POSITION_2BSS)
			{
				if(sourceList.basic.position2 != (int)eCardPosition.CardPosition_2B && sourceList.basic.position2 != (int)eCardPosition.CardPosition_SS)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}


		return true;
	}
	/// <summary>
	/// Coroutine that runs a trade search without blocking. It first gathers set-deck info for each
	/// selected year and the selected team, dropping years with none. It then consumes the batter
	/// or pitcher generator: a 0 from the generator is a pause marker that makes this coroutine
	/// yield, -1 marks the end, and any other value is a matching card index. Collection stops
	/// early at CARD_SEARCH_MAX_COUNT results, and the delegate, if given, receives the list.
	/// </summary>
	public static System.Collections.IEnumerator SearchCard(Trade.Search.TradeSearchData searchData, OnTradeSearchList del)
	{
        List<SetdeckInfoBase> setdeckList = new List<SetdeckInfoBase>();

        for (int i=0; i < searchData.SearchSimple.Year.Count; ++i)
        {
            SetdeckInfoBase setdeckInfo = SetdeckUtil.GetSetdeckInfo(searchData.SearchSimple.Year[i], searchData.SearchSimple.Team);

            if ( setdeckInfo == null )
                continue;

            setdeckList.Add(setdeckInfo);
        }

        // Yields once so that loading the set-decks and scanning the catalog happen on separate
        // resumptions.
        yield return null;

        List<uint> outList = new List<uint>();

        if ( searchData.IsBatter == true )
        {
            foreach (int cardIndex in SearchCardBatter(searchData, setdeckList))
            {
                // Because 0 and -1 are reserved as markers, a real card index of 0 or -1 could
                // never be reported as a result.
                if (cardIndex.Equals(0) )
                {
                    yield return null;
                    continue;
                }

                if (cardIndex.Equals(-1))
                    break;

                outList.Add((uint)cardIndex);

                if (outList.Count >= CARD_SEARCH_MAX_COUNT)
                {
                    break;
                }
            }
        }
        else if (searchData.IsBatter == false)
        {
            foreach (int cardIndex in SearchCardPitcher(searchData, setdeckList))
            {
                if (cardIndex.Equals(0))
                {
                    yield return null;
                    continue;
                }

                if (cardIndex.Equals(-1))
                    break;

                outList.Add((uint)cardIndex);

                if (outList.Count >= CARD_SEARCH_MAX_COUNT)
                {
                    break;
                }
            }
        }

        // With a null delegate the results are computed and then discarded.
        if ( del != null)
        {
            del(outList);
            yield break;
        }
    }

    /// <summary>
    /// Lazily walks the batter catalog and yields matching card indices. On every 500th entry it
    /// yields 0 before examining that entry; the entry is still processed when enumeration resumes,
    /// so a pause never skips a card. Cards are dropped when null, when their dontShow value is
    /// positive, when they are not batters, or when they fail the simple criteria. In a detailed
    /// search they must also pass the batter criteria. A final -1 signals completion.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<int> SearchCardBatter(Trade.Search.TradeSearchData searchData, System.Collections.Generic.List<SetdeckInfoBase> setdeckList)
    {
        int loopCount = 0;

        foreach (PlayerCardInfo card in TableManager.Instance.BatterCardList)
        {
            ++loopCount;
            if ( loopCount % CARD_SEARCH_MAX_COUNT == 0 )
            {
                yield return 0;
            }

            if (card == null)
            {
                continue;
            }

            if (card.basic.dontShow > 0)
            {
                continue;
            }

            if (TableManager.IsBatterCard(card.basic.index) == false)
            {
                continue;
            }

            // 간단 한 검색
            if (SearchCard(searchData.SearchSimple, setdeckList, card, searchData.IsBatter) == false)
            {
                continue;
            }

            if (!searchData.IsSimple)
            {
                // 타자선택
                if (SearchCard(searchData.SearchBatter, card) == false)
                {
                    continue;
                }
            }

            yield return card.basic.index;
        }

        yield return -1;
    }

    /// <summary>
    /// Pitcher twin of SearchCardBatter with the same 0 pause marker every 500 entries and trailing
    /// -1; detailed searches apply the pitcher criteria instead of the batter ones.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<int> SearchCardPitcher(Trade.Search.TradeSearchData searchData, System.Collections.Generic.List<SetdeckInfoBase> setdeckList)
    {
        int loopCount = 0;
        foreach (PlayerCardInfo card in TableManager.Instance.PitcherCardList)
        {
            ++loopCount;
            if (loopCount % CARD_SEARCH_MAX_COUNT == 0)
            {
                yield return 0;
            }

            if (card == null)
            {
                continue;
            }

            if (card.basic.dontShow > 0)
            {
                continue;
            }

            if (TableManager.IsPitcherCard(card.basic.index) == false)
            {
                continue;
            }

            // 간단 한 검색
            if (SearchCard(searchData.SearchSimple, setdeckList, card, searchData.IsBatter) == false)
            {
                continue;
            }

            if (!searchData.IsSimple)
            {
                // 투수선택
                if (SearchCard(searchData.SearchPitcher, card) == false)
                {
                    continue;
                }
            }

            yield return card.basic.index;
        }

        yield return -1;
    }

    /// <summary>
    /// Applies the criteria shared by batters and pitchers in order: a name substring against
    /// either the name or eName, league and tradeability through ShouldTrade, then team and year,
    /// grade exclusions, weather exclusions and position. The first failing check returns false.
    /// </summary>
    private static bool SearchCard(Trade.Search.STradeSearchSimple simpleData, System.Collections.Generic.List<SetdeckInfoBase> setdeckList, PlayerCardInfo card, bool isBatter)
    {
        if (simpleData.Name.Length != 0)
        {
            if (card.basic.name.Contains(simpleData.Name) == false && card.basic.eName.Contains(simpleData.Name) == false)
            {
                return false;
            }
        }

        if (TradeUtil.ShouldTrade(card.basic.index, (int)simpleData.League) == false)
        {
            return false;
        }

        // 전설카드, 엘리트, 암흑, 카드는 특수 체크
        if (TableManager.IsLegendCard(card.basic.lv) || TableManager.IsEliteCard(card.basic.lv) || TableManager.IsBlackCard(card.basic.lv))
        {
            bool success = false;

            for (int i = 0; i < setdeckList.Count; ++i)
            {
                var setdeck = setdeckList[i];

                // 라인업이 있다면 라인업 uid 가 일치하는지 검사한다.
                if (setdeck != null && card.basic.teamLine != 0)
                {
                    if (card.basic.teamLine != setdeck.teamLine)
                    {
                        continue;
                    }
                }
                // 라인업이 없는 카드라면 일반 팀 검사
                else
                {
                    if (simpleData.Team != 0 && simpleData.Team != card.basic.teamIndex)
                    {
                        continue;
                    }
                }

                success = true;
                break;
            }

            if (setdeckList.Count == 0)
            {
                success = true;
            }

            if (success == false)
            {
                return false;
            }
        }
        else
        {
            // Other grades need at least one year entry where both year and team agree, with 0
            // meaning "any" for each. An empty Year list therefore rejects every card of these
            // grades.
            bool success = false;

            for (int i = 0; i < simpleData.Year.Count; ++i)
            {
                if (simpleData.Year[i] != 0 && simpleData.Year[i] != card.basic.year)
                {
                    continue;
                }

                if (simpleData.Team != 0 && simpleData.Team != card.basic.teamIndex)
                {
                    continue;
                }

                success = true;
                break;
            }

            if (success == false)
            {
                return false;
            }
        }

        // 해당 등급 카테고리가 체크되어 있지 않다면
        if (simpleData.IsOnGrade(eCardGrade.CardGrade_BLACK) == false)
        {
            if (TableManager.IsBlackCard(card.basic.lv) == true)
            {
                return false;
            }
        }

        if (simpleData.IsOnGrade(eCardGrade.CardGrade_ELITE) == false)
        {
            if (TableManager.IsEliteCard(card.basic.lv) == true)
            {
                return false;
            }
        }

        if (simpleData.IsOnGrade(eCardGrade.CardGrade_LEGEND) == false)
        {
            if (TableManager.IsLegendCard(card.basic.lv) == true)
            {
                return false;
            }
        }

        if (simpleData.IsOnGrade(eCardGrade.CardGrade_RARE) == false)
        {
            if (TableManager.IsRareCard(card.basic.lv) == true)
            {
                return false;
            }
        }

        if (simpleData.IsOnGrade(eCardGrade.CardGrade_SPECIAL) == false)
        {
            if (TableManager.IsSpecialCard(card.basic.lv) == true)
            {
                return false;
            }
        }

        if (simpleData.IsOnGrade(eCardGrade.CardGrade_NORMAL) == false)
        {
            if (card.basic.lv == 1)
            {
                return false;
            }
        }

        // 해당 날씨가 체크되어 있지 않다면
        if (simpleData.IsOnWeather(eCardWeather.CardWeather_SUNNY) == false)
        {
            if (card.basic.weather == 1)
            {
                return false;
            }
        }
        if (simpleData.IsOnWeather(eCardWeather.CardWeather_CLOUDY) == false)
        {
            if (card.basic.weather == 2)
            {
                return false;
            }
        }
        if (simpleData.IsOnWeather(eCardWeather.CardWeather_SNOW) == false)
        {
            if (card.basic.weather == 3)
            {
                return false;
            }
        }
        if (simpleData.IsOnWeather(eCardWeather.CardWeather_RAIN) == false)
        {
            if (card.basic.weather == 4)
            {
                return false;
            }
        }
        if (simpleData.IsOnWeather(eCardWeather.CardWeather_DONTCARE) == false)
        {
            if (card.basic.weather == 5)
            {
                return false;
            }
        }

        int position = card.basic.position;

        // A position filter of 0 means no filter. Otherwise the card's position must equal it,
        // except that the RPCP and 2BSS entries each accept either of their two positions.
        if (TableManager.IsPitcherCard(card.basic.index) == true)
        {
            if ((int)simpleData.PositionPitcher != 0 &&
                    (int)simpleData.PositionPitcher != position)
            {
                if (simpleData.PositionPitcher == eTradePitcherPosition.TRADE_PITCHER_POSITION_RPCP)
                {
                    if (position != (int)eCardPosition.CardPosition_RP && position != (int)eCardPosition.CardPosition_CP)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            if ((int)simpleData.PositionBatter != 0 &&
                                (int)simpleData.PositionBatter != position)
            {
                if (simpleData.PositionBatter == eTradeBatterPosition.TRADE_BATTER_POSITION_2BSS)
                {
                    if (position != (int)eCardPosition.CardPosition_2B && position != (int)eCardPosition.CardPosition_SS)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Detailed batter criteria: form, enchant type, the five stat bands, secondary position,
    /// veteran weather, and the two potential-name filters. All of them must pass.
    /// </summary>
    private static bool SearchCard(Trade.Search.STradeSearchBatter batterData, PlayerCardInfo card)
    {
        if (TableManager.IsTradeableCard(card) == false)
        {
            return false;
        }

        if (SearchCardByBatterForm(batterData.Form, card) == false)
        {
            return false;
        }

        if (SearchCardByBatterEnchant(batterData.EnchantType, card) == false)
        {
            return false;
        }

        if (IsInRangeAbil(batterData.Power, card.batter.power) == false)
        {
            return false;
        }

        if (IsInRangeAbil(batterData.Contact, card.batter.contact) == false)
        {
            return false;
        }

        if (IsInRangeAbil(batterData.Speed, card.batter.speed) == false)
        {
            return false;
        }

        if (IsInRangeAbil(batterData.Throwing, card.batter.thro) == false)
        {
            return false;
        }

        if (IsInRangeAbil(batterData.Defence, card.batter.defense) == false)
        {
            return false;
        }

        if (SearchCardByDualPosition(batterData.DualPosition, card) == false)
        {
            return false;
        }

        if (SearchCardByVeteranWeather(batterData.VeteranWeather, card) == false)
        {
            return false;
        }

        if (SearchCardByPotentialName(batterData.Potential, card) == false)
        {
            return false;
        }

        if (SearchCardByVeteranPotentialName(batterData.VeteranPotential, card) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Detailed pitcher criteria: every selected form option (any one may match), enchant type, all
    /// stuff entries, secondary position, veteran weather, and the two potential-name filters. All
    /// of them must pass.
    /// </summary>
    private static bool SearchCard(Trade.Search.STradeSearchPitcher pitcherData, PlayerCardInfo card)
    {
        if (TableManager.IsTradeableCard(card) == false)
        {
            return false;
        }

        if (SearchCardByPitcherForm(pitcherData.Form, card) == false)
        {
            return false;
        }

        if (SearchCardByPitcherEnchant(pitcherData.EnchantType, card) == false)
        {
            return false;
        }

        if (SearchCardByPitcherStuff(pitcherData.StuffList, card) == false)
        {
            return false;
        }

        if (SearchCardByDualPosition(pitcherData.DualPosition, card) == false)
        {
            return false;
        }

        if (SearchCardByVeteranWeather(pitcherData.VeteranWeather, card) == false)
        {
            return false;
        }

        if (SearchCardByPotentialName(pitcherData.Potential, card) == false)
        {
            return false;
        }

        if (SearchCardByVeteranPotentialName(pitcherData.VeteranPotential, card) == false)
        {
            return false;
        }

        return true;
    }

    #region 거래소 가격계산 공식
    /// <summary>
    /// Reads the grade's content option, where options[0] is the minimum price and options[1] the
    /// maximum. Bronze shares the special row, silver the rare row, and gold the elite row. An
    /// unlisted grade or a missing option row yields 0, and uint.Parse throws if the stored text is
    /// not a non-negative integer that fits in a uint.
    /// </summary>
    public static uint GetTradeSellCardPrice(eCardGrade lv, bool isMax)
    {
        ContentsOptionInfo info = null;

        switch (lv)
        {
        case eCardGrade.CardGrade_NORMAL:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE__NORMAL");
            break;
        case eCardGrade.CardGrade_SPECIAL:
        case eCardGrade.CardGrade_BRONZE:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE_SPECIAL");
            break;
        case eCardGrade.CardGrade_RARE:
        case eCardGrade.CardGrade_SILVER:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE_RARE");
            break;
        case eCardGrade.CardGrade_ELITE:
        case eCardGrade.CardGrade_GOLD:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE_ELITE");
            break;
        case eCardGrade.CardGrade_LEGEND:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE_LEGEND");
            break;
        case eCardGrade.CardGrade_BLACK:
            info = TableManager.Instance.GetContentsOption("SELLCARDPRICE_BLACK");
            break;
        default:
            {
                return 0;
            }
        }

        if (info == null)
        {
            return 0;
        }

        return uint.Parse(info.options[isMax ? 1 : 0]);
    }

    /// <summary>
    /// Looks up the card's grade and delegates to the grade overload; an unknown card index returns
    /// 0.
    /// </summary>
    public static uint GetTradeSellCardPrice(int cardIndex, bool isMax)
    {
        PlayerCardInfo card = TableManager.Instance.GetCardInfo(cardIndex);
        if (card == null)
        {
            return 0;
        }

        return GetTradeSellCardPrice((eCardGrade)card.basic.lv, isMax);
    }

    /// <summary>
    /// Upper listing price. The MSRP is first rounded down by grade. Normal cards may go up to
    /// twice that, while special, rare and legend cards may go up to one and a half times it, each
    /// capped at the grade's configured maximum. Elite, gold and black cards always use the
    /// configured maximum. Example: a rare card with MSRP 123456 rounds to 120000, giving 180000
    /// unless the configured maximum is lower. An unknown card or unlisted grade returns
    /// uint.MaxValue.
    /// </summary>
    public static uint GetCardMaxPrice(int cardIndex, uint msrp)
    {
        uint cutPrice = GetMSRPCutPrice(cardIndex, msrp);

        uint max = uint.MaxValue;

        PlayerCardInfo card = TableManager.Instance.GetCardInfo(cardIndex);
        if (card == null)
        {
            return max;
        }

        switch ((eCardGrade)card.basic.lv)
        {
        // 일반카드 
        case eCardGrade.CardGrade_NORMAL:
            {
                // 가격 계산
                max = cutPrice * 2;

                if (max > GetTradeSellCardPrice(eCardGrade.CardGrade_NORMAL, true))
                {
                    max = GetTradeSellCardPrice(eCardGrade.CardGrade_NORMAL, true);
                }
            }
            break;

        // 스페셜카드 
        case eCardGrade.CardGrade_SPECIAL:
        case eCardGrade.CardGrade_BRONZE:
            {
                // 가격 계산
                max = (cutPrice * 3) / 2;

                if (max > GetTradeSellCardPrice(eCardGrade.CardGrade_SPECIAL, true))
                {
                    max = GetTradeSellCardPrice(eCardGrade.CardGrade_SPECIAL, true);
                }
            }
            break;

        // 레어카드 
        case eCardGrade.CardGrade_RARE:
        case eCardGrade.CardGrade_SILVER:
            {
                // 가격 계산
                max = (cutPrice * 3) / 2;

                if (max > GetTradeSellCardPrice(eCardGrade.CardGrade_RARE, true))
                {
                    max = GetTradeSellCardPrice(eCardGrade.CardGrade_RARE, true);
                }
            }
            break;

        // 엘리트 
        case eCardGrade.CardGrade_ELITE:
        case eCardGrade.CardGrade_GOLD:
            {
                max = GetTradeSellCardPrice(eCardGrade.CardGrade_ELITE, true);
            }
            break;

        // 전설카드 
        case eCardGrade.CardGrade_LEGEND:
            {
                // 가격 계산
                max = (cutPrice * 3) / 2;

                if (max > GetTradeSellCardPrice(eCardGrade.CardGrade_LEGEND, true))
                {
                    max = GetTradeSellCardPrice(eCardGrade.CardGrade_LEGEND, true);
                }
            }
            break;

        // 크라운-암흑카드 
        case eCardGrade.CardGrade_BLACK:
            {
                max = GetTradeSellCardPrice(eCardGrade.CardGrade_BLACK, true);
            }
            break;
        }

        return max;
    }

    /// <summary>
    /// Lower listing price, taken directly from the grade's configured minimum, options[0]. It does
    /// not depend on the MSRP. An unknown card or a grade not listed returns 0.
    /// </summary>
    public static uint GetCardMinPrice(int cardIndex)
    {
        uint min = 0;

        PlayerCardInfo card = TableManager.Instance.GetCardInfo(cardIndex);

        if (card == null)
        {
            return min;
        }

        switch ((eCardGrade)card.basic.lv)
        {
        // 일반카드 
        case eCardGrade.CardGrade_NORMAL:
            min = GetTradeSellCardPrice(eCardGrade.CardGrade_NORMAL, false);
            break;

        // 스페셜카드 
        case eCardGrade.CardGrade_SPECIAL:
        case eCardGrade.CardGrade_BRONZE:
            min = GetTradeSellCardPrice(eCardGrade.CardGrade_SPECIAL, false);
            break;

        // 레어카드 
        case eCardGrade.CardGrade_RARE:
        case eCardGrade.CardGrade_SILVER:
            min = GetTradeSellCardPrice(eCardGrade.CardGrade_RARE, false);
            break;

        // 엘리트 
        case eCardGrade.CardGrade_ELITE:
        case eCardGrade.CardGrade_GOLD:
            min = GetTradeSellCardPrice(eCardGrade.CardGrade_ELITE, false);
            break;

        // 전설카드 
        case eCardGrade.CardGrade_LEGEND:
            min = GetTradeSellCardPrice(eCardGrade.CardGrade_LEGEND, false);
            break;

        // 크라운-암흑카드 
        case eCardGrade.CardGrade_BLACK:
            {
                min = GetTradeSellCardPrice(eCardGrade.CardGrade_BLACK, false);
            }
            break;
        }

        return min;
    }

    /// <summary>
    /// Example: a price of 300000 gives 6000, while 1000000 gives 20000, which is capped to 10000.
    /// The cap takes effect from a price of 500050 upward, where price / 50 first exceeds 10000.
    /// </summary>
    public static uint GetRegisterCommission(uint price)
    {
        // 뱅커수수료는 거래 등록에서 2% 
        uint commission = price / 50;

        // 일정 수수료를 넘으면 최고수수료
        if ( commission > 10000)
        {
            commission = 10000;
        }

        return commission;
    }

    /// <summary>
    /// Same 2% integer rate as the register fee but with no cap, and any price below 50 gives 0.
    /// </summary>
    public static uint GetSellCommission(uint price)
    {
        // 판매 수수료는 2%
        return price / 50;
    }

    /// <summary>
    /// Rounds the MSRP down to a grade-dependent step: 100 for normal, 1000 for special and bronze,
    /// 10000 for rare and silver, and 100000 for elite, legend, gold and black. Example: a special
    /// card at 45678 becomes 45000. An unknown card or unlisted grade returns the MSRP unchanged.
    /// </summary>
    public static uint GetMSRPCutPrice(int cardIndex, uint msrp)
    {
        uint cutPrice = msrp;

        var card = TableManager.Instance.GetCardInfo(cardIndex);
        if (card == null)
        {
            return msrp;
        }

        switch (card.basic.lv)
        {
        case (int)eCardGrade.CardGrade_NORMAL:
            {
                cutPrice = (msrp / 100) * 100;
                break;
            }
        case (int)eCardGrade.CardGrade_SPECIAL:
        case (int)eCardGrade.CardGrade_BRONZE:
            {
                cutPrice = (msrp / 1000) * 1000;
                break;
            }
        case (int)eCardGrade.CardGrade_RARE:
        case (int)eCardGrade.CardGrade_SILVER:
            {
                cutPrice = (msrp / 10000) * 10000;
                break;
            }
        case (int)eCardGrade.CardGrade_ELITE:
        case (int)eCardGrade.CardGrade_LEGEND:
        case (int)eCardGrade.CardGrade_GOLD:
            {
                cutPrice = (msrp / 100000) * 100000;
                break;
            }
        case (int)eCardGrade.CardGrade_BLACK:
            {
                cutPrice = (msrp / 100000) * 100000;
                break;
            }
        }

        return cutPrice;
    }
    #endregion

    // 고정가격카드
    public static bool IsFixedPriceCard(int cardIndex)
    {
        PlayerCardInfo cardInfo = TableManager.Instance.GetCardInfo(cardIndex);
        if (cardInfo == null)
        {
            return false;
        }

        switch ( cardInfo.basic.lv )
        {
        case 1:
            return true;

        default:
            return false;
        }
    }

    /// <summary>
    /// True only for elite and legend grades; other grades, including black, and unknown indices
    /// return false.
    /// </summary>
    public static bool IsNeedCaptchaGrade(int cardIndex)
    {
        PlayerCardInfo cardInfo = TableManager.Instance.GetCardInfo(cardIndex);
        if (cardInfo == null)
        {
            return false;
        }

        switch ( cardInfo.basic.lv )
        {
        case (int)eCardGrade.CardGrade_ELITE:
        case (int)eCardGrade.CardGrade_LEGEND:
            return true;

        default:
            return false;
        }
    }
}
