/*
 * Computes the ability numbers of baseball player cards and decides which upgrade items a card may
 * use. Enchant data comes from a card's table entry plus its common-info packet. GetEnchantInfo
 * checks whether the card can be enchanted, GetEnchantAbility picks two abilities from the enchant
 * type, and GetEnchantAbilityPlusPoint turns the level into bonus points. The status builders
 * start from the table's base stats and then add enchant, veteran, dual-position, coach-training,
 * live, potential, black-veteran, set-deck and cheer bonuses, reading cards by CardManager slot
 * index, so results depend on the current deck layout. The remaining predicates and Set helpers
 * gate upgrade buttons on grade, ownership, item stock and game money, and write results onto
 * cached cards found by slot.
 */
using System;
using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuClientEnums;
using MaGuPacketLib.PktStruct;

/// <summary>
/// Static helpers with no fields of their own; most members read the TableManager, CardManager or
/// Session singletons, so the same call can give different answers after those caches change.
/// </summary>
public class AbilityUtil
{
	/// <summary>
	/// Any growth level at or above ePotenEnableLv.LV5 passes, including values beyond the enum's
	/// highest member.
	/// </summary>
	public static bool IsProspectPotenEnableLV(int growLV)
	{
		if (growLV >= (int)ePotenEnableLv.LV5) {
			return (true);
		}

		return (false);
	}

	/// <summary>
	/// Batter overload. A null card returns a default EnchantInfo. Otherwise type, level and count
	/// are always filled in. Abilities and points are filled only when the card is enchantable: a
	/// non-tradeable card of a listed grade, or any live card.
	/// </summary>
	public static EnchantInfo GetEnchantInfo(PlayerCardInfo pCard, BATTER_COMMON_INFO commonInfo)
	{
		EnchantInfo enchantInfo = new EnchantInfo();

		if (pCard == null) {
			return (enchantInfo);
		}

		// The type is copied before the eligibility test, so even a non-enchantable result reports
		// the card's enchant type.
		enchantInfo.enchantType = (eEnchantType)pCard.basic.enchantType;

		enchantInfo.level = commonInfo.m_enchantLv;
		enchantInfo.count = commonInfo.m_enchantCount;

		// 인챈트 가능 체크
		enchantInfo.isEnchantable = false;

		// 다른사람에게 타가능한 카드는 무조건 불가능
		if (Card.IsTradeableCard(commonInfo.m_isOwned, commonInfo.m_isDefault, commonInfo.m_isByCash) == false) {
			// The grade is the card's basic.lv cast to eCardGrade. Any grade missing from this
			// list, including values with no enum name, stays not enchantable. Tradeable cards
			// never reach this switch.
			switch ((eCardGrade)pCard.basic.lv)
			{
			case eCardGrade.CardGrade_SPECIAL:
			case eCardGrade.CardGrade_RARE:
			case eCardGrade.CardGrade_ELITE:
			case eCardGrade.CardGrade_CHANGEABLE:
			case eCardGrade.CardGrade_PROMOTION:
			case eCardGrade.CardGrade_BRONZE:
			case eCardGrade.CardGrade_SILVER:
			case eCardGrade.CardGrade_GOLD:
			case eCardGrade.CardGrade_LEGEND:
			case eCardGrade.CardGrade_LEGENDPROMOTION:
			case eCardGrade.CardGrade_LEGENDPROMOTION2:
			case eCardGrade.CardGrade_LEGEND_7DAYS:
			case eCardGrade.CardGrade_ELITE_7DAYS:
			case eCardGrade.CardGrade_SPECIAL_7DAYS:
			case eCardGrade.CardGrade_SPECIAL_LIVE:
			case eCardGrade.CardGrade_RARE_LIVE:
			case eCardGrade.CardGrade_ELITE_LIVE:
			case eCardGrade.CardGrade_FREE_ELITE:
			case eCardGrade.CardGrade_BLACK:
			case eCardGrade.CardGrade_BLACK_7DAYS:
				enchantInfo.isEnchantable = true;
				break;
			default:
				enchantInfo.isEnchantable = false;
				break;
			}
		}

		// This runs after the tradeability gate and can only set true. A live card is therefore
		// enchantable even when it is tradeable or its grade is not listed.
		if (LiveCardUtil.IsLiveCard(pCard)) {
			enchantInfo.isEnchantable = true;
		}

		// 결과값 적용
		if (enchantInfo.isEnchantable == false) {
			return (enchantInfo);
		}

		// Results are written by ref straight into the EnchantInfo arrays, so ability,
		// abilityPlusPoint and abilityNextPoint need at least two elements each.
		GetEnchantAbility(pCard, ref enchantInfo.ability[0], ref enchantInfo.ability[1]);

		// 플러스 포인트
		GetEnchantAbilityPlusPoint(enchantInfo.level, ref enchantInfo.abilityPlusPoint[0], ref enchantInfo.abilityPlusPoint[1]);

		// 다음 포인트
		GetEnchantAbilityNextPoint(enchantInfo.count, enchantInfo.level + 1, enchantInfo.abilityPlusPoint[0], enchantInfo.abilityPlusPoint[1],
			ref enchantInfo.abilityNextPoint[0], ref enchantInfo.abilityNextPoint[1]);

		// At this point abilityPlusPoint holds the running total for the current level, and
		// abilityNextPoint holds what one more level would add. Example: level 3 gives 2/1 and
		// level 4 gives 2/2, so the next points are 0/1.
		return (enchantInfo);
	}

	/// <summary>
	/// Pitcher overload with the same eligibility and point steps as the batter overload. When the
	/// pitcher is under a stuff-type coach training, any enchant ability that shares a stuff key
	/// with the trained stuff is then replaced by the trained stuff's index.
	/// </summary>
	public static EnchantInfo GetEnchantInfo(PlayerCardInfo pCard, PITCHER_COMMON_INFO commonInfo, PITCHER_EXTRA_INFO extraInfo)
	{
		EnchantInfo enchantInfo = new EnchantInfo();

		if (pCard == null) {
			return (enchantInfo);
		}

		enchantInfo.enchantType = (eEnchantType)pCard.basic.enchantType;

		enchantInfo.level = commonInfo.m_enchantLv;
		enchantInfo.count = commonInfo.m_enchantCount;

		// 인챈트 가능 체크
		enchantInfo.isEnchantable = false;

		// 다른사람에게 타가능한 카드는 무조건 불가능
		if (Card.IsTradeableCard(commonInfo.m_isOwned, commonInfo.m_isDefault, commonInfo.m_isByCash) == false) {
			switch ((eCardGrade)pCard.basic.lv)
			{
			case eCardGrade.CardGrade_SPECIAL:
			case eCardGrade.CardGrade_RARE:
			case eCardGrade.CardGrade_ELITE:
			case eCardGrade.CardGrade_CHANGEABLE:
			case eCardGrade.CardGrade_PROMOTION:
			case eCardGrade.CardGrade_BRONZE:
			case eCardGrade.CardGrade_SILVER:
			case eCardGrade.CardGrade_GOLD:
			case eCardGrade.CardGrade_LEGEND:
			case eCardGrade.CardGrade_LEGENDPROMOTION:
			case eCardGrade.CardGrade_LEGENDPROMOTION2:
			case eCardGrade.CardGrade_LEGEND_7DAYS:
			case eCardGrade.CardGrade_ELITE_7DAYS:
			case eCardGrade.CardGrade_SPECIAL_7DAYS:
			case eCardGrade.CardGrade_SPECIAL_LIVE:
			case eCardGrade.CardGrade_RARE_LIVE:
			case eCardGrade.CardGrade_ELITE_LIVE:
			case eCardGrade.CardGrade_FREE_ELITE:
			case eCardGrade.CardGrade_BLACK:
			case eCardGrade.CardGrade_BLACK_7DAYS:
				enchantInfo.isEnchantable = true;
				break;
			default:
				enchantInfo.isEnchantable = false;
				break;
			}
		}

		if (LiveCardUtil.IsLiveCard(pCard)) {
			enchantInfo.isEnchantable = true;
		}

		// 결과값 적용
		if (enchantInfo.isEnchantable == false) {
			return (enchantInfo);
		}

		GetEnchantAbility(pCard, ref enchantInfo.ability[0], ref enchantInfo.ability[1]);

		// 플러스 포인트
		GetEnchantAbilityPlusPoint(enchantInfo.level, ref enchantInfo.abilityPlusPoint[0], ref enchantInfo.abilityPlusPoint[1]);

		// 다음 포인트
		GetEnchantAbilityNextPoint(enchantInfo.count, enchantInfo.level + 1, enchantInfo.abilityPlusPoint[0], enchantInfo.abilityPlusPoint[1],
			ref enchantInfo.abilityNextPoint[0], ref enchantInfo.abilityNextPoint[1]);

		// Each early return keeps the abilities already computed. A missing row for the trained
		// stuff, or for either ability, stops the swap instead of failing. Slot 0 is checked
		// before slot 1, so a missing row for slot 0 also skips slot 1.
		if (CoachTrainingUtil.IsStuffTraining((int)extraInfo.m_training_index)) {
			StuffInfo trainingStuff = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)extraInfo.m_training_stuff);
			if (trainingStuff == null) {
				return (enchantInfo);
			}
			for (int i = 0; i < 2; ++i) {
				// The ability value is used directly as a stuff index. This relies on pitch
				// abilities and stuff indices sharing one number space, as GetEnchantAbility sets
				// them up.
				StuffInfo info = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)enchantInfo.ability[i]);
				if (info == null) {
					return (enchantInfo);
				}
				// The match is on StuffInfo.key, not on index. An ability whose row has the
				// trained stuff's key is therefore overwritten with the trained index even when
				// the two indices differ.
				if (info.key == trainingStuff.key) {
					enchantInfo.ability[i] = (ePlayerAbility)extraInfo.m_training_stuff;
				}
			}
		}

		return (enchantInfo);
	}

	/// <summary>
	/// The outputs are the difference between the running totals at nextlevel and the totals passed
	/// in. When nextlevel is at or above ePotenEnchantMaxLv.LV7, nothing is written and the ref
	/// outputs keep whatever the caller held.
	/// </summary>
	public static void GetEnchantAbilityNextPoint(int count, int nextlevel, int prePlusPoint1, int prePlusPoint2, ref int nextPlusPoint1, ref int nextPlusPoint2)
	{
		if (nextlevel >= (int)ePotenEnchantMaxLv.LV7) {
			return;
		}

		int plusPoint1 = 0, plusPoint2 = 0;
		// Example: for a nextlevel of 6 that is below LV7, with previous points 3/3, the table
		// gives 5/5, so both outputs become 2.
		GetEnchantAbilityPlusPoint(nextlevel, ref plusPoint1, ref plusPoint2);

		nextPlusPoint1 = plusPoint1 - prePlusPoint1;
		nextPlusPoint2 = plusPoint2 - prePlusPoint2;
	}

	/// <summary>
	/// Batter enchant types map to fixed pairs from POW or CON combined with THRO, SPD or DEF.
	/// Pitcher letter types take their abilities from the pitcher's stuff list, using stuff indices
	/// cast to ePlayerAbility. Unknown types set both to NONE. The caller must pass a non-null
	/// card; GetEnchantInfo checks this first.
	/// </summary>
	public static void GetEnchantAbility(PlayerCardInfo pCard, ref ePlayerAbility abil1, ref ePlayerAbility abil2)
	{
		switch ((eEnchantType)pCard.basic.enchantType)
		{
		case eEnchantType.enchantType_PowTho:
			abil1 = ePlayerAbility.PlayerAbil_POW;
			abil2 = ePlayerAbility.PlayerAbil_THRO;
			break;
		case eEnchantType.enchantType_PowSpd:
			abil1 = ePlayerAbility.PlayerAbil_POW;
			abil2 = ePlayerAbility.PlayerAbil_SPD;
			break;
		case eEnchantType.enchantType_PowDef:
			abil1 = ePlayerAbility.PlayerAbil_POW;
			abil2 = ePlayerAbility.PlayerAbil_DEF;
			break;
		case eEnchantType.enchantType_ConTho:
			abil1 = ePlayerAbility.PlayerAbil_CON;
			abil2 = ePlayerAbility.PlayerAbil_THRO;
			break;
		case eEnchantType.enchantType_ConSpd:
			abil1 = ePlayerAbility.PlayerAbil_CON;
			abil2 = ePlayerAbility.PlayerAbil_SPD;
			break;
		case eEnchantType.enchantType_ConDef:
			abil1 = ePlayerAbility.PlayerAbil_CON;
			abil2 = ePlayerAbility.PlayerAbil_DEF;
			break;
		case eEnchantType.enchantType_W:
		case eEnchantType.enchantType_A:
		case eEnchantType.enchantType_D:
		case eEnchantType.enchantType_C:
		case eEnchantType.enchantType_Z:
		case eEnchantType.enchantType_X:
		case eEnchantType.enchantType_F:
			// Every stuff entry whose table row reports the card's enchant type overwrites abil1,
			// so the last match wins. Each match also sets abil2 to the first stuff entry's index.
			// With no match, both refs keep their incoming values.
			for (int i = 0; i < pCard.pitcher.stuff.Length; ++i) {
				StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(pCard.pitcher.stuff[i].index);

				if (stuffInfo == null) {
					continue;
				}
				if ((int)stuffInfo.GetEnchatType() != pCard.basic.enchantType) {
					continue;
				}
				abil1 = (ePlayerAbility)pCard.pitcher.stuff[i].index;
				abil2 = (ePlayerAbility)pCard.pitcher.stuff[0].index;
			}
			break;
		default:
			abil1 = ePlayerAbility.PlayerAbil_NONE;
			abil2 = ePlayerAbility.PlayerAbil_NONE;
			break;
		}
	}

	/// <summary>
	/// Running enchant bonus per level for the first and second ability. Levels 1 to 7 give 1/0,
	/// 1/1, 2/1, 2/2, 3/3, 5/5 and 7/7. Level 0, negative levels and anything above 7 reach the
	/// default case and give 0/0.
	/// </summary>
	public static void GetEnchantAbilityPlusPoint(int level, ref int plusPoint1, ref int plusPoint2)
	{
		switch (level)
		{
		default:
			plusPoint1 = 0;
			plusPoint2 = 0;
			break;
		case 1:
			plusPoint1 = 1;
			plusPoint2 = 0;
			break;
		case 2:
			plusPoint1 = 1;
			plusPoint2 = 1;
			break;
		case 3:
			plusPoint1 = 2;
			plusPoint2 = 1;
			break;
		case 4:
			plusPoint1 = 2;
			plusPoint2 = 2;
			break;
		case 5:
			plusPoint1 = 3;
			plusPoint2 = 3;
			break;
		case 6:
			plusPoint1 = 5;
			plusPoint2 = 5;
			break;
		case 7:
			plusPoint1 = 7;
			plusPoint2 = 7;
			break;
		}
	}


	// ------------------------------------- 여기서부터 탭간 어빌
	public enum BatterPositionType
	{
		/// <summary>
		/// GetBatterPositionTypeForCheer returns only NONE, IF or OF from this enum, and
		/// AddBatterAbilCheer compares against IF and OF.
		/// </summary>
		POSTYPE_NONE = 0,
		POSTYPE_IF = 1,
		POSTYPE_OF = 2,
		POSTYPE_IOF = 3,
		POSTYPE_MAX,
	}

	/// <summary>
	/// Team-info status for a batter. A cardIndex of 0 returns null, an unknown card returns a
	/// fresh BatterStatus, and an empty slot returns the table's base stats. Callers must handle
	/// null separately from a zeroed status.
	/// </summary>
	public static BatterStatus GetBatterStatusForTeamInfo(int cardIndex, int slotIndex, ulong uid = 0)
	{
		if (cardIndex == 0) {
			return (null);
		}

		PlayerCardInfo card = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, uid);

		if (card == null) {
			return (new BatterStatus());
		}

		// Base stats come from the table entry. Every later step changes this object through ref.
		BatterStatus batterStatus = new BatterStatus(card.batter);

		// Enchant, veteran, training and prospect data come from the card in the slot, not from
		// cardIndex, so both arguments are expected to describe the same card.
		BatterCard baseCard = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(slotIndex);

		if (baseCard == null) {
			return (batterStatus);
		}

		// The category is taken from the card index. Only regular batters and prospect batters get
		// bonuses; any other category returns the base stats unchanged.
		if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Batter) {
			if (DualPositionUtil.IsCardUsingDualPositionInLobby(baseCard)) {
				DualPositionUtil.GetPlusAbilityForDualPosition((PlayerCard)baseCard, true, ref batterStatus);
			}
			// Each stat receives at most one enchant bonus, because AddPlayerAbilityEnchantPoint
			// checks slot 1 only when slot 0 does not match.
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_POW, baseCard.enchant, ref batterStatus.power);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_CON, baseCard.enchant, ref batterStatus.contact);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_SPD, baseCard.enchant, ref batterStatus.speed);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_THRO, baseCard.enchant, ref batterStatus.thro);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_DEF, baseCard.enchant, ref batterStatus.defense);
			if (baseCard.IsVeteran) {
				VeteranUtil.GetPlusAbility(card, baseCard.enchant.ability[0], baseCard.enchant.ability[1], ref batterStatus);
			}
			// Coach training is applied to every regular batter, veteran or not. The training
			// index and both enchant abilities are passed as ints.
			CoachTrainingUtil.SetBatterCoachTrainingAbil(ref batterStatus, (int)baseCard.coachTraining.TrainingIndex,
				(int)baseCard.enchant.ability[0], (int)baseCard.enchant.ability[1]);

			// Live status is tested on cardIndex here, while GetEnchantInfo tests the table entry.
			if (LiveCardUtil.IsLiveCard(cardIndex)) {
				LiveCardUtil.ApplyMVPAbilityBatter(ref batterStatus, baseCard);
			}
		}
		else if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Batter_Prospect) {
			// Prospects receive growth ability only. The `as` cast gives null if the slot holds
			// another card type, and that null is passed on unchanged.
			ProspectUtil.GetProspectGrowthAbility(baseCard as ProspectBatterCard, ref batterStatus);
		}
		else {
			return (batterStatus);
		}

		return (batterStatus);
	}

	/// <summary>
	/// Tab status for a batter: the team-info status plus potential, black-veteran, set-deck and
	/// cheer bonuses, applied in that order. The slot card is fetched again; if the slot is empty,
	/// the team-info result is returned as is.
	/// </summary>
	public static BatterStatus GetBatterStatusForTabGan(int cardIndex, int slotIndex, ulong uid = 0, bool addCheerSpeed = false)
	{
		BatterStatus batterStatus = GetBatterStatusForTeamInfo(cardIndex, slotIndex, uid);

		BatterCard baseCard = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(slotIndex);

		if (baseCard == null) {
			return (batterStatus);
		}
		// ADD : 캠페인땜에 응원포인트 관련 공동으로 사용되어 옮김
		// 포텐설 적용
		AddBatterAbilPoten(baseCard, ref batterStatus);
		// 블랙 베테랑 포텐설 적용
		AddBlackVeteranPoten(baseCard, ref batterStatus);
		// ADD : 캠페인땜에 응원포인트 관련 공동으로 사용되어 옮김
		// 셋트덱 적용
		AddBatterAbilSetdeck(baseCard, ref batterStatus);

		// 응원수치 포함
		AddBatterAbilCheer(baseCard, ref batterStatus);
		// Cheer speed is applied only when the caller asks for it; the other steps always run.
		if (addCheerSpeed) {
			AddBatterAbilCheerSpeed(baseCard, ref batterStatus);
		}
		// 응원 처리 끝

		return (batterStatus);
	}

	/// <summary>
	/// Adds the table's black-veteran plus point to all five stats when any black-grade veteran
	/// sits in the batter's deck, counting both batter and pitcher slots. It is a single flat
	/// bonus, not scaled by how many such cards there are.
	/// </summary>
	public static void AddBlackVeteranPoten(BatterCard batter, ref BatterStatus status)
	{
		int deckIndex = SetdeckUtil.GetDeckIndexFromSlotIndex(batter.slotIdx);

		if (!HasBlackVeteranPoten(deckIndex)) {
			return;
		}

		// 모든 능력치를 증가 시킴
		status.power += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
		status.contact += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
		status.speed += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
		status.thro += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
		status.defense += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
	}

	/// <summary>
	/// Uses the same deck-wide trigger as the batter overload but raises pitches only. Stamina and
	/// control are not changed.
	/// </summary>
	public static void AddBlackVeteranPoten(PitcherCard pitcher, ref PitcherStatus status)
	{
		int deckIndex = SetdeckUtil.GetDeckIndexFromSlotIndex(pitcher.slotIdx);

		if (!HasBlackVeteranPoten(deckIndex)) {
			return;
		}

		// 모든 구종을 증가 시킴
		for (int i = 0; i < status.stuff.Length; ++i) {
			// Slots whose status is zero are skipped, so they stay at zero. Slots with no table
			// row or a row index of 0 are also left alone.
			if (status.stuff[i].status == 0) {
				continue;
			}

			StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(status.stuff[i].index);
			if (stuffInfo == null) {
				continue;
			}

			if (stuffInfo.index == 0) {
				continue;
			}

			status.stuff[i].status += UnitySingleton<TableManager>.Instance.BLACK_VETERAN_POTEN_PLUSPOINT;
		}
	}

	public enum eCheckType
	{
		/// <summary>
		/// HasBlackVeteranPoten loops over values from 0 up to Deck_End. A new check type must be
		/// placed before Deck_End and given a range in GetDeckSlotIndexStartToEnd.
		/// </summary>
		Deck_Batter = 0,
		Deck_Pitcher = 1,
		Deck_End = 2,
	}

	/// <summary>
	/// Returns an inclusive slot range. Decks 0 to 2 each have nine batter slots and five pitcher
	/// slots; any check type other than Deck_Batter uses the pitcher table. Ranges do not follow
	/// deck order: deck 1's pitchers sit below deck 0's. An unmapped deck leaves both outputs at 0,
	/// so the inclusive loops in callers then visit slot 0 alone.
	/// </summary>
	public static void GetDeckSlotIndexStartToEnd(eCheckType checkType, int deckIndex, out int startIndex, out int endIndex)
	{
		startIndex = 0;
		endIndex = 0;
		if (checkType == eCheckType.Deck_Batter) {
			switch (deckIndex)
			{
			case 0:
				startIndex = 0;
				endIndex = 8;
				break;
			case 1:
				startIndex = 36;
				endIndex = 44;
				break;
			case 2:
				startIndex = 154;
				endIndex = 162;
				break;
			default:
				return;
			}
		} else {
			switch (deckIndex)
			{
			case 0:
				startIndex = 54;
				endIndex = 58;
				break;
			case 1:
				startIndex = 49;
				endIndex = 53;
				break;
			case 2:
				startIndex = 181;
				endIndex = 185;
				break;
			default:
				return;
			}
		}
	}

	/// <summary>
	/// Scans the deck's batter range and then its pitcher range, and returns true at the first card
	/// that is both black grade and veteran. Empty slots and cards that are not PlayerCard give
	/// null from the cast and are skipped.
	/// </summary>
	public static bool HasBlackVeteranPoten(int deckIndex)
	{
		for (int i = 0; i < (int)eCheckType.Deck_End; ++i) {
			int startIndex;
			int endIndex;
			GetDeckSlotIndexStartToEnd((eCheckType)i, deckIndex, out startIndex, out endIndex);

			for (int j = startIndex; j <= endIndex; ++j) {
				PlayerCard card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(j) as PlayerCard;
				if (card == null) {
					continue;
				}

				// 블랙이 아니면 체크 안함
				if (!TableManager.IsBlackCard(card.basicInfo.lv)) {
					continue;
				}

				// 베테랑이 아니면 체크 안함
				if (!card.IsVeteran) {
					continue;
				}

				return (true);
			}
		}

		return (false);
	}

	// ADD : 홈런더비 전광판에 사용합니다.
	public static BatterStatus GetBatterStatusForHomerunDerby(int cardIndex, int slotIndex, ulong uid = 0)
	{
		// Home-run-derby status. It matches GetBatterStatusForTeamInfo except that regular batters
		// get only enchant and veteran bonuses, with no dual-position, coach-training or live
		// bonus. The null, fresh-status and base-stat returns follow the same cases.
		if (cardIndex == 0) {
			return (null);
		}

		PlayerCardInfo card = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, uid);

		if (card == null) {
			return (new BatterStatus());
		}

		BatterStatus batterStatus = new BatterStatus(card.batter);

		BatterCard baseCard = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(slotIndex);

		if (baseCard == null) {
			return (batterStatus);
		}

		if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Batter) {
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_POW, baseCard.enchant, ref batterStatus.power);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_CON, baseCard.enchant, ref batterStatus.contact);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_SPD, baseCard.enchant, ref batterStatus.speed);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_THRO, baseCard.enchant, ref batterStatus.thro);
			AddPlayerAbilityEnchantPoint(ePlayerAbility.PlayerAbil_DEF, baseCard.enchant, ref batterStatus.defense);
			if (baseCard.IsVeteran) {
				VeteranUtil.GetPlusAbility(card, baseCard.enchant.ability[0], baseCard.enchant.ability[1], ref batterStatus);
			}
		}
		else if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Batter_Prospect) {
			ProspectUtil.GetProspectGrowthAbility(baseCard as ProspectBatterCard, ref batterStatus);
		}
		else {
			return (batterStatus);
		}

		return (batterStatus);
	}

	/// <summary>
	/// Pitcher team-info status. There is no special case for cardIndex 0; it goes to the table
	/// lookup like any other index, and an unknown card yields a fresh PitcherStatus.
	/// </summary>
	public static PitcherStatus GetPitcherStatusForTeamInfo(int cardIndex, int slotIndex, ulong uid = 0)
	{
		PlayerCardInfo card = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, uid);

		if (card == null) {
			return (new PitcherStatus());
		}

		PitcherStatus pitcherStatus = new PitcherStatus(card.pitcher);

		PitcherCard baseCard = UnitySingleton<CardManager>.Instance.GetPitcherCardFromSlotIndex(slotIndex);

		if (baseCard == null) {
			return (pitcherStatus);
		}

		if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Pitcher) {
			// Trained stuff is swapped in before the enchant loop. That loop matches enchant
			// abilities against stuff.index, and the pitcher GetEnchantInfo also stores the
			// trained index.
			for (int i = 0; i < pitcherStatus.stuff.Length; ++i) {
				if (CoachTrainingUtil.IsTrainingStuff((int)baseCard.coachTraining.TrainingIndex, pitcherStatus.stuff[i].index)) {
					pitcherStatus.stuff[i].index = (int)baseCard.coachTraining.trainingStuff;
				}
			}

			if (DualPositionUtil.IsCardUsingDualPositionInLobby(baseCard)) {
				DualPositionUtil.GetPlusAbilityForDualPosition((PlayerCard)baseCard, true, ref pitcherStatus);
			}

			for (int i = 0; i < pitcherStatus.stuff.Length; ++i) {
				// Each pitch gains an enchant bonus only when its stuff index, read as an
				// ePlayerAbility, equals one of the two enchant abilities.
				AddPlayerAbilityEnchantPoint((ePlayerAbility)pitcherStatus.stuff[i].index, baseCard.enchant, ref pitcherStatus.stuff[i].status);
			}

			if (baseCard.IsVeteran) {
				VeteranUtil.GetPlusAbility(card, baseCard.enchant.ability[0], baseCard.enchant.ability[1], ref pitcherStatus);
			}
			CoachTrainingUtil.SetPitcherCoachTrainingAbil(ref pitcherStatus, (int)baseCard.coachTraining.TrainingIndex,
				(int)baseCard.enchant.ability[0], (int)baseCard.enchant.ability[1]);
			if (LiveCardUtil.IsLiveCard(cardIndex)) {
				LiveCardUtil.ApplyMVPAbilityPitcher(ref pitcherStatus, baseCard);
			}
		}
		else if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)eCardCategory.Category_Pitcher_Prospect) {
			// Prospect pitchers receive growth ability only. The `as` cast gives null for any
			// other card type.
			ProspectUtil.GetProspectGrowthAbility(baseCard as ProspectPitcherCard, ref pitcherStatus);
		}
		else {
			return (pitcherStatus);
		}

		return (pitcherStatus);
	}

	/// <summary>
	/// Tab status for a pitcher: the team-info status plus the slot card's tab potential, then the
	/// set-deck and cheer steps. An empty slot returns the team-info status unchanged.
	/// </summary>
	public static PitcherStatus GetPitcherStatusForTabGan(int cardIndex, int slotIndex, ulong uid = 0)
	{
		PitcherStatus pitcherStatus = GetPitcherStatusForTeamInfo(cardIndex, slotIndex, uid);

		PitcherCard baseCard = UnitySingleton<CardManager>.Instance.GetPitcherCardFromSlotIndex(slotIndex);

		if (baseCard == null) {
			return (pitcherStatus);
		}

		// 포텐설 적용
		AddPitcherAbilPoten(baseCard, ref pitcherStatus);

		// 셋트덱 적용
		AddPitcherAbilSetdeck(baseCard, ref pitcherStatus);

		// 응원수치 포함
		AddPitcherAbilCheer(baseCard, ref pitcherStatus);
		// 응원 처리 끝

		return (pitcherStatus);
	}

	/// <summary>
	/// Adds the plus point of the first enchant slot whose ability equals abil; if both slots hold
	/// the same ability, only slot 0 counts. Example: abilities POW/CON with points 2/1 add 2 to
	/// power, 1 to contact and nothing to speed.
	/// </summary>
	public static void AddPlayerAbilityEnchantPoint(ePlayerAbility abil, EnchantInfo enchant, ref int abilPoint)
	{
		if (enchant.ability[0] == abil) {
			abilPoint += enchant.abilityPlusPoint[0];
		}
		else if (enchant.ability[1] == abil) {
			abilPoint += enchant.abilityPlusPoint[1];
		}
	}

	/// <summary>
	/// True when the index belongs to group 296 or group 474, as judged by
	/// TableManager.IsMyPotential. AddBatterAbilPoten skips these, and AddBatterAbilSetdeck handles
	/// group 296 across the whole deck instead.
	/// </summary>
	public static bool IsAllBatterPoten(int potenIndex)
	{
		if (TableManager.IsMyPotential(296, potenIndex) || TableManager.IsMyPotential(474, potenIndex)) {
			return (true);
		}

		return (false);
	}

	/// <summary>
	/// Adds the batter's own tab potential. The card must have potential, have it enabled, be
	/// outside both all-batter groups, and pass IsTabGanPoten. Two groups switch to another
	/// potential when enough deck batters share them, and the final row's stats are then added to
	/// all five stats.
	/// </summary>
	public static void AddBatterAbilPoten(BatterCard batter, ref BatterStatus status)
	{
		if (batter.basicInfo.HasPotential() == false) {
			return;
		}

		if (batter.isPotentialEnabled == false) {
			return;
		}

		int potenIndex = batter.GetActivePotenIndex();

		if (IsAllBatterPoten(potenIndex)) {
			return;
		}

		if (IsTabGanPoten(batter) == false) {
			return;
		}

		int deckIndex = SetdeckUtil.GetDeckIndexFromSlotIndex(batter.slotIdx);

		// If three or more tab-eligible cards in the deck's batter range share group 234, the
		// index is replaced through GetActivePoten with 266. The scan covers the whole range, so
		// it includes this batter when its slot lies in that range.
		if (TableManager.IsMyPotential(234, potenIndex)) {
			if (GetTabganPotenCount(eCheckType.Deck_Batter, deckIndex, 234) >= 3) {
				potenIndex = TableManager.GetActivePoten(266, potenIndex);
			}
		}

		// This test uses the index as possibly changed by the step above. Here two sharing cards
		// are enough, and the replacement goes through 345.
		if (TableManager.IsMyPotential(343, potenIndex)) {
			if (GetTabganPotenCount(eCheckType.Deck_Batter, deckIndex, 343) >= 2) {
				potenIndex = TableManager.GetActivePoten(345, potenIndex);
			}
		}

		// A missing row for the final index leaves the status unchanged.
		PotentialInfo potentialInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(potenIndex);
		if (potentialInfo == null) {
			return;
		}

		status.power += potentialInfo.potenAblil.power;
		status.contact += potentialInfo.potenAblil.contact;
		status.speed += potentialInfo.potenAblil.speed;
		status.thro += potentialInfo.potenAblil.thro;
		status.defense += potentialInfo.potenAblil.defense;
	}

	/// <summary>
	/// Decides whether a card's active potential counts toward tab ability. The row must exist and
	/// have tab set. A set-deck-only potential also needs a set deck for the card's deck whose team
	/// line matches the card's team. A non-prospect card with recruitCount 4 accepts only recruit
	/// potentials.
	/// </summary>
	public static bool IsTabGanPoten(PlayerCard card)
	{
		PotentialInfo potentialInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(card.GetActivePotenIndex());

		if (potentialInfo == null) {
			return (false);
		}

		if (potentialInfo.tab == false) {
			return (false);
		}

		SetdeckInfoBase baseCard = SetdeckUtil.GetSetdeckInfo(SetdeckUtil.GetDeckIndexFromSlotIndex(card.slotIdx));
		// The nested test amounts to: refuse when setdeckOnly is set and either there is no set
		// deck or the team lines differ.
		if (potentialInfo.setdeckOnly == false || baseCard == null ||
			SetdeckUtil.IsSameTeamLine(card.basicInfo.teamIndex, baseCard.teamIndex) == false) {
			if (potentialInfo.setdeckOnly) {
				return (false);
			}
		}

		// Amounts to: refuse when the potential is not a recruit potential and the card is a
		// non-prospect with recruitCount exactly 4. Recruit potentials pass on any card.
		if (potentialInfo.recruit ||
			(TableManager.IsProspectCardIndex((int)card.index) == false && card.recruitCount == 4)) {
			if (potentialInfo.recruit == false) {
				return (false);
			}
		}

		return (true);
	}

	/// <summary>
	/// Counts cards in one deck range whose active potential is enabled, tab-eligible and in the
	/// given group. The filters are the same as in AddBatterAbilSetdeck.
	/// </summary>
	public static int GetTabganPotenCount(eCheckType checkType, int deckIndex, int potenIndex)
	{
		int startIndex;
		int endIndex;
		GetDeckSlotIndexStartToEnd(checkType, deckIndex, out startIndex, out endIndex);
		int count = 0;
		for (int i = startIndex; i <= endIndex; ++i) {
			PlayerCard card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(i) as PlayerCard;
			if (card == null) {
				continue;
			}

			if (card.isPotentialEnabled == false) {
				continue;
			}

			if (card.basicInfo.HasPotential() == false) {
				continue;
			}

			if (IsTabGanPoten(card) == false) {
				continue;
			}

			if (TableManager.IsMyPotential(potenIndex, card.GetActivePotenIndex()) == false) {
				continue;
			}

			++count;
		}

		return (count);
	}

	/// <summary>
	/// Combines two deck-wide sources. First it takes the highest power, contact and speed among
	/// group-296 potentials in the deck's batter range, starting from a fresh BatterStatus, so
	/// duplicate potentials do not stack. Then it adds the set-deck bonus, plus the full set-deck
	/// bonus when both exist, and adds the total to status.
	/// </summary>
	public static void AddBatterAbilSetdeck(BatterCard batter, ref BatterStatus status)
	{
		int deckIdx = SetdeckUtil.GetDeckIndexFromSlotIndex(batter.slotIdx);
		int startIndex;
		int endIndex;
		GetDeckSlotIndexStartToEnd(eCheckType.Deck_Batter, deckIdx, out startIndex, out endIndex);
		BatterStatus baseStatus = new BatterStatus();
		for (int i = startIndex; i <= endIndex; ++i) {
			PlayerCard card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(i) as PlayerCard;
			if (card == null) {
				continue;
			}

			if (card.isPotentialEnabled == false) {
				continue;
			}

			if (card.basicInfo.HasPotential() == false) {
				continue;
			}

			if (IsTabGanPoten(card) == false) {
				continue;
			}

			int potenIndex = card.GetActivePotenIndex();

			// "모든 타자 파워++" 포텐설만  있어야 함
			if (TableManager.IsMyPotential(296, potenIndex) == false) {
				continue;
			}

			PotentialInfo info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(card.GetActivePotenIndex());
			// Example: two such batters with power 3 and 5 give 5, not 8. Throw and defense get
			// nothing from this pass.
			baseStatus.power = (info.potenAblil.power > baseStatus.power) ? info.potenAblil.power : baseStatus.power;
			baseStatus.contact = (info.potenAblil.contact > baseStatus.contact) ? info.potenAblil.contact : baseStatus.contact;
			baseStatus.speed = (info.potenAblil.speed > baseStatus.speed) ? info.potenAblil.speed : baseStatus.speed;
		}

		SetdeckInfoBase baseCard = SetdeckUtil.GetSetdeckInfo(deckIdx);
		SetdeckInfoBase fullCard = SetdeckUtil.GetFullSetdeckInfo(deckIdx);


		// A full set-deck bonus is added only together with the base one. A full entry without a
		// base entry adds nothing.
		if (fullCard != null && baseCard != null) {
			baseStatus.power += (baseCard.power + fullCard.power);
			baseStatus.contact += (baseCard.contact + fullCard.contact);
			baseStatus.speed += (baseCard.speed + fullCard.speed);
			baseStatus.thro += (baseCard.thro + fullCard.thro);
			baseStatus.defense += (baseCard.defense + fullCard.defense);
		}
		else if (baseCard != null) {
			baseStatus.power += baseCard.power;
			baseStatus.contact += baseCard.contact;
			baseStatus.speed += baseCard.speed;
			baseStatus.thro += baseCard.thro;
			baseStatus.defense += baseCard.defense;
		}

		status.power += baseStatus.power;
		status.contact += baseStatus.contact;
		status.speed += baseStatus.speed;
		status.thro += baseStatus.thro;
		status.defense += baseStatus.defense;
	}

	/// <summary>
	/// Adds a cheer staff card's batter bonus by position group. An IF cheer card helps only
	/// infield batters, an OF card only outfield batters, and an IOF card every batter. Speed is
	/// never changed here. A missing staff card or table row leaves the status unchanged.
	/// </summary>
	public static void AddBatterAbilCheer(BatterCard batter, ref BatterStatus status)
	{
		int deckIdx = SetdeckUtil.GetDeckIndexFromSlotIndex(batter.slotIdx);

		eCardDeckSlot eCard = eCardDeckSlot.CardDeckSlot_MAX;
		
			if  ( deckIdx == 0 )
			{
				eCard = eCardDeckSlot.CardDeckSlot_STAFF1_S_CHEERGIRL;
			}
			else if ( deckIdx == 0 ) 
			{
				eCard = eCardDeckSlot.CardDeckSlot_STAFF1_S_CHEERGIRL;
			}
			else if ( deckIdx == 0 ) 
			{	
				eCard = eCardDeckSlot.CardDeckSlot_STAFF1_S_CHEERGIRL;
			}

		CoachCard cheerCard = UnitySingleton<CardManager>.Instance.GetStaffCardFromSlotIndex((int)eCard) as CoachCard;
		if(cheerCard == null)
		{
			return;
		}

		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetStaffCardInfo((int)cheerCard.index);
		if(cardInfo == null)
		{
			return;
		}

		// 포지션별로 리턴
		switch(cardInfo.basic.position)
		{
		// The cheer card's table position picks the branch; any other position falls to default
		// and adds nothing.
		case (int)eCardPosition.CardPosition_IF:
			if(GetBatterPositionTypeForCheer(batter) == BatterPositionType.POSTYPE_IF)
			{
				status.power += cardInfo.cheer.batterBonus.power;
				status.contact += cardInfo.cheer.batterBonus.contact;
				status.thro += cardInfo.cheer.batterBonus.thro;
				status.defense += cardInfo.cheer.batterBonus.defense;
			}
			break;
		case (int)eCardPosition.CardPosition_OF:
			if(GetBatterPositionTypeForCheer(batter) == BatterPositionType.POSTYPE_OF)
			{
				status.power += cardInfo.cheer.batterBonus.power;
				status.contact += cardInfo.cheer.batterBonus.contact;
				status.thro += cardInfo.cheer.batterBonus.thro;
				status.defense += cardInfo.cheer.batterBonus.defense;
			}
			break;
		case (int)eCardPosition.CardPosition_IOF:
			status.power += cardInfo.cheer.batterBonus.power;
			status.contact += cardInfo.cheer.batterBonus.contact;
			status.thro += cardInfo.cheer.batterBonus.thro;
			status.defense += cardInfo.cheer.batterBonus.defense;
			break;
		default:
			break;
		}
	}

	public static void AddBatterAbilCheerSpeed(BatterCard batter, ref BatterStatus status)
	{
	}

	/// <summary>
	/// Uses the lobby dual position when the card is using it, otherwise the table position.
	/// Catcher counts as infield. Any other position gives NONE, so that batter gets only IOF cheer
	/// bonuses.
	/// </summary>
	public static BatterPositionType GetBatterPositionTypeForCheer(BatterCard batter)
	{
		BatterPositionType result = BatterPositionType.POSTYPE_NONE;
		eCardPosition position = eCardPosition.CardPosition_NONE;

		if (DualPositionUtil.IsCardUsingDualPositionInLobby(batter)) {
			position = batter.currentPosition;
		}
		else {
			position = (eCardPosition)batter.basicInfo.position;
		}

		// 포지션별로 리턴
		switch(position)
		{
		case eCardPosition.CardPosition_C:		// 내야
		case eCardPosition.CardPosition_1B:
		case eCardPosition.CardPosition_2B:
		case eCardPosition.CardPosition_3B:
		case eCardPosition.CardPosition_SS:
			result = BatterPositionType.POSTYPE_IF;
			break;
		case eCardPosition.CardPosition_LF:		// 외야
		case eCardPosition.CardPosition_CF:
		case eCardPosition.CardPosition_RF:
			result = BatterPositionType.POSTYPE_OF;
			break;
		default:
			break;
		}

		return result;
	}

	/// <summary>
	/// Applies the pitcher's own tab potential: stamina and control first, then each pitch. Fast
	/// pitches get the fastball bonus and other categorized pitches the curveball bonus. The
	/// set-deck and recruit tests are the positive forms of the ones in IsTabGanPoten, with the
	/// same outcome.
	/// </summary>
	public static void AddPitcherAbilPoten(PitcherCard pitcher, ref PitcherStatus status)
	{
		if (pitcher.basicInfo.HasPotential() == false) {
			return;
		}

		if (pitcher.isPotentialEnabled == false) {
			return;
		}

		int potenIndex = pitcher.GetActivePotenIndex();

		PotentialInfo potentialInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo(potenIndex);

		if (potentialInfo == null) {
			return;
		}

		if (potentialInfo.tab == false) {
			return;
		}

		SetdeckInfoBase baseCard = SetdeckUtil.GetSetdeckInfo(SetdeckUtil.GetDeckIndexFromSlotIndex(pitcher.slotIdx));
		if ((potentialInfo.setdeckOnly == true &&
			baseCard != null && SetdeckUtil.IsSameTeamLine(pitcher.basicInfo.teamIndex, baseCard.teamIndex) == true) ||
			potentialInfo.setdeckOnly == false) {
			if ((potentialInfo.recruit == false &&
				(TableManager.IsProspectCardIndex((int)pitcher.index) == true || pitcher.recruitCount != 4)) ||
				potentialInfo.recruit) {
				status.stamina += potentialInfo.potenAblil.stamina;
				status.cont += potentialInfo.potenAblil.control;
				for (int i = 0; i < status.stuff.Length; ++i) {
					StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(status.stuff[i].index);
					if (stuffInfo.movement == eStuffCategory.STUFF_CAT_FAST) {
						// Potential index 30 limits the fastball bonus to slot 0, and only when
						// that slot is a fast pitch. Every other potential adds it to each fast
						// pitch.
						if (potentialInfo.index == 30) {
							if (i == 0) {
								status.stuff[i].status += potentialInfo.potenAblil.fastball;
							}
						}
						else {
							status.stuff[i].status += potentialInfo.potenAblil.fastball;
						}
					}
					else if (stuffInfo.movement != eStuffCategory.STUFF_CAT_NONE) {
						status.stuff[i].status += potentialInfo.potenAblil.curvball;
					}
				}
			}
		}
	}

	public static void AddPitcherAbilSetdeck(PitcherCard pitcher, ref PitcherStatus status)
	{
	}

	public static void AddPitcherAbilCheer(PitcherCard pitcher, ref PitcherStatus status)
	{
	}

	/// <summary>
	/// Four bands using strict comparisons: 91 and up, 81 to 90, 71 to 80, and 70 or below. For
	/// example, 90 falls in the second band and 70 in the last.
	/// </summary>
	public static Color32 GetAbilityTextColor(int abilPoint)
	{
		if (abilPoint > 90) {
			return (new Color32(255, 0, 36, 255));
		}
		else if (abilPoint > 80) {
			return (new Color32(255, 168, 0, 255));
		}
		else if (abilPoint > 70) {
			return (new Color32(0, 138, 255, 255));
		}

		return (new Color32(211, 211, 211, 255));
	}

	public static string GetAbilityString(ePlayerAbility abil)
	{
		// The display key comes from TableManager.GetStuffStringKey for the ability's int value,
		// and "Default" is passed to StringManager.Get as the second argument.
		string abilityKey = abil.ToString();
		if ((int)abil >= 1 || (int)abil <= 998) {
			abilityKey = TableManager.GetStuffStringKey((int)abil);
		}

		return (UnitySingleton<StringManager>.Instance.Get(abilityKey, "Default"));
	}

	// 블라스터 사용이 이 조건이면 가능 해요! 강화 조각이 myCard.count가 있으면 안됩니다. 이유는 그 카드로 강화 중이기 때문입니다.
	private static bool CheckConditionForEnchantBlaster(PlayerCard card)
	{
		// Shared precondition for the enchant and potential blasters: no enchant attempts yet, not
		// tradeable, and not an unowned default card.
		if (card.enchant.count > 0) {
			return (false);
		}

		if (card.IsTradeableCard()) {
			return (false);
		}

		if (card.IsDefault && !card.IsOwned) {
			return (false);
		}

		return (true);
	}

	// 강화블라스터를 사용할 수 있는 기본 조건 체크
	public static bool IsEnchantBlasterEnable(PlayerCard card)
	{
		// After the shared checks, grades 3, 4, 6, 11, 16 and 40 need a regular enchant blaster,
		// and grades 2 and 17 need the special one. Any other grade is refused.
		if (CheckConditionForEnchantBlaster(card) == false) {
			return (false);
		}

		switch (card.basicInfo.lv)
		{
		case 3:
		case 4:
		case 6:
		case 11:
		case 16:
		case 40:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER, false) <= 0) {
				return (false);
			}
			break;
		case 2:
		case 17:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER_SPECIAL, false) <= 0) {
				return (false);
			}
			break;
		default:
			return (false);
		}

		return (true);
	}

	public static bool IsEnchantBlasterLevel5Enable(PlayerCard card)
	{
		// The level-5 blaster accepts the regular blaster grades plus 50 and 57, but not 2 or 17,
		// and draws on its own item stock.
		if (CheckConditionForEnchantBlaster(card) == false) {
			return (false);
		}

		switch (card.basicInfo.lv) {
		case 3:
		case 4:
		case 6:
		case 11:
		case 16:
		case 40:
		case 50:
		case 57:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER_LEVEL_5, false) <= 0) {
				return (false);
			}
			break;
		default:
			return (false);
		}

		return (true);
	}

	/// <summary>
	/// High-level coupon check. The card must be owned, not tradeable, of a listed grade, and a
	/// coupon must be in stock. Regular batters and pitchers also need an enchant count equal to
	/// LV7 and a level from LV5 up to but not including LV7. Prospects are refused; other
	/// categories pass after the coupon test.
	/// </summary>
	public static bool IsAbleToLevelUpHighLevel(PlayerCard card)
	{
		if (card.IsTradeableCard()) {
			return (false);
		}

		if (card.IsOwned == false) {
			return (false);
		}

		switch ((eCardGrade)card.basicInfo.lv)
		{
		case eCardGrade.CardGrade_SPECIAL:
		case eCardGrade.CardGrade_RARE:
		case eCardGrade.CardGrade_ELITE:
		case eCardGrade.CardGrade_PROMOTION:
		case eCardGrade.CardGrade_BRONZE:
		case eCardGrade.CardGrade_SILVER:
		case eCardGrade.CardGrade_GOLD:
		case eCardGrade.CardGrade_LEGEND:
		case eCardGrade.CardGrade_LEGENDPROMOTION:
		case eCardGrade.CardGrade_LEGENDPROMOTION2:
		case eCardGrade.CardGrade_LEGEND_7DAYS:
		case eCardGrade.CardGrade_ELITE_7DAYS:
		case eCardGrade.CardGrade_SPECIAL_7DAYS:
		case eCardGrade.CardGrade_FREE_ELITE:
		case eCardGrade.CardGrade_BLACK:
		case eCardGrade.CardGrade_BLACK_7DAYS:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HIGHLEVEL_ENCHANT_COUPON, false) <= 0) {
				return (false);
			}
			break;
		default:
			return (false);
		}

		switch ((eCardCategory)TableManager.ExtractCategoryFromIndex((int)card.index)) {
		case eCardCategory.Category_Pitcher:
		case eCardCategory.Category_Batter:
			if (card.enchant.count != (int)ePotenEnchantMaxLv.LV7) {
				return (false);
			}

			// 레벨의 경우 +5, +6에서만 사용이 가능합니다.
			if (card.enchant.level < (int)ePotenEnchantMaxLv.LV5 || card.enchant.level >= (int)ePotenEnchantMaxLv.LV7) {
				return (false);
			}

			break;
		case eCardCategory.Category_Batter_Prospect:
		case eCardCategory.Category_Pitcher_Prospect:
			return (false);
		}

		return (true);
	}

	/// <summary>
	/// Same rules as IsAbleToLevelUpHighLevel, but limited to the two special grades and the
	/// special coupon.
	/// </summary>
	public static bool IsAbleToLevelUpHighLevelSpecial(PlayerCard card)
	{
		if (card.IsTradeableCard()) {
			return (false);
		}

		if (card.IsOwned == false) {
			return (false);
		}

		switch ((eCardGrade)card.basicInfo.lv)
		{
		case eCardGrade.CardGrade_SPECIAL:
		case eCardGrade.CardGrade_SPECIAL_7DAYS:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HIGHLEVEL_ENCHANT_COUPON_SPECIAL, false) <= 0) {
				return (false);
			}
			break;
		default:
			return (false);
		}

		switch ((eCardCategory)TableManager.ExtractCategoryFromIndex((int)card.index)) {
		case eCardCategory.Category_Pitcher:
		case eCardCategory.Category_Batter:
			if (card.enchant.count != (int)ePotenEnchantMaxLv.LV7) {
				return (false);
			}

			// 레벨의 경우 +5, +6에서만 사용이 가능합니다.
			if (card.enchant.level < (int)ePotenEnchantMaxLv.LV5 || card.enchant.level >= (int)ePotenEnchantMaxLv.LV7) {
				return (false);
			}

			break;
		case eCardCategory.Category_Batter_Prospect:
		case eCardCategory.Category_Pitcher_Prospect:
			return (false);
		}

		return (true);
	}


	// 해당 아이템이 카드 강화창에서 사용가능한지?
	public static bool IsEnableEnchantItemButton(int slotIndex)
	{
		// Empty or non-player slots and Changeable-grade cards are refused first. After that, any
		// one applicable upgrade item enables the button. Each check reads item stock at call
		// time.
		PlayerCard playerCard = GetPlayerCard(slotIndex);
		if (playerCard == null) {
			return (false);
		}

		if(playerCard.Grade == Card.eGrade.Changeable)
		{
			return (false);
		}

		if (IsEnchantBlasterEnable(playerCard) == true ||
			IsEnchantBlasterLevel5Enable(playerCard) == true ||
			IsAbleToLevelUpHighLevelSpecial(playerCard) == true ||
			IsAbleToLevelUpHighLevel(playerCard) == true ||
			IsAssignHighLevel(playerCard, 5) == true ||
			IsAssignHighLevel(playerCard, 6) == true ||
			IsAssignHighLevel(playerCard, 7) == true) {
			return (true);
		}

		return (false);
	}

	/// <summary>
	/// Decides whether a normal enchant step is affordable. Tradeable or unowned cards are refused.
	/// Player cards below LV7 attempts use the table cost. Coaches and managers below both the
	/// level and attempt caps of their grade use fixed costs. Other categories, and coaches at a
	/// cap, keep a cost of 0.
	/// </summary>
	public static bool IsAbleToLevelUp(Card card)
	{
		if (card.IsTradeableCard()) {
			return (false);
		}

		if (card.IsOwned == false) {
			return (false);
		}

		long needMoney = 0;
		switch ((eCardCategory)TableManager.ExtractCategoryFromIndex((int)card.index)) {
		case eCardCategory.Category_Batter:
		case eCardCategory.Category_Pitcher:

			PlayerCard playerCard = card as PlayerCard;
			if (playerCard == null) {
				return (false);
			}

			// Attempts are counted against LV7 here, not the current level.
			if (playerCard.enchant.count >= (int)ePotenEnchantMaxLv.LV7) {
				return (false);
			}

			// GetEnchantLevelUpCost returns a uint, which is widened to long here.
			needMoney = GetEnchantLevelUpCost(playerCard);

			// The free case depends on the card's eGrade being Rare, and only the coupon stock is
			// read.
			if (playerCard.Grade == Card.eGrade.Rare) {
				if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.RARE_ENCHANT_COUPON, false) > 0) {
					// 1 강화 비용은 무조건 무료입니다.
					needMoney = 0;
				}
			}
			break;
		case eCardCategory.Category_Staff_Manager:
		case eCardCategory.Category_Staff_Coach:
			CoachCard coachCard = card as CoachCard;
			if (coachCard == null) {
				return (false);
			}

			// A grade with no caps gets 0 from both helpers, so this block is skipped and the cost
			// stays 0.
			if (coachCard.enchant.level < GetLeadershipEnchantMaxCount(coachCard.basicInfo.lv) &&
				coachCard.enchant.count < GetLeadershipEnchantMaxTrialCount(coachCard.basicInfo.lv)) {
				switch ((eCardGrade)coachCard.basicInfo.lv)
				{
				case eCardGrade.CardGrade_SPECIAL:
					needMoney = 20000;
					break;
				case eCardGrade.CardGrade_RARE:
					needMoney = 25000;
					break;
				case eCardGrade.CardGrade_ELITE:
					needMoney = 30000;
					break;
				default:
					return (false);
				}

				if (coachCard.Grade == Card.eGrade.Rare) {
					if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.LEADERSHIP_ENCHANT_COUPON, false) > 0) {
						// 1 강화 비용은 무조건 무료입니다.
						needMoney = 0;
					}
				}
			}

			break;
		}

		// Money must be strictly greater than the cost. For example, 20000 money against a 20000
		// cost is refused, and a cost of 0 still needs at least 1.
		if (needMoney < UnitySingleton<Session>.Instance.LoginUser.gameMoney) {
			return (true);
		}

		return (false);
	}

	/// <summary>
	/// Grades 2 and 17 cap potential points at 70; every other grade caps at 100.
	/// </summary>
	public static int GetMaxPotenPoint(int grade)
	{
		switch (grade)
		{
		case 2:
		case 17:
			return (70);
		}

		return (100);
	}

	/// <summary>
	/// Needs the blaster preconditions, potential on the card, a nonzero potential type, and points
	/// below the grade cap; for example, a grade-2 card at 70 points is refused. Grades in the
	/// first group need the regular potential blaster, and grades 2 and 17 need the special one.
	/// </summary>
	public static bool IsPotenBlasterEnable(PlayerCard card)
	{
		if (CheckConditionForEnchantBlaster(card) == false) {
			return (false);
		}

		if (card.basicInfo.HasPotential() == false) {
			return (false);
		}

		if ((int)card.potentialType == 0) {
			return (false);
		}

		if (AbilityUtil.GetMaxPotenPoint(card.basicInfo.lv) <= card.potentialPoint) {
			return (false);
		}

		switch (card.basicInfo.lv)
		{
		case 3:
		case 4:
		case 6:
		case 11:
		case 12:
		case 14:
		case 15:
		case 16:
		case 40:
		case 50:
		case 57:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.POTENTIAL_BLASTER, false) <= 0) {
				return (false);
			}
			break;
		case 2:
		case 17:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.POTENTIAL_BLASTER_FOR_SPECIAL, false) <= 0) {
				return (false);
			}
			break;
		default:
			return (false);
		}

		return (true);
	}

	public static bool IsPotenClearEnable(PlayerCard card)
	{
		// Refuses unowned default cards and a zero potential type. The first grade group needs a
		// clear item. Grades 2 and 17 accept either the special clear item or at least 70000 game
		// money. Other grades are refused.
		if (card.IsDefault && !card.IsOwned) {
			return (false);
		}

		if ((int)card.potentialType == 0) {
			return (false);
		}

		switch (card.basicInfo.lv)
		{
		case 3:
		case 4:
		case 6:
		case 11:
		case 12:
		case 14:
		case 15:
		case 16:
		case 40:
		case 50:
		case 57:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.CLEAR_POTENTIAL, false) > 0) {
				return (true);
			}

			break;
		case 2:
		case 17:
			if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.POTENTIAL_CLEAR_FOR_SPECIAL, false) > 0) {
				return (true);
			}

			if (UnitySingleton<Session>.Instance.LoginUser.gameMoney >= 70000L) {
				return (true);
			}
			break;
		default:
			return (false);
		}

		return (false);
	}

	/// <summary>
	/// Grades 3, 4, 11, 40 and 50 return true; IsAssignHighLevel uses this as its grade gate.
	/// </summary>
	public static bool IsExtractEnable(int grade)
	{
		switch (grade)
		{
		case 3:
		case 4:
		case 11:
		case 40:
		case 50:
			return (true);
		}

		return (false);
	}

	/// <summary>
	/// A ticket can lift the card to the given level only if the card is not tradeable, is not an
	/// unowned default, sits below that level, has an extract-enabled grade, and a matching ticket
	/// is in stock. Levels other than LV5, LV6 or LV7, or grades outside the four shown, find no
	/// ticket and return false.
	/// </summary>
	public static bool IsAssignHighLevel(PlayerCard card, int level)
	{
		if (card.IsTradeableCard()) {
			return (false);
		}

		if (card.IsDefault && !card.IsOwned) {
			return (false);
		}

		if (card.enchant.level >= level) {
			return (false);
		}

		if (IsExtractEnable(card.basicInfo.lv) == false) {
			return (false);
		}

		eItemFeature item = eItemFeature.FEATURE_NONE;

		switch (card.Grade)
		{
		case Card.eGrade.Rare:
			if (level == (int)ePotenEnchantMaxLv.LV5) {
				item = eItemFeature.ASSIGN_RARE_5LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV6) {
				item = eItemFeature.ASSIGN_RARE_6LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV7) {
				item = eItemFeature.ASSIGN_RARE_7LEVEL_TICKET;
			}
			break;
		case Card.eGrade.Legend:
			if (level == (int)ePotenEnchantMaxLv.LV5) {
				item = eItemFeature.ASSIGN_LEGEND_5LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV6) {
				item = eItemFeature.ASSIGN_LEGEND_6LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV7) {
				item = eItemFeature.ASSIGN_LEGEND_7LEVEL_TICKET;
			}
			break;
		case Card.eGrade.Elite:
			if (level == (int)ePotenEnchantMaxLv.LV5) {
				item = eItemFeature.ASSIGN_ELITE_5LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV6) {
				item = eItemFeature.ASSIGN_ELITE_6LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV7) {
				item = eItemFeature.ASSIGN_ELITE_7LEVEL_TICKET;
			}
			break;
		case Card.eGrade.Black:
			if (level == (int)ePotenEnchantMaxLv.LV5) {
				item = eItemFeature.ASSIGN_BLACK_5LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV6) {
				item = eItemFeature.ASSIGN_BLACK_6LEVEL_TICKET;
			}
			else if (level == (int)ePotenEnchantMaxLv.LV7) {
				item = eItemFeature.ASSIGN_BLACK_7LEVEL_TICKET;
			}
			break;
		}

		if(item == eItemFeature.FEATURE_NONE)
		{
			return(false);
		}

		if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(item, false) <= 0) {
			return (false);
		}

		return (true);
	}

	/// <summary>
	/// True only when the potential type is still 0, the points have reached the grade cap, all
	/// three potential slots are nonzero, and either a potential item or at least 20000 game money
	/// is available. Example: a grade-17 card with 69 points is refused, and one with 70 passes.
	/// </summary>
	public static bool IsPotenEnable(int potenType, int potenPoint, int poten1, int poten2, int poten3, int cardIndex)
	{
		if (potenType != 0) {
			return (false);
		}

		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex);
		if (cardInfo == null) {
			return (false);
		}

		if (AbilityUtil.GetMaxPotenPoint(cardInfo.basic.lv) > potenPoint) {
			return (false);
		}

		if (poten1 == 0 || poten2 == 0 || poten3 == 0) {
			return (false);
		}

		if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.POTENTIAL_ENCHANT, false) > 0) {
			return (true);
		}

		if (UnitySingleton<Session>.Instance.LoginUser.gameMoney >= 20000) {
			return (true);
		}

		return (false);
	}

	public static bool IsEnchantClearEnable(PlayerCard card)
	{
		// Needs a clear-enchant item in stock and at least one enchant attempt on the card.
		if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.CLEAR_ENCHANT, false) == 0) {
			return (false);
		}

		if (card.enchant.count == 0) {
			return (false);
		}

		return (true);
	}

	/// <summary>
	/// Maximum enchant level for coaches by grade: Special 2, Rare 3, Elite 4, and 0 for any other
	/// grade.
	/// </summary>
	public static int GetLeadershipEnchantMaxCount(int grade)
	{
		switch (grade)
		{
		case (int)eCardGrade.CardGrade_SPECIAL:
			return (2);
		case (int)eCardGrade.CardGrade_RARE:
			return (3);
		case (int)eCardGrade.CardGrade_ELITE:
			return (4);
		}

		return (0);
	}

	/// <summary>
	/// Maximum enchant attempts by grade: Special 2, Rare 4, Elite 6, and 0 for any other grade.
	/// IsAbleToLevelUp requires both this cap and the level cap to be unmet.
	/// </summary>
	public static int GetLeadershipEnchantMaxTrialCount(int grade)
	{
		switch (grade)
		{
		case (int)eCardGrade.CardGrade_SPECIAL:
			return (2);
		case (int)eCardGrade.CardGrade_RARE:
			return (4);
		case (int)eCardGrade.CardGrade_ELITE:
			return (6);
		}

		return (0);
	}

	// card는 플레이어에서 주는 데이터입니다. Index Data입니다.!! Card instance가 아니고. 드래그 / 피킹 / 사용 등등이 가능하다는 것입니다.
	public static PlayerCard GetPlayerCard(int slotIndex)
	{
		// Returns the slot's card only for the batter and pitcher categories, judged by the card
		// index. The final `as` also gives null if the object is not a PlayerCard. Every Set
		// helper for player cards below depends on this and returns false for empty or non-player
		// slots.
		Card card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);

		if (card == null) {
			return (null);
		}

		switch (TableManager.ExtractCategoryFromIndex((int)card.index)) {
		case (int)eCardCategory.Category_Batter:
		case (int)eCardCategory.Category_Pitcher:
			break;
		default:
			return (null);
		}

		return (card as PlayerCard);
	}

	/// <summary>
	/// Only sets the field on the cached card. The bool result tells the caller whether the slot
	/// held a player card.
	/// </summary>
	public static bool SetPotentialType(int slotIndex, eCardPotential potenType)
	{
		PlayerCard card = GetPlayerCard(slotIndex);

		if (card == null) {
			return (false);
		}

		card.potentialType = potenType;

		return (true);
	}

	public static bool SetPotentialClear(int slotIndex)
	{
		PlayerCard card = GetPlayerCard(slotIndex);

		if (card == null) {
			return (false);
		}

		card.ClearPotential();

		return (true);
	}

	public static bool SetPotentialBlaster(int slotIndex)
	{
		PlayerCard card = GetPlayerCard(slotIndex);
		if (card == null) {
			return (false);
		}

		card.BlastPotentialPoint();

		return (true);
	}

	/// <summary>
	/// A successful high-level enchant sets the level directly to curEnchantLvForHighLv. Every
	/// other outcome, including a failed high-level attempt, goes through AddEnchant with the
	/// success flag.
	/// </summary>
	public static bool SetEnchantCard(int slotIndex, bool success, bool isHighLevelEnchant, int curEnchantLvForHighLv)
	{
		PlayerCard card = GetPlayerCard(slotIndex);
		if (card == null) {
			return (false);
		}


		if (success == true && isHighLevelEnchant == true) {
			// 강조 레벨별로 선택하는 거니까~
			card.enchant.SetLevel(curEnchantLvForHighLv);
		}
		else {
			card.enchant.AddEnchant(success);
		}
		
		return (true);
	}

	public static bool SetEnchantClear(int slotIndex)
	{
		PlayerCard card = GetPlayerCard(slotIndex);
		if (card == null) {
			return (false);
		}

		card.enchant.ClearEnchant();

		return (true);
	}

	public static bool SetBlasterEnchant(int slotIndex, byte type)
	{
		PlayerCard card = GetPlayerCard(slotIndex);
		if (card == null) {
			return (false);
		}

		// The item feature arrives as a byte and is compared with the enum values cast to int.
		// Regular and special blasters pass LV5 minus 2, the level-5 and level-6 blasters pass
		// LV5, and any other value returns false without touching the card.
		switch (type) {
		case (int)eItemFeature.ENCHANT_BLASTER:
		case (int)eItemFeature.ENCHANT_BLASTER_SPECIAL:
			card.enchant.BlastEnchant((int)ePotenEnchantMaxLv.LV5 - 2);
			break;
		case (int)eItemFeature.ENCHANT_BLASTER_LEVEL_5:
		case (int)eItemFeature.ENCHANT_BLASTER_LEVEL_6:
			card.enchant.BlastEnchant((int)ePotenEnchantMaxLv.LV5);
			break;
		default:
			return (false);
		}

		return (true);
	}

	public static bool SetAssignLevel(int slotIndex, int enchantLevel)
	{
		PlayerCard card = GetPlayerCard(slotIndex);
		if (card == null) {
			return (false);
		}

		card.enchant.InjectEnchant(enchantLevel);

		return (true);
	}

	/// <summary>
	/// Coach version of GetPlayerCard: it accepts the manager and coach categories and returns null
	/// otherwise.
	/// </summary>
	public static CoachCard GetCoachCard(int slotIndex)
	{
		Card card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
		if (card == null) {
			return (null);
		}

		switch (TableManager.ExtractCategoryFromIndex((int)card.index)) {
		case (int)eCardCategory.Category_Staff_Manager:
		case (int)eCardCategory.Category_Staff_Coach:
			break;
		default:
			return (null);
		}

		return (card as CoachCard);
	}

	// leadershipType은 강화할 부위입니다.
	public static bool SetLeadershipEnchant(int slotIndex, int leadershipType, bool success)
	{
		// The attempt is recorded first. The flag for the matching leadership part is then set; an
		// unknown type still records the attempt and returns true.
		CoachCard card = GetCoachCard(slotIndex);
		if (card == null) {
			return (false);
		}

		card.AddEnchant(success);

		switch (leadershipType)
		{
		case (int)eItemFeature.LEADERSHIP_ENCHANT_BLASTER_TYPE1:
			card.leadershipType1 = true;
			break;
		case (int)eItemFeature.LEADERSHIP_ENCHANT_BLASTER_TYPE2:
			card.leadershipType2 = true;
			break;
		case (int)eItemFeature.LEADERSHIP_ENCHANT_BLASTER_TYPE3:
			card.leadershipType3 = true;
			break;
		default:
			break;
		}

		return (true);
	}

	public static bool SetLeadershipClear(int slotIndex)
	{
		CoachCard card = GetCoachCard(slotIndex);
		if (card == null) {
			return (false);
		}

		// Resets both the enchant progress and all leadership flags on the cached coach card.
		card.ClearEnchant();
		card.ClearLeadership();

		return (true);
	}

	// ----------------------- 강화비용
	public static uint GetEnchantLevelUpCost(string strKey)
	{
		uint result = 0;
		// Reads the first option of the content row as an int and casts it to uint. int.Parse
		// throws on text that is not an integer.
		ContentsOptionInfo info = UnitySingleton<TableManager>.Instance.GetContentsOption(strKey);
		result = (uint)(int.Parse(info.options[0]));

		return (result);
	}

	public static uint GetEnchantLevelUpCost(PlayerCard playerCard)
	{
		return (GetEnchantLevelUpCost(GetEnchantContentOptionKey(playerCard)));
	}

	public static string GetEnchantContentOptionKey(PlayerCard playerCard)
	{
		// Builds the cost key as LEVELUP_COST, an optional _LIVECARD, then the grade's enum name
		// from its first underscore onward, in upper case. Live grades and Gold, Free Elite and
		// Bronze first map to a base grade.
		string key = "LEVELUP_COST";
		string gradeKey = string.Empty;
		string postKey = string.Empty;
		int findStrIndex = 0;

		eCardGrade gradeNum = (eCardGrade)playerCard.basicInfo.lv;
		switch (gradeNum)
		{
		case eCardGrade.CardGrade_ELITE_LIVE:
			key += "_LIVECARD";
			gradeNum = eCardGrade.CardGrade_ELITE;
			break;
		case eCardGrade.CardGrade_SPECIAL_LIVE:
			key += "_LIVECARD";
			gradeNum = eCardGrade.CardGrade_SPECIAL;
			break;
		case eCardGrade.CardGrade_RARE_LIVE:
			key += "_LIVECARD";
			gradeNum = eCardGrade.CardGrade_RARE;
			break;
		case eCardGrade.CardGrade_GOLD:
		case eCardGrade.CardGrade_FREE_ELITE:
			gradeNum = eCardGrade.CardGrade_ELITE;
			break;
		case eCardGrade.CardGrade_BRONZE:
			gradeNum = eCardGrade.CardGrade_SPECIAL;
			break;
		}

		// Example: CardGrade_RARE_LIVE becomes LEVELUP_COST_LIVECARD_RARE, and CardGrade_GOLD
		// becomes LEVELUP_COST_ELITE. A name with more underscores keeps them all. A value with no
		// enum name has no underscore, so Substring(-1) throws.
		gradeKey = gradeNum.ToString();
		findStrIndex = gradeKey.IndexOf('_');
		gradeKey = gradeKey.Substring(findStrIndex);
		gradeKey = gradeKey.ToUpper();

		postKey = string.Format("{0}{1}", key, gradeKey);

		return (postKey);
	}
}
