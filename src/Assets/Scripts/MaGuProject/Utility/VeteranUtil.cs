/*
 * Works out the veteran values of player cards: innate ability bonuses, description text, whether
 * a card can become a veteran, and how many points a card gains when another card is fed to it.
 * Cards are found either in the static table by card index, through GetCardInfo(cardIndex, 0), or
 * in the player's inventory by slot index, through CardManager. The single-value getters return 0
 * when the table has no such card. GetExpectedPoint and GetResultPoint read the attributes of two
 * slot cards and pass them to GetVeteranPoint, which does only arithmetic. SetVeteran,
 * SetPlayerCardToVeteran and the SetVeteranPoint overloads write results back into a PlayerCard's
 * veteran state.
 */
using System.Collections.Generic;

public class VeteranUtil
{
    /// <summary>
    /// Chooses which reserve list GetVeteranFoodCardList reads. Any value other than BATTER or
    /// PITCHER reads the staff list.
    /// </summary>
    public enum eFoodCardType
    {
        BATTER,
        PITCHER,
        STAFF
    }

    /// <summary>
    /// Names the base amounts and bonus percentages that GetVeteranPoint uses. That method writes
    /// them as literal numbers, so changing a value here does not change its result.
    /// </summary>
    public enum eVeteranPoint
    {
        Grade_RARE_POINT = 30,
        Grade_LEGEND_POINT = 150,
        Grade_ELITE_POINT = 11000,
        Grade_BLACK_POINT = 41000,

        Grade_CHEER_POINT = 15,

        SAME_POS_POINT = 10,
        SAME_TEAM_POINT = 20,
        SAME_SIDX_POINT = 30,
        SAME_INDEX_POINT = 150,

        ENCHANT_2LV_POINT = 20,
        ENCHANT_5LV_POINT = 30,
        ENCHANT_6LV_POINT = 150,
        ENCHANT_7LV_POINT = 200,

        VETERAN_CARD_POINT = 600,
    }


    // 투수 : 투구별 선천 강화, 타자 : 능력별 선천 강화
    public static int GetPlusAbility(PlayerCardInfo pCard, ePlayerAbility ability, ePlayerAbility growthType1, ePlayerAbility growthType2)
    {
        // The checks run in this order. A null card or PlayerAbil_NONE gives 0. For any ability
        // except PlayerAbil_CONT, an elite grade gives 1 and a black grade gives 2, whatever the
        // growth types are. Otherwise the result is 1 if the ability is neither growth type, and 0
        // if it is one of them. Example: for an ordinary card with growth types POW and CON, SPD
        // gives 1 and POW gives 0.
        if (pCard == null) { return 0; }
        if (ability == ePlayerAbility.PlayerAbil_NONE) { return 0; }
        if (ability != ePlayerAbility.PlayerAbil_CONT)
        {
            if (TableManager.IsEliteCard(pCard.basic.lv)) return 1;
            if (TableManager.IsBlackCard(pCard.basic.lv)) return 2;
        }
        if(ability != growthType1 && ability != growthType2)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Adds the bonus to all five batting stats through ref, so the caller's status changes. None
    /// of these five is PlayerAbil_CONT, so an elite card gains 1 on each and a black card gains 2
    /// on each.
    /// </summary>
    public static void GetPlusAbility(PlayerCardInfo pCard, ePlayerAbility growthType1, ePlayerAbility growthType2, ref BatterStatus status)
    {
        status.power += GetPlusAbility(pCard, ePlayerAbility.PlayerAbil_POW, growthType1, growthType2);
        status.contact += GetPlusAbility(pCard, ePlayerAbility.PlayerAbil_CON, growthType1, growthType2);
        status.speed += GetPlusAbility(pCard, ePlayerAbility.PlayerAbil_SPD, growthType1, growthType2);
        status.thro += GetPlusAbility(pCard, ePlayerAbility.PlayerAbil_THRO, growthType1, growthType2);
        status.defense += GetPlusAbility(pCard, ePlayerAbility.PlayerAbil_DEF, growthType1, growthType2);
    }

    /// <summary>
    /// Every pitch slot, slot 0 included, has its index cast to an ability and gets its bonus
    /// added. A slot whose index equals PlayerAbil_NONE gains 0.
    /// </summary>
    public static void GetPlusAbility(PlayerCardInfo pCard, ePlayerAbility growthType1, ePlayerAbility growthType2, ref PitcherStatus status)
    {
        for(int i = 0; i < status.stuff.Length; ++i)
        {
            status.stuff[i].status += GetPlusAbility(pCard, (ePlayerAbility)status.stuff[i].index, growthType1, growthType2);
        }
    }

    // 베테랑 추가 텍스트 출력, 인덱스에 따라서 선천 강화를 체크하여 텍스트 문자열을 반환합니다.
    public static string GetVeteranAbilText(int cardIndex)
    {
        // Returns the empty string if the card index is not in the table. Elite and black grades
        // get one fixed text whatever their category. For other grades, category 2 uses the
        // enchant type and category 1 uses the pitch list.
        string pText = string.Empty;
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if (pCard == null)
        {
            return pText;
        }

        int category = TableManager.ExtractCategoryFromIndex(cardIndex);
        int enchantType = pCard.basic.enchantType;
        int grade = pCard.basic.lv;

        if (TableManager.IsEliteCard(grade))
        {
            pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_ELITE");
        }
        else if(TableManager.IsBlackCard(grade))
        {
            pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_BLACK");
        }
        else if ( category == 2 )//batter
        {

            // The string key is the prefix plus the enum member's name, for example
            // "VETERAN_ABIL_TEXT_enchantType_PowTho". An enchant type not listed here leaves the
            // text empty.
            switch ((MaGuClientEnums.eEnchantType)enchantType)
            {
                case MaGuClientEnums.eEnchantType.enchantType_PowTho:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_PowTho.ToString());
                    break;
                case MaGuClientEnums.eEnchantType.enchantType_PowSpd:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_PowSpd.ToString());
                    break;
                case MaGuClientEnums.eEnchantType.enchantType_PowDef:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_PowDef.ToString());
                    break;
                case MaGuClientEnums.eEnchantType.enchantType_ConTho:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_ConTho.ToString());
                    break;
                case MaGuClientEnums.eEnchantType.enchantType_ConSpd:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_ConSpd.ToString());
                    break;
                case MaGuClientEnums.eEnchantType.enchantType_ConDef:
                    pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_ABIL_TEXT_" + MaGuClientEnums.eEnchantType.enchantType_ConDef.ToString());
                    break;
            }
        }
        else if ( category == 1)//pitcher
        {
            // Scans pitch slots 1 to 5 only, so the pitcher's stuff array needs at least 6
            // entries. A pitch is listed when its enchant type is neither None nor the card's own
            // enchantType. isEmpty turns true after the first entry, so later entries get a ", "
            // before them. Two such pitches A and B give "A + 1, B + 1".
            PitcherStatus pitcherStatus = new PitcherStatus(pCard.pitcher);
            bool isEmpty = false;
            for (int i = 1; i < 6; ++i)
            {
                StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(pitcherStatus.stuff[i].index);
                if (stuffInfo == null) { continue; }
                MaGuClientEnums.eEnchantType stuffType = stuffInfo.GetEnchatType();

                if (stuffType == (MaGuClientEnums.eEnchantType)enchantType || stuffType == MaGuClientEnums.eEnchantType.enchantType_None )
                {
                    continue;
                }

                if (!isEmpty)
                {
                    pText += stuffInfo.stuffName + " + 1";
                    isEmpty = true;
                }
                else
                {
                    pText += ", " + stuffInfo.stuffName + " + 1";

                }
            }
        }

        return pText;
    }

    // 베테랑 추가 텍스트 출력, 인덱스에 따라서 적/상 궁합을 체크하여 텍스트 문자열을 반환합니다.
    public static string GetVeteranWeatherText(int cardIndex)
    {
        // The bonus text is the default, and it is also what comes back when the card is not
        // found. The penalty text is used only for the weather pairs (1,2), (2,1), (3,4) and
        // (4,3).
        string pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_WEATHER_TEXT_BONUS");
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if (pCard == null) { return pText; }

        int weather = pCard.basic.weather;
        int weather2 = pCard.basic.weather2;
        bool isIncorrect = false;

        switch (weather)
        {
            case 1:
                if (weather2 == 2) { isIncorrect = true; } break;
            case 2:
                if (weather2 == 1) { isIncorrect = true; } break;
            case 3:
                if (weather2 == 4) { isIncorrect = true; } break;
            case 4:
                if (weather2 == 3) { isIncorrect = true; } break;
        }

        if(isIncorrect) { pText = UnitySingleton<StringManager>.Instance.Get("VETERAN_WEATHER_TEXT_PENALTY"); }
        return pText;
    }

    /// <summary>
    /// Returns true only for 1, 2, 3 or 4; 0, negative numbers and anything above 4 give false.
    /// </summary>
    public static bool IsCorrectVeteranWeather( int weather2 )
    {
        switch (weather2)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                return true;
        }
        return false;
    }

    // 베테랑카드로 등록 가능한 카드인지 체크합니다.
    public static bool IsVeteranEnableCard( int cardIndex )
    {
        // A card index not in the table gives false before the grade and potential checks run.
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if(pCard == null) { return false; }
        return IsVeteranEnableCard(pCard);
    }

    public static bool IsVeteranEnableCard(PlayerCardInfo pCard)
    {
        // pCard must not be null, because its basic data is read at once.
        return IsVeteranEnableCard(pCard.basic.lv, pCard.basic.potential2);
    }

    public static bool IsVeteranEnableCard(PlayerCard card)
    {
        return IsVeteranEnableCard(card.basicInfo.lv, card.basicInfo.potential2);
    }

    /// <summary>
    /// The three LIVE grades are turned down first. After that, the grade must pass one of the
    /// rare, legend, elite or black checks, and poten2 must not be 0. A rare card with poten2 equal
    /// to 0 therefore gives false.
    /// </summary>
    public static bool IsVeteranEnableCard(int grade, int poten2)
    {
        switch ((MaGuPacketLib.Enum.eCardGrade)grade)
        {
            case MaGuPacketLib.Enum.eCardGrade.CardGrade_SPECIAL_LIVE:
            case MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE_LIVE:
            case MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE_LIVE: return false;
        }

        bool isEnableGrade = false;
        if (TableManager.IsRareCard(grade)) { isEnableGrade = true; }
        else if (TableManager.IsLegendCard(grade)) { isEnableGrade = true; }
        else if (TableManager.IsEliteCard(grade)) { isEnableGrade = true; }
        else if (TableManager.IsBlackCard(grade)) { isEnableGrade = true; }

        if (isEnableGrade == false) { return false; }
        if (poten2 == 0) { return false; }

        return true;
    }

    /// <summary>
    /// Builds a new list on each call and keeps the reserve order. An entry is dropped if it is not
    /// a BasicInfoCard or if IsVeteranFoodEnable is false.
    /// </summary>
    public static List<BasicInfoCard> GetVeteranFoodCardList( eFoodCardType type )
    {
        List<Card> resLst = null;
        if(type == eFoodCardType.BATTER)
        {
            resLst = UnitySingleton<CardManager>.Instance.GetReserveBatterCardList();
        }
        else if(type == eFoodCardType.PITCHER)
        {
            resLst = UnitySingleton<CardManager>.Instance.GetReservePitcherCardList();
        }
        else
        {
            resLst = UnitySingleton<CardManager>.Instance.GetReserveStaffCardList();
        }

        List<BasicInfoCard> resCardLst = new List<BasicInfoCard>();
        for(int i = 0; i < resLst.Count; ++i)
        {
            BasicInfoCard card = resLst[i] as BasicInfoCard;
            if(card == null) { continue; }
            if( card.IsVeteranFoodEnable == false ) { continue; }
            resCardLst.Add(card);
        }

        return resCardLst;
    }

    /// <summary>
    /// Fills the veteran point up to the grade's maximum and marks the card as enchanted. Nothing
    /// happens if the slot is empty or does not hold a PlayerCard. A grade that GetMaxPoint does
    /// not list sets the point to 0.
    /// </summary>
    public static void SetVeteran( int slotIndex )
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (basicCard == null) { return; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if (playerCard == null) { return; }

        playerCard.veteran.point = GetMaxPoint(slotIndex);
        playerCard.veteran.enchanted = true;
    }


    // C 유틸리티

    public static int GetGrade(int cardIndex)
    {
        // Each of these getters returns 0 for an index that is not in the table.
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if(pCard == null) { return 0; }
        return pCard.basic.lv;
    }
    public static int GetWeater(int cardIndex)
    {
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if (pCard == null) { return 0; }
        return pCard.basic.weather2;
    }
    public static int GetPoten(int cardIndex)
    {
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if (pCard == null) { return 0; }
        return pCard.basic.potential2;
    }
    public static int GetEnchantType(int cardIndex)
    {
        PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
        if (pCard == null) { return 0; }
        return pCard.basic.enchantType;
    }

    /// <summary>
    /// The maximum depends only on the grade number: 3 gives 600, 11 gives 2500, 4 or 40 gives
    /// 45000, and 50 or 57 gives 180000. Any other grade, an empty slot or a card that is not a
    /// BasicInfoCard gives 0.
    /// </summary>
    public static uint GetMaxPoint(int slotIndex)
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (basicCard == null) { return 0; }

        BasicInfoCard card = basicCard as BasicInfoCard;
        if (card == null) { return 0; }

        switch(card.basicInfo.lv)
        {
            case 3: return 600;
            case 11: return 2500;
            case 4:
            case 40: return 45000;
            case 50:
            case 57: return 180000;
        }
        return 0;
    }

    public static uint GetCurrentPoint( int slotIndex )
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (basicCard == null) { return 0; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if (playerCard == null) { return 0; }

        return playerCard.veteran.point;
    }

    /// <summary>
    /// The slot must hold a card, because its index is read before any null check. Cards whose
    /// index is not a player card give false before the cast.
    /// </summary>
    public static bool IsVeteran(int slotIndex)
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (TableManager.IsPlayerCard((int)basicCard.index) == false) { return false; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if(playerCard == null) { return false; }

        return playerCard.IsVeteran;
    }

    /// <summary>
    /// Both slots must hold BasicInfoCard entries, because their basic data is read without a null
    /// check.
    /// </summary>
    public static int GetResultPoint(int target, int source, ref float lucky)
    {
        Card targetCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(target);
        Card sourceCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(source);

        BasicInfoCard pTarget = targetCard as BasicInfoCard;
        BasicInfoCard pSource = sourceCard as BasicInfoCard;

        int targetTeam = pTarget.basicInfo.teamIndex;
        int targetYear = pTarget.basicInfo.year;
        int targetGrade = pTarget.basicInfo.lv;
        int targetSindex = pTarget.basicInfo.sindex;
        int targetIndex = pTarget.basicInfo.index;
        int targetPos = pTarget.basicInfo.position;

        // Team numbers above 4000 have 4000 taken off before any comparison, so 4018 is compared
        // as 18.
        int sourceTeam = pSource.basicInfo.teamIndex > 4000 ? pSource.basicInfo.teamIndex - 4000 : pSource.basicInfo.teamIndex;
        int sourceYear = pSource.basicInfo.year;
        int sourceGrade = pSource.basicInfo.lv;
        int sourceSindex = pSource.basicInfo.sindex;
        int sourceIndex = pSource.basicInfo.index;
        int sourcePos = pSource.basicInfo.position;

        bool sourceVeteran = IsVeteran(source);
        MaGuPacketLib.Enum.eCardType sourceType = TableManager.GetCardType(pSource.basicInfo.index);
        int sourceEnchant = 0;

        // Enchant level is read from PlayerCard for categories 1 and 2 and from CoachCard for 71
        // and 72. Category 81 instead forces the card type to CHEER. Every other category keeps an
        // enchant level of 0.
        switch(TableManager.ExtractCategoryFromIndex(sourceIndex))
        {
            case 1:
            case 2:
                PlayerCard player = sourceCard as PlayerCard;
                sourceEnchant = player.enchant.level;
                break;

            case 71:
            case 72:
                CoachCard coach = sourceCard as CoachCard;
                sourceEnchant = coach.enchant.level;
                break;

            case 81:
                sourceType = MaGuPacketLib.Enum.eCardType.CardType_CHEER;
                break;
        }

        return GetVeteranPoint(sourceTeam, sourceYear, sourceGrade, sourceSindex, sourceIndex, sourcePos, (int)sourceType,
            targetTeam, targetYear, targetGrade, targetSindex, targetIndex, targetPos, sourceEnchant, sourceVeteran, ref lucky, false, false);
    }

    /// <summary>
    /// Gives the same number as GetResultPoint and throws away the lucky value.
    /// </summary>
    public static int GetExpectedPoint(int target, int source)
    {
        float lucky = 0;
        return GetResultPoint(target, source, ref lucky);
    }

    // source : 먹일 카드, target : 먹는 카드.
    public static int GetVeteranPoint(int sourceTeam, int sourceYear, int sourceGrade, int sourceSindex, int sourceIndex, int sourcePos, int sourceType,
        int targetTeam, int targetYear, int targetGrade, int targetSindex, int targetIndex, int targetPos, int sourceEnchant, bool sourceVeteran, ref float lucky, bool first,  bool isCheat = false)
    {
        // maxPoint starts as the base amount. The bonus total is multiplied by 0.01, so each unit
        // is one percent of the base. The result is the base plus the rounded bonus share with its
        // fraction cut off. Example: a grade 11 source (base 150) fed to a grade 11 target with
        // the same sindex, year, team and position gets 30+150+10+20 = 210, so 150 + 315 = 465.
        int maxPoint = 0;
        int permil = 0;

        // Types 6 and 7 use a fixed base and ignore grade, sindex, position and veteran status.
        // Only an enchant level above 2 adds 20 for them.
        if (sourceType == 6 || sourceType == 7)
        {
            switch (sourceType)
            {
                case 6: maxPoint = 30; break;
                case 7: maxPoint = 15; break; //텀블러는 15점
            }

            if (sourceEnchant > 2)
            {
                permil += 20;
            }
        }
        else
        {
            // A grade not listed here leaves the base at 0, so the result is 0 whatever bonuses
            // are added.
            switch (sourceGrade)
            {
                case 3: maxPoint = 30; break;
                case 11: maxPoint = 150; break;
                case 4:
                case 40: maxPoint = 11000; break;
                case 50: maxPoint = 41000; break;
            }
            if (sourceSindex == targetSindex) permil += 30;
            // The extra 150 needs the same sindex, year and team. A source of grade 4 or 40
            // qualifies against any target of grade 4 or 40; every other grade needs the target's
            // grade to be equal.
            if ( sourceSindex == targetSindex && sourceYear == targetYear && sourceTeam == targetTeam)
            {
                if (sourceGrade == 4 || sourceGrade == 40)
                {
                    if (targetGrade == 4 || targetGrade == 40)
                    {
                        permil += 150;
                    }
                }
                else if( targetGrade == sourceGrade )
                {
                    permil += 150;
                }
            }

            if (sourcePos == targetPos) permil += 10;

            switch (sourceEnchant)
            {
                case 5: permil += 30; break;
                case 6: permil += 150; break;
                case 7: permil += 200; break;
            }

            if (sourceVeteran) permil += 600;
        }

        // Adds 20 when one side is team 23 and the other is 18, 19 or 21, whichever side is the
        // source. The next block does the same for teams 105 and 136.
        if (targetTeam == 23)
        {
            if (sourceTeam == 18 || sourceTeam == 19 || sourceTeam == 21) permil += 20;
        }
        else if (sourceTeam == 18 || sourceTeam == 19 || sourceTeam == 21)
        {
            if (targetTeam == 23) permil += 20;
        }
        else if (sourceTeam == 23)
        {
            if (targetTeam == 18 || targetTeam == 19 || targetTeam == 21) permil += 20;
        }

        if (targetTeam == 105)
        {
            if (sourceTeam == 136) permil += 20;
        }
        else if (targetTeam == 136 && sourceTeam == 105)
        {
            permil += 20;
        }

        if (sourceTeam == targetTeam) permil += 20;

        // The cast to int cuts off fractions. A type 7 source with enchant 3 and an unrelated team
        // gives 15×0.20 = 3, so 18. Base 15 with a bonus of 30 gives 4.5, which is cut to 4, so
        // 19.
        double row = maxPoint * System.Math.Round(permil * 0.01f, 2);
        maxPoint += (int)System.Math.Round(row, 2);

        return maxPoint;
    }

    /// <summary>
    /// Marks the card as enchanted but leaves its point as it is, unlike SetVeteran. It gives false
    /// when the slot is empty or does not hold a PlayerCard.
    /// </summary>
    public static bool SetPlayerCardToVeteran(int slotIndex)
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (basicCard == null) { return false; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if (playerCard == null) { return false; }

        playerCard.veteran.enchanted = true;
        return true;
    }

    /// <summary>
    /// Applies the server's veteran values to the card in the batter's slot. It does nothing when
    /// that slot holds no PlayerCard.
    /// </summary>
    public static void SetVeteranPoint(MaGuPacketLib.PktStruct.BATTER_CARD batter)
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(batter.m_cardInfo.m_slotIdx);
        if (basicCard == null) { return; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if (playerCard == null) { return; }

        playerCard.veteran.SetVeteranPoint(batter.m_expandInfo.m_veteranPoint, batter.m_expandInfo.m_extend_veteranpoint);
    }

    /// <summary>
    /// Does the same for a pitcher packet, finding the card through the pitcher's slot index.
    /// </summary>
    public static void SetVeteranPoint(MaGuPacketLib.PktStruct.PITCHER_CARD pitcher)
    {
        Card basicCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(pitcher.m_cardInfo.m_slotIdx);
        if (basicCard == null) { return; }

        PlayerCard playerCard = basicCard as PlayerCard;
        if (playerCard == null) { return; }

        playerCard.veteran.SetVeteranPoint(pitcher.m_expandInfo.m_veteranPoint, pitcher.m_expandInfo.m_extend_veteranpoint);
    }
}
