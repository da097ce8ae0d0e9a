/*
 * Computes grown stats for prospect batter and pitcher cards and reads league and year data for
 * prospect indexes from the prospect table. GetExtendInfo unpacks a 32-bit appearance word into
 * PROSPECT_BATTER_EXTEND_INFO. GetFakeProspectBatter combines that result with table data to build
 * a card the player does not own. Both growth methods follow one pattern: sum per-level gains up
 * to the current growth level, add a bonus for the number of perfect levels, then write base stats
 * plus gains into the caller's status.
 */
using UnityEngine;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

public class ProspectUtil
{
    /// <summary>
    /// Highest growth level. The growth loops only have cases for levels 1 to 7, so any level above
    /// this adds nothing.
    /// </summary>
    public const int MAX_PROSPECT_GROWTH_LEVEL = 7;

    /// <summary>
    /// Returns false and leaves status untouched for a null card, a non-prospect category or a
    /// grade other than Prospect. Stats are written as the card's base value plus a gain, so the
    /// caller's values are replaced, not added to. An enchant type outside the switch still returns
    /// true but writes nothing.
    /// </summary>
    public static bool GetProspectGrowthAbility(ProspectBatterCard batter, ref BatterStatus status)
    {
        if (batter == null)
            return false;

        int cardCategory = TableManager.ExtractCategoryFromIndex(batter.basicInfo.index);
        if (cardCategory != (int)eCardCategory.Category_Batter_Prospect)
            return false;

        if (batter.Grade != Card.eGrade.Prospect)
            return false;

        // _totalAbil is the larger gain, given to the two stats the enchant type names.
        // _noramlAbil is the gain for the other three.
        int _totalAbil = 0;
        int _noramlAbil = 0;

        // The loop is inclusive and level 0 has no case, so growth level 0 adds nothing. Levels
        // 1-3 and 6-7 add 2/1 when perfect and 1/1 otherwise. Levels 4-5 add 4/2 when perfect and
        // 2/1 otherwise. Example: level 7 with every level perfect gives total 18 and normal 9.
        for (int i = 0; i <= batter.expandInfo.m_growthLv; i++)
        {
            switch (i)
            {
                case 1: case 2: case 3:
                    if (batter.IsGrowthPerfect(i))
                    {  _totalAbil += 2;  _noramlAbil += 1; }
                    else
                    { _totalAbil += 1;  _noramlAbil += 1; }
                    break;
                case 4: case 5:
                    if (batter.IsGrowthPerfect(i))
                    { _totalAbil += 4; _noramlAbil += 2; }
                    else
                    { _totalAbil += 2; _noramlAbil += 1; }
                    break;
                case 6:
                    if (batter.IsGrowthPerfect(i))
                    { _totalAbil += 2; _noramlAbil += 1; }
                    else
                    { _totalAbil += 1; _noramlAbil += 1; }
                    break;
                case 7:
                    if (batter.IsGrowthPerfect(i))
                    { _totalAbil += 2; _noramlAbil += 1; }
                    else
                    { _totalAbil += 1; _noramlAbil += 1; }
                    break;
            }
        }

        // Adds a bonus to both gains by perfect count: 5 adds 2, 6 adds 3, 7 adds 4, and any other
        // count adds nothing. With a count of 7, the example becomes 22 and 13.
        if (batter.GetPerfectCount() == 5)
        {
            _totalAbil += 2;
            _noramlAbil += 2;
        }
        else if (batter.GetPerfectCount() == 6)
        {
            _totalAbil += 3;
            _noramlAbil += 3;
        }
        else if (batter.GetPerfectCount() == 7)
        {
            _totalAbil += 4;
            _noramlAbil += 4;
        }

        // Example: POW_THR with gains 5 and 3 raises power and thro by 5, and contact, speed and
        // defense by 3.
        switch ((eGrowthBatterType)batter.basicInfo.enchantType)
        {
            case eGrowthBatterType.GrowthBatterType_POW_THR:
                {
                    status.power = batter.status.power + _totalAbil;
                    status.contact = batter.status.contact + _noramlAbil;
                    status.speed = batter.status.speed + _noramlAbil;
                    status.defense = batter.status.defense + _noramlAbil;
                    status.thro = batter.status.thro + _totalAbil;
                }
                break;
            case eGrowthBatterType.GrowthBatterType_POW_SPD:
                {
                    status.power = batter.status.power + _totalAbil;
                    status.contact = batter.status.contact + _noramlAbil;
                    status.speed = batter.status.speed + _totalAbil;
                    status.defense = batter.status.defense + _noramlAbil;
                    status.thro = batter.status.thro + _noramlAbil;
                }
                break;
            case eGrowthBatterType.GrowthBatterType_POW_DEF:
                {
                    status.power = batter.status.power + _totalAbil;
                    status.contact = batter.status.contact + _noramlAbil;
                    status.speed = batter.status.speed + _noramlAbil;
                    status.defense = batter.status.defense + _totalAbil;
                    status.thro = batter.status.thro + _noramlAbil;
                }
                break;
            case eGrowthBatterType.GrowthBatterType_CON_THR:
                {
                    status.power = batter.status.power + _noramlAbil;
                    status.contact = batter.status.contact + _totalAbil;
                    status.speed = batter.status.speed + _noramlAbil;
                    status.defense = batter.status.defense + _noramlAbil;
                    status.thro = batter.status.thro + _totalAbil;
                }
                break;
            case eGrowthBatterType.GrowthBatterType_CON_SPD:
                {
                    status.power = batter.status.power + _noramlAbil;
                    status.contact = batter.status.contact + _totalAbil;
                    status.speed = batter.status.speed + _totalAbil;
                    status.defense = batter.status.defense + _noramlAbil;
                    status.thro = batter.status.thro + _noramlAbil;
                }
                break;
            case eGrowthBatterType.GrowthBatterType_CON_DEF:
                {
                    status.power = batter.status.power + _noramlAbil;
                    status.contact = batter.status.contact + _totalAbil;
                    status.speed = batter.status.speed + _noramlAbil;
                    status.defense = batter.status.defense + _totalAbil;
                    status.thro = batter.status.thro + _noramlAbil;
                }
                break;
        }

        return true;
    }

    /// <summary>
    /// Same guards and return rules as the batter overload, checked against the pitcher prospect
    /// category.
    /// </summary>
    public static bool GetProspectGrowthAbility(ProspectPitcherCard pitcher, ref PitcherStatus status)
    {
        if (pitcher == null)
            return false;

        int cardCategory = TableManager.ExtractCategoryFromIndex(pitcher.basicInfo.index);
        if (cardCategory != (int)eCardCategory.Category_Pitcher_Prospect)
            return false;

        if (pitcher.Grade != Card.eGrade.Prospect)
            return false;

        int _totalAbil = 0;
        int _noramlAbil = 0;

        // Same level walk as the batter, except that levels 4 and 5 add 4/4 when perfect and 2/2
        // otherwise. Example: level 7 with every level perfect gives 18 and 13, and a perfect
        // count of 7 raises that to 22 and 17.
        for (int i = 0; i <= pitcher.expandInfo.m_growthLv; i++)
        {
            switch (i)
            {
                case 1: case 2: case 3:
                    if (pitcher.IsGrowthPerfect(i))
                    { _totalAbil += 2; _noramlAbil += 1; }
                    else
                    { _totalAbil += 1; _noramlAbil += 1; }
                    break;
                case 4: case 5:
                    if (pitcher.IsGrowthPerfect(i))
                    { _totalAbil += 4; _noramlAbil += 4; }
                    else
                    { _totalAbil += 2; _noramlAbil += 2; }
                    break;
                case 6:
                    if (pitcher.IsGrowthPerfect(i))
                    { _totalAbil += 2; _noramlAbil += 1; }
                    else
                    { _totalAbil += 1; _noramlAbil += 1; }
                    break;
                case 7:
                    if (pitcher.IsGrowthPerfect(i))
                    { _totalAbil += 2; _noramlAbil += 1; }
                    else
                    { _totalAbil += 1; _noramlAbil += 1; }
                    break;
            }
        }

        if (pitcher.GetPerfectCount() == 5)
        {
            _totalAbil += 2;
            _noramlAbil += 2;
        }
        else if (pitcher.GetPerfectCount() == 6)
        {
            _totalAbil += 3;
            _noramlAbil += 3;
        }
        else if (pitcher.GetPerfectCount() == 7)
        {
            _totalAbil += 4;
            _noramlAbil += 4;
        }

        // Pitch slot 0 always gets the larger gain. This line runs for every enchant type, so
        // status.stuff needs at least one entry even when the switch below matches nothing.
        status.stuff[0].status = pitcher.status.stuff[0].status + _totalAbil;

        // The enchant type picks one more slot among 1-5 for the larger gain: slot 2 for D1/D2,
        // slot 1 for A1/A2, slot 3 for W1/W2, and slot 4 for X1/X2, C and Z. Both status arrays
        // need six entries for these cases.
        switch ((eGrowthPitcherType)pitcher.basicInfo.enchantType)
        {
            case eGrowthPitcherType.GrowthPitcherType_D1: case eGrowthPitcherType.GrowthPitcherType_D2:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _noramlAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _totalAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _noramlAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _noramlAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
            case eGrowthPitcherType.GrowthPitcherType_A1: case eGrowthPitcherType.GrowthPitcherType_A2:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _totalAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _noramlAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _noramlAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _noramlAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
            case eGrowthPitcherType.GrowthPitcherType_X1: case eGrowthPitcherType.GrowthPitcherType_X2:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _noramlAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _noramlAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _noramlAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _totalAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
            case eGrowthPitcherType.GrowthPitcherType_W1: case eGrowthPitcherType.GrowthPitcherType_W2:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _noramlAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _noramlAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _totalAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _noramlAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
            case eGrowthPitcherType.GrowthPitcherType_C:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _noramlAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _noramlAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _noramlAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _totalAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
            case eGrowthPitcherType.GrowthPitcherType_Z:
                {
                    status.stuff[1].status = pitcher.status.stuff[1].status + _noramlAbil;
                    status.stuff[2].status = pitcher.status.stuff[2].status + _noramlAbil;
                    status.stuff[3].status = pitcher.status.stuff[3].status + _noramlAbil;
                    status.stuff[4].status = pitcher.status.stuff[4].status + _totalAbil;
                    status.stuff[5].status = pitcher.status.stuff[5].status + _noramlAbil;
                }
                break;
        }

        return true;
    }


    /// <summary>
    /// Only prospect pitcher and batter indexes are considered: their team number is read from the
    /// prospect table and reduced modulo 1000. With AppManager.IsTaiwan false, the result is true
    /// below 50; with it true, only 51 to 99 give true. Example: team 1023 gives 23, which is true
    /// in the first case and false in the second, while 50 is false in both. A missing row or any
    /// other category gives false.
    /// </summary>
    public static bool IsKBOLeague(int cardIndex)
    {
        int category = TableManager.ExtractCategoryFromIndex(cardIndex);
        if (category == (int)eCardCategory.Category_Pitcher_Prospect)
        {
            ProspectInfoPitcher prospect = UnitySingleton<TableManager>.Instance.prospectTable.GetProspectInfoPitcher(cardIndex);
            if (prospect == null)
                return false;

            if (AppManager.IsTaiwan == false)
            {
                if ((prospect.team % 1000) < 50)
                    return true;
                else
                    return false;
            }
            else
            {
                if ((prospect.team % 1000) > 50 &&
                   (prospect.team % 1000) < 100)
                    return true;
                else
                    return false;
            }
        }
        else if (category == (int)eCardCategory.Category_Batter_Prospect)
        {
            ProspectInfoBatter prospect = UnitySingleton<TableManager>.Instance.prospectTable.GetProspectInfoBatter(cardIndex);
            if (prospect == null)
                return false;

            if (AppManager.IsTaiwan == false)
            {
                if ((prospect.team % 1000) < 50)
                    return true;
                else
                    return false;
            }
            else
            {
                if ((prospect.team % 1000) > 50 &&
                   (prospect.team % 1000) < 100)
                    return true;
                else
                    return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads the year from the pitcher or batter prospect row chosen by the index's category. Any
    /// other category, or a missing row, gives 0.
    /// </summary>
    public static int GetYear(int cardIndex)
    {
        int category = TableManager.ExtractCategoryFromIndex(cardIndex);
        if (category == (int)eCardCategory.Category_Pitcher_Prospect)
        {
            ProspectInfoPitcher prospect = UnitySingleton<TableManager>.Instance.prospectTable.GetProspectInfoPitcher(cardIndex);
            if (prospect == null)
                return 0;

            return prospect.year;
        }
        else if (category == (int)eCardCategory.Category_Batter_Prospect)
        {
            ProspectInfoBatter prospect = UnitySingleton<TableManager>.Instance.prospectTable.GetProspectInfoBatter(cardIndex);
            if (prospect == null)
                return 0;

            return prospect.year;
        }

        return 0;
    }

    /// <summary>
    /// Fields are packed from the low bit up: hair in bits 0-4, eye type 5-7, eye color 8-9, beard
    /// type 10-12, beard color 13-14, glasses 15-16, pose 17-21, skin 22-23, weather 24-26, bats
    /// 27-28 and sub bats bit 29. Bits 30 and 31 are not read. Example: 0x25 gives hair 5 and eye
    /// type 1, with every other field 0.
    /// </summary>
    public static PROSPECT_BATTER_EXTEND_INFO GetExtendInfo(uint extendInfo)
    {
        PROSPECT_BATTER_EXTEND_INFO info = new PROSPECT_BATTER_EXTEND_INFO();
        info.m_hair = (byte)(extendInfo & 0x1f);				// 5
        info.m_eyeType = (byte)((extendInfo >> 5) & 0x7);		// 3
        info.m_eyeColor = (byte)((extendInfo >> 8) & 0x3);		// 2
        info.m_beardType = (byte)((extendInfo >> 10) & 0x7);	// 3
        info.m_beardColor = (byte)((extendInfo >> 13) & 0x3);	// 2
        info.m_glasses = (byte)((extendInfo >> 15) & 0x3);		// 2
        info.m_pose = (byte)((extendInfo >> 17) & 0x1f);		// 5
        info.m_skin = (byte)((extendInfo >> 22) & 0x3);			// 2
        info.m_weather = (byte)((extendInfo >> 24) & 0x7);		// 3
        info.m_bats = (byte)((extendInfo >> 27) & 0x3);			// 2
        info.m_subBats = (byte)((extendInfo >> 29) & 0x1);		// 1

        return info;
    }

    /// <summary>
    /// Returns false as soon as one tested field is non-zero, and true when all of them are zero,
    /// as for GetExtendInfo(0).
    /// </summary>
    public static bool IsExtendInfoEmpty(PROSPECT_BATTER_EXTEND_INFO info)
    {
        if (info.m_hair != 0 ||
            info.m_eyeType != 0 ||
            info.m_eyeColor != 0 ||
            info.m_beardType != 0 ||
            info.m_glasses != 0 ||
            info.m_pose != 0 ||
            info.m_skin != 0 ||
            info.m_weather != 0 ||
            info.m_bats != 0 ||
            info.m_subBats != 0)
            return false;

        return true;
    }

    /// <summary>
    /// Builds card info and an unowned ProspectBatterCard for a batter prospect index. A
    /// non-batter-prospect index, index 0 or UID 0 returns at once and leaves both ref arguments as
    /// they were.
    /// </summary>
    public static void GetFakeProspectBatter(ref Card batter, ref PlayerCardInfo cardInfo,
    int cardIndex, ulong UID, int newName, PROSPECT_BATTER_EXTEND_INFO extendInfo)
    {
        if (TableManager.IsProspectCardBatterIndex(cardIndex) == false)
            return;

        if (cardIndex == 0)
            return;

        if (UID == 0)
            return;

        // cardInfo is replaced before the prospect table lookup. If that lookup fails, the caller
        // keeps this partly filled info, while batter stays as it was.
        cardInfo = new PlayerCardInfo();
        cardInfo.basic.name = UnitySingleton<TableManager>.Instance.GetCardName(UID, cardIndex, newName);
        cardInfo.basic.lv = (int)eCardGrade.CardGrade_ROOKIE_PROSPECT;
        cardInfo.basic.index = cardIndex;
        cardInfo.basic.weather = extendInfo.m_weather;
        cardInfo.basic.hair = extendInfo.m_hair;
        // Eye type, eye color, skin (stored as race) and pose are stored one higher than the
        // packed value, so a packed 0 becomes 1. Hair, beard, glasses and weather are copied
        // unchanged.
        cardInfo.basic.eyeType = extendInfo.m_eyeType + 1;
        cardInfo.basic.eyeColor = extendInfo.m_eyeColor + 1;
        cardInfo.basic.beardType = extendInfo.m_beardType;
        cardInfo.basic.beardColor = extendInfo.m_beardColor;
        cardInfo.basic.glass = extendInfo.m_glasses;
        cardInfo.basic.race = extendInfo.m_skin + 1;
        cardInfo.basic.pose = extendInfo.m_pose + 1;

        cardInfo.basic.potential[0] = 0;
        cardInfo.basic.potential[1] = 0;
        cardInfo.basic.potential[2] = 0;

        // Packed bats 0, 1 and 2 map to 1, 2 and 3. The remaining 2-bit value, 3, falls to the
        // default of 1.
        switch (extendInfo.m_bats)
        {
            case 0: cardInfo.basic.mainBats = 1; break;
            case 1: cardInfo.basic.mainBats = 2; break;
            case 2: cardInfo.basic.mainBats = 3; break;
            default: cardInfo.basic.mainBats = 1; break;
        }

        // Sub bats is a single bit: 0 gives 4 and 1 gives 7.
        if (extendInfo.m_subBats == 0)
            cardInfo.basic.subBats = 4;
        else
            cardInfo.basic.subBats = 7;

        ProspectInfoBatter prospect = UnitySingleton<TableManager>.Instance.prospectTable.GetProspectInfoBatter(cardIndex);
        if (prospect == null)
            return;

        // Year, team and position come from the prospect row. The uniform and league are then
        // looked up from team data keyed by them, and both league codes get the same value.
        cardInfo.basic.year = prospect.year;
        cardInfo.basic.teamIndex = prospect.team;
        cardInfo.basic.position = prospect.position;
        cardInfo.basic.uniform = UnitySingleton<TableManager>.Instance.GetTeamUniform(cardInfo.basic.year, cardInfo.basic.teamIndex);
        cardInfo.basic.leagueCode = UnitySingleton<TableManager>.Instance.GetTeamInfo(cardInfo.basic.teamIndex).leagueIndex;
        cardInfo.basic.leagueCode2 = cardInfo.basic.leagueCode;

        // The card sits in slot 0 with a new BatterStatus and is flagged as not owned, not
        // expired, not bought with cash and not default.
        ProspectBatterCard fakeProspectBatter = new ProspectBatterCard(4);
        fakeProspectBatter.index = (uint)cardIndex;
        fakeProspectBatter.UpdateBasicInfo(cardInfo.basic);
        fakeProspectBatter.slotIdx = 0;
        fakeProspectBatter.uniqueId = UID;
        fakeProspectBatter.status = new BatterStatus();
        fakeProspectBatter.currentPosition = (eCardPosition)cardInfo.basic.position;
        fakeProspectBatter.IsExpired = false;
        fakeProspectBatter.IsByCash = false;
        fakeProspectBatter.IsOwned = false;
        fakeProspectBatter.IsDefault = false;
        fakeProspectBatter.aniType = 0;

        // batter is assigned only here, after every earlier step has completed.
        batter = fakeProspectBatter;
    }
}
