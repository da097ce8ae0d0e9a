/*
 * Applies coach-training bonuses to batter and pitcher stat blocks and answers which trainings
 * apply to a card or pitch. Table rows come from the TableManager singleton: GetCoachTrainingAbil
 * sums one stat's bonus from a training row's two potential slots, and the Set...CoachTrainingAbil
 * entry points add those sums to a status passed by ref. Before that common path, each entry point
 * first offers the index to its ...Exception method, which handles four special indexes (37 and 39
 * for batters, 38 and 40 for pitchers). These grant a flat 1 per stat according to whether the
 * stat matches either growth type, and when one of them applies the table path is skipped.
 * ConvertAbilWithException writes the same special-case values into an output record instead of
 * adding them to a status.
 */
using UnityEngine;
using MaGuPacketLib.Enum;
//using MaGuPacketLib.Service;

public class CoachTrainingUtil
{
 



    /// <summary>
    /// Index 37 adds 1 to each stat whose paired constant matches neither growth type, and 39 adds
    /// 1 to each stat whose constant matches one of them. It returns true when it changed the
    /// status so the caller skips the table path; any other index leaves status untouched and
    /// returns false. Example: growthType1 = 1005 and growthType2 = 1007 with index 39 add 1 to
    /// power and speed only, while index 37 adds 1 to contact, thro and defense.
    /// </summary>
    public static bool SetBatterCoachTraingAbilException(ref BatterStatus status, int trainingAbilIdx, int growthType1, int growthType2)
    {
        if (trainingAbilIdx == 37)
        {
            status.power += GetPlusNonEnchantAbility(1005, growthType1, growthType2);
            status.contact += GetPlusNonEnchantAbility(1006, growthType1, growthType2);
            status.speed += GetPlusNonEnchantAbility(1007, growthType1, growthType2);
            status.thro += GetPlusNonEnchantAbility(1008, growthType1, growthType2);
            status.defense += GetPlusNonEnchantAbility(1009, growthType1, growthType2);
            return true;
        }
        else if (trainingAbilIdx == 39)
        {
            status.power += GetPlusEnchantAbility(1005, growthType1, growthType2);
            status.contact += GetPlusEnchantAbility(1006, growthType1, growthType2);
            status.speed += GetPlusEnchantAbility(1007, growthType1, growthType2);
            status.thro += GetPlusEnchantAbility(1008, growthType1, growthType2);
            status.defense += GetPlusEnchantAbility(1009, growthType1, growthType2);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Returns 1 when abil equals either growth type and 0 otherwise. The abil == 0 guard stops a
    /// zero abil, such as an empty pitch slot, from matching a growth type that is also 0.
    /// </summary>
    public static int GetPlusEnchantAbility(int abil, int growthType1, int growthType2)
    {
        if (abil == 0)
            return 0;

        if (abil == growthType1 || abil == growthType2)
            return 1;

        return 0;
    }

    /// <summary>
    /// Complement of GetPlusEnchantAbility, giving 1 when abil matches neither growth type. Here
    /// the abil == 0 guard keeps every empty pitch slot from counting as a non-match and earning
    /// +1.
    /// </summary>
    public static int GetPlusNonEnchantAbility(int abil, int growthType1, int growthType2)
    {
        if (abil == 0)
            return 0;

        if (abil != growthType1 && abil != growthType2)
            return 1;

        return 0;
    }

   
    /// <summary>
    /// Pitcher counterpart: 38 adds 1 to pitches matching neither growth type, and 40 adds 1 to
    /// pitches matching one, compared by pitch index. It reads stuff[0] through stuff[5] whatever
    /// the array length, so stuff must hold at least six entries.
    /// </summary>
    public static bool SetPitcherCoachTraingAbilException(ref PitcherStatus pstatus, int trainingAbilIndex, int growthType1, int growthType2)
    {
        if (trainingAbilIndex == 38)
        {
            for (int i = 0; i < 6; ++i)
            {
                pstatus.stuff[i].status += GetPlusNonEnchantAbility(pstatus.stuff[i].index, growthType1, growthType2);
            }
            return true;
        }
        else if (trainingAbilIndex == 40)
        {
            for (int i = 0; i < 6; ++i)
            {
                pstatus.stuff[i].status += GetPlusEnchantAbility(pstatus.stuff[i].index, growthType1, growthType2);
            }
            return true;
        }
        return false;
    }



    /// <summary>
    /// Index 0 means no training and leaves the status unchanged.
    /// </summary>
    public static void SetPitcherCoachTrainingAbil(ref PitcherStatus pstatus, int trainingAbilIndex, int growthType1, int growthType2)
    {
        if (trainingAbilIndex == 0)
            return;

        // 투수의 경우 예외 가능성 있음, 체크후 예외가 아니면 공통처리
        if (SetPitcherCoachTraingAbilException(ref pstatus, trainingAbilIndex, growthType1, growthType2))
            return;

        // 체력, 제구 어빌 추가
        pstatus.stamina += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_STA);
        pstatus.cont += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_CONT);

        // Train 구종 능력치 추가
        for (int i = 0; i < pstatus.stuff.Length; ++i)
        {
            // Each pitch's bonus follows its table category: STUFF_CAT_FAST pitches take the
            // fastball bonus and every other category the breaking-ball bonus. Pitches with no
            // table row are skipped.
            StuffInfo pInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(pstatus.stuff[i].index);
            if (pInfo == null)
                continue;

            if (pInfo.movement == eStuffCategory.STUFF_CAT_FAST)
            {
                pstatus.stuff[i].status += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL);
            }
            else
            {
                pstatus.stuff[i].status += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL);
            }
        }
    }

    /// <summary>
    /// Same flow as the pitcher version, but for the five batter stats and the batter exception
    /// indexes.
    /// </summary>
    public static void SetBatterCoachTrainingAbil(ref BatterStatus bstatus, int trainingAbilIndex, int growthType1, int growthType2)
    {
        if (trainingAbilIndex == 0)
            return;

        // 야수의 경우 예외 가능성 있음, 체크후 예외가 아니면 공통처리
        if (SetBatterCoachTraingAbilException(ref bstatus, trainingAbilIndex, growthType1, growthType2))
            return;

        bstatus.power += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_POW);
        bstatus.contact += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_CON);
        bstatus.speed += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_SPD);
        bstatus.thro += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_THRO);
        bstatus.defense += GetCoachTrainingAbil(trainingAbilIndex, ePlayerAbility.PlayerAbil_DEF);
    }

    /// <summary>
    /// Returns the requested stat from potenAblil1 plus potenAblil2, each counted only when its
    /// flag (tab_1 or tab_2) equals 1. A missing row, a row with index 0, a group other than 1, or
    /// an ability without a case gives 0. Example: tab_1 = 1, tab_2 = 0, potenAblil1.power = 3 and
    /// potenAblil2.power = 2 give 3 for PlayerAbil_POW.
    /// </summary>
    public static int GetCoachTrainingAbil(int trainingAbilIndex, ePlayerAbility abil)
    {
        CoachTrainingAbilInfo pInfo = UnitySingleton<TableManager>.Instance.GetCoachTrainingAbilInfo( trainingAbilIndex );
        if( pInfo == null || pInfo.index == 0 || pInfo.group != 1 )
            return 0;
        int ableValue = 0 ;
        switch( abil )
        {
            case ePlayerAbility.PlayerAbil_STA :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.stamina != 0)
                {
                    ableValue += pInfo.potenAblil1.stamina;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.stamina != 0)
                {
                    ableValue += pInfo.potenAblil2.stamina;
                }
                break;
            case ePlayerAbility.PlayerAbil_CONT :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.control != 0)
                {
                    ableValue += pInfo.potenAblil1.control;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.control != 0)
                {
                    ableValue += pInfo.potenAblil2.control;
                }
                break;
            case ePlayerAbility.PlayerAbil_POW :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.power != 0)
                {
                    ableValue += pInfo.potenAblil1.power;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.power != 0)
                {
                    ableValue += pInfo.potenAblil2.power;
                }
                break;
            case ePlayerAbility.PlayerAbil_CON :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.contact != 0)
                {
                    ableValue += pInfo.potenAblil1.contact;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.contact != 0)
                {
                    ableValue += pInfo.potenAblil2.contact;
                }
                break;
            case ePlayerAbility.PlayerAbil_SPD :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.speed != 0)
                {
                    ableValue += pInfo.potenAblil1.speed;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.speed != 0)
                {
                    ableValue += pInfo.potenAblil2.speed;
                }
                break;
            case ePlayerAbility.PlayerAbil_THRO :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.thro != 0)
                {
                    ableValue += pInfo.potenAblil1.thro;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.thro != 0)
                {
                    ableValue += pInfo.potenAblil2.thro;
                }
                break;
            case ePlayerAbility.PlayerAbil_DEF :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.defense != 0)
                {
                    ableValue += pInfo.potenAblil1.defense;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.defense != 0)
                {
                    ableValue += pInfo.potenAblil2.defense;
                }
                break;
            case ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.fastball != 0)
                {
                    ableValue += pInfo.potenAblil1.fastball;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.fastball != 0)
                {
                    ableValue += pInfo.potenAblil2.fastball;
                }
                break;
            case ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL :
                if( pInfo.tab_1 == 1 && pInfo.potenAblil1.curvball != 0)
                {
                    ableValue += pInfo.potenAblil1.curvball;
                }
                if( pInfo.tab_2 == 1 && pInfo.potenAblil2.curvball != 0)
                {
                    ableValue += pInfo.potenAblil2.curvball;
                }
                break;
            default :
                break;
        }

        return ableValue;
    }

    /// <summary>
    /// 포텐셜 카드에 적용할 코칭테렌 Training을 했는지
    /// </summary>
    public static bool IsTrainingFinishPoten(int cardIndex, CoachTraining coachTraining)
    {
        // The check uses the table row's own index rather than the raw TrainingIndex; a missing
        // row gives false.
        CoachTrainingAbilInfo info = GetCoachTrainingAbilInfo((int)coachTraining.TrainingIndex);
        bool bfinish = false;
        if( info != null )
        {
            bfinish = IsTrainingPoten(info.index, cardIndex);
        }
        return bfinish;
    }

    /// <summary>
    /// Only two pairings return true: category 2 with index 28, and category 1 with index 29.
    /// Elsewhere in this class category 2 is handled as batter cards and 1 as pitcher cards.
    /// </summary>
    public static bool IsTrainingPoten(int trainingAbilIdx, int cardIndex)
    {
        int categoryIndex = TableManager.ExtractCategoryFromIndex(cardIndex);
        if (categoryIndex == 2 && trainingAbilIdx == 28)
        {
            return true;
        }

        if (categoryIndex == 1 && trainingAbilIdx == 29)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Each pitch key has exactly one matching index, A, S, D, F, W, Z, X, C mapping to 5 through
    /// 12 in case order. Index 0, a pitch with no row, or a key outside these cases gives false.
    /// Example: a StuffKey_D pitch matches only 7.
    /// </summary>
    public static bool IsTrainingStuff(int trainingAbilIndex, int stuff)
    {
        if (trainingAbilIndex == 0)
            return false;

        StuffInfo info = UnitySingleton<TableManager>.Instance.GetStuffInfo( stuff );
        if (info == null)
            return false;

        switch(info.key)
        {
            case eStuffKey.StuffKey_A:
                if (trainingAbilIndex == 5) //코칭 A
                    return true;
                break;
            case eStuffKey.StuffKey_S:
                if (trainingAbilIndex == 6) //코칭 S
                    return true;
                break;
            case eStuffKey.StuffKey_D:
                if (trainingAbilIndex == 7) //코칭 D
                    return true;
                break;
            case eStuffKey.StuffKey_F:
                if (trainingAbilIndex == 8) //코칭 F
                    return true;
                break;
            case eStuffKey.StuffKey_W:
                if (trainingAbilIndex == 9) //코칭 W
                    return true;
                break;
            case eStuffKey.StuffKey_Z:
                if (trainingAbilIndex == 10) //코칭 Z
                    return true;
                break;
            case eStuffKey.StuffKey_X:
                if (trainingAbilIndex == 11) //코칭 X
                    return true;
                break;
            case eStuffKey.StuffKey_C:
                if (trainingAbilIndex == 12) //코칭 C
                    return true;
                break;
        }

        return false;

    }

    public static CoachTrainingAbilInfo GetCoachTrainingAbilInfo(int index)
    {
        CoachTrainingAbilInfo info = UnitySingleton<TableManager>.Instance.GetCoachTrainingAbilInfo(index);

        return info; 
    }

    /// <summary>
    /// An unknown index gives an empty string rather than null; AppManager.IsTaiwan chooses which
    /// suffix format wraps the table name.
    /// </summary>
    public static string GetCoachTrainingName(int index)
    {
        string name = string.Empty;
        CoachTrainingInfo info = CoachTrainingUtil.GetCoachTrainingInfo(index);
        if(info != null)
        {
            if(AppManager.IsTaiwan)
            {
                name = string.Format("{0} 弟子", info.name);
            }
            else
            {
                name = string.Format("{0}의 수제자", info.name);
            }
        }

        return name;
    }

    public static CoachTrainingInfo GetCoachTrainingInfo(int index)
    {
        return UnitySingleton<TableManager>.Instance.GetCoachTrainingInfo(index);
    }

    public static PotentialInfo GetCoachTrainingPotentialInfo(int index)
    {
        return UnitySingleton<TableManager>.Instance.GetCoachTraniningPotentialInfo(index);
    }

    /// <summary>
    /// Starts outData from info's four potential fields, then overwrites them with the per-card
    /// values that the Set...Exception methods would add for the four special indexes. A null
    /// cardInfo returns before anything is written.
    /// </summary>
    public static void ConvertAbilWithException(CoachTrainingAbilInfo info, int trainingAbilIndex, PlayerCardInfo cardInfo, ref CoachTrainingAbilInfo outData)
    {
        if (cardInfo == null)
            return;
        ePlayerAbility growthType1 = ePlayerAbility.PlayerAbil_NONE;
        ePlayerAbility growthType2 = ePlayerAbility.PlayerAbil_NONE;

        AbilityUtil.GetEnchantAbility(cardInfo, ref growthType1, ref growthType2);

        outData.potenAblil1 = info.potenAblil1;
        outData.potenAblil2 = info.potenAblil2;
        outData.potenVar1 = info.potenVar1;
        outData.potenVar2 = info.potenVar2;

        // For batter cards with 37 or 39, each of potenAblil1's five stats becomes 0 or 1. Other
        // indexes keep the values taken from info.
        if (TableManager.ExtractCategoryFromIndex(cardInfo.basic.index) == 2)
        {
            // 타자만 
            if (trainingAbilIndex == 37)
            {
                outData.potenAblil1.power		= GetPlusNonEnchantAbility(1005, (int)growthType1, (int)growthType2);
                outData.potenAblil1.contact		= GetPlusNonEnchantAbility(1006, (int)growthType1, (int)growthType2);
                outData.potenAblil1.speed		= GetPlusNonEnchantAbility(1007, (int)growthType1, (int)growthType2);
                outData.potenAblil1.thro		= GetPlusNonEnchantAbility(1008, (int)growthType1, (int)growthType2);
                outData.potenAblil1.defense		= GetPlusNonEnchantAbility(1009, (int)growthType1, (int)growthType2);
            }
            else if (trainingAbilIndex == 39)
            {
                outData.potenAblil1.power		= GetPlusEnchantAbility(1005, (int)growthType1, (int)growthType2);
                outData.potenAblil1.contact		= GetPlusEnchantAbility(1006, (int)growthType1, (int)growthType2);
                outData.potenAblil1.speed		= GetPlusEnchantAbility(1007, (int)growthType1, (int)growthType2);
                outData.potenAblil1.thro		= GetPlusEnchantAbility(1008, (int)growthType1, (int)growthType2);
                outData.potenAblil1.defense		= GetPlusEnchantAbility(1009, (int)growthType1, (int)growthType2);
            }
        }
        else if (TableManager.ExtractCategoryFromIndex(cardInfo.basic.index) == 1)
        {
            // 투수만
            if (trainingAbilIndex == 38)
            {
                // For pitcher cards with 38 or 40, the first six stuff entries get the card's
                // pitch index and a 0-or-1 bonus. Both outData.stuff and cardInfo.pitcher.stuff
                // therefore need at least six entries.
                for (int i = 0; i < 6; ++i)
                {
                    outData.stuff[i].index			= cardInfo.pitcher.stuff[i].index;
                    outData.stuff[i].status			= GetPlusNonEnchantAbility(cardInfo.pitcher.stuff[i].index, (int)growthType1, (int)growthType2);
                }
            }
            else if (trainingAbilIndex == 40)
            {
                for (int i = 0; i < 6; ++i)
                {
                    outData.stuff[i].index			= cardInfo.pitcher.stuff[i].index;
                    outData.stuff[i].status			= GetPlusEnchantAbility(cardInfo.pitcher.stuff[i].index, (int)growthType1, (int)growthType2);
                }
            }
        }
    }

    /// <summary>
    /// True for indexes 5 through 12, the range IsTrainingStuff matches against pitch keys, without
    /// looking at any pitch.
    /// </summary>
    public static bool IsStuffTraining(int trainingIndex)
    {
        bool result = false ; 
        switch( trainingIndex )
        {
            case 5 :  
            case 6 :
            case 7 :
            case 8 :
            case 9 :
            case 10 :
            case 11 :
            case 12 :
                result = true;
                break;
            default : 
                result = false;
                break;
        }
        return result ;
    }
}
