/*
 * Decides whether a player card has a second position, whether its training has unlocked it, and
 * what stat changes follow. GetTrainingResult grades a card from trainingCount and
 * trainingPercent, and most other methods combine that grade with HasDualPosition or
 * IsDualPositionEnableCard. Bonuses come from the card's row in the TableManager dual-position
 * table and are added to batter or pitcher status blocks passed by ref, plus 1 for perfect
 * training when requested. The remaining methods map pitcher slots between CardPosition_SP and
 * CardPosition_RP, adjust lobby stamina, and choose a frame name for a grade.
 */
using System;
using UnityEngine;
using MaGuPacketLib.Enum;
//using ClientDataStructure;

public class DualPositionUtil
{
    /// <summary>
    /// These thresholds apply to trainingPercent once at least three trainings are done: 11 or more
    /// is perfect, and 7 through 10 is successful.
    /// </summary>
    public const int PERFECT_TRAINING = 11;
    public const int SUCCESSFUL_TRAINING = 7;

    /// <summary>
    /// Callers compare members with &lt; and &lt;=, so the declared order matters; for example,
    /// result &lt; TRAINING_SUCCESS rejects NONE, PROGRESS and FAILED.
    /// </summary>
    public enum eTrainingResult
    {
        TRAINING_NONE = 0,
        TRAINING_PROGRESS,
        TRAINING_FAILED,
        TRAINING_SUCCESS,
        TRAINING_PERFECT
    }

    /// <summary>
    /// Null, Prospect grade or zero trainings give NONE, and any other count below 3 gives
    /// PROGRESS; after that the percent decides. Example: count 3 gives SUCCESS at percent 9,
    /// PERFECT at 12 and NONE at 5. FAILED is never returned here.
    /// </summary>
    public static eTrainingResult GetTrainingResult(PlayerCard player)
    {
        // null 체크
        if (player == null)
            return eTrainingResult.TRAINING_NONE;

        // 스타터 카드인지 체크
        if (player.Grade == Card.eGrade.Prospect)
            return eTrainingResult.TRAINING_NONE;

        // 트레이닝 횟수체크
        if (player.trainingCount == 0)
            return eTrainingResult.TRAINING_NONE;

        // 트레이닝이 끝나지 않음
        if (player.trainingCount < 3)
        {
            return eTrainingResult.TRAINING_PROGRESS;
        }

        if (player.trainingPercent >= PERFECT_TRAINING)
        {
            return eTrainingResult.TRAINING_PERFECT;
        }

        if (player.trainingPercent >= SUCCESSFUL_TRAINING)
        {
            return eTrainingResult.TRAINING_SUCCESS;
        }

        return eTrainingResult.TRAINING_NONE;
    }

    /// <summary>
    /// 이중 포지션 지원 가능 카드인지 확인
    /// </summary>
    /// <param name="cardIndex">카드 인덱스</param>
    /// <returns>이중 포지션 지원 가능 여부</returns>
    public static bool IsDualPositionEnableCard(int cardIndex)
    {
        // Only rows with a nonzero position2 and a basic.lv in the listed cases qualify; a missing
        // row gives false.
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);

        if (cardInfo == null)
            return false;

        // 테이블에 설정된 보조포지션이 있는지 확인
        if (cardInfo.basic.position2 == 0)
            return false;

        // 특화 카드의 경우 False를 리턴한다.
        switch (cardInfo.basic.lv)
        {

            // 지원이 가능한 카드
            case 2:
            case 3:
            case 4:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
            case 14:
            case 15:
            case 16:
            case 17:
            case 21:
            case 22:
            case 23:
            case 40:
            case 50:
            case 57:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Unlike the lobby check, slot and current position are not consulted here.
    /// </summary>
    public static bool IsCardUsingDualPositionInGame(PlayerCard player)
    {
        if (!HasDualPosition(player))
            return false;

        eTrainingResult result = GetTrainingResult(player);

        if (result < eTrainingResult.TRAINING_SUCCESS)
            return false;

        return true;
    }

    public static bool IsCardUsingDualPositionInLobby(PlayerCard player)
    {
        if (!HasDualPosition(player))
            return false;

        eTrainingResult result = GetTrainingResult(player);

        if (result < eTrainingResult.TRAINING_SUCCESS)
            return false;

        // In a starting-pitcher slot the second position is in use unless the base position is 10;
        // in a deck-pitcher slot it is in use only when the base position is 10. Any other slot
        // gives false, and the starting test runs first.
        if (player.isPitcherCard)
        {
            if (SetdeckUtil.IsSlotIndexForStartingPitcher(player.slotIdx))
            {
                if (player.basicInfo.position == 10)
                    return false;

                return true;
            }

            if (SetdeckUtil.IsSlotIndexForDeckPitcher(player.slotIdx))
            {
                if (player.basicInfo.position == 10)
                    return true;

                return false;
            }

            return false;
        }

        // Batters count only when currentPosition differs from position and equals position2; a
        // card that is not a BatterCard gives false.
        BatterCard batter = player as BatterCard;

        if (batter == null)
            return false;

        if ((int)batter.currentPosition == batter.basicInfo.position)
            return false;

        if ((int)batter.currentPosition != batter.basicInfo.position2)
            return false;

        return true;
    }

    /// <summary>
    /// Requires a non-Prospect card with position2 nonzero and at most 12; training is not
    /// considered.
    /// </summary>
    public static bool HasDualPosition(PlayerCard player)
    {
        if (player == null)
            return false;

        if (player.Grade == Card.eGrade.Prospect)
            return false;

        if (player.basicInfo.position2 == 0)
            return false;

        if (player.basicInfo.position2 > 12)
            return false;

        return true;
    }

    /// <summary>
    /// 이중 포지션 훈련 결과에 따른 능력치 추가결과 확인(추가능력이 없으면 0, 있으면 1)
    /// </summary>
    /// <param name="isDualPosition">이중 포지션 가능 카드인지</param>
    /// <param name="result">훈련 결과</param>
    /// <returns>추가 능력 결과</returns>
    public static int GetAbilityByPerfectTraining(bool isDualPosition, eTrainingResult result)
    {
        // Callers pass their addPerfectAbil flag as isDualPosition, so the +1 needs that flag
        // together with a PERFECT result.
        if (isDualPosition == false)
            return 0;

        if (result < eTrainingResult.TRAINING_PERFECT)
            return 0;

        return 1;
    }

    /// <summary>
    /// 이중 포지션 성공에 의한 추가능력을 확인
    /// </summary>
    /// <param name="abil">체크할 능력 종류(타자 전용)</param>
    /// <param name="player">능력을 확인할 카드(null로 하면 추가능력없이 0을 반환)</param>
    /// <param name="addPerfectAbil">퍼펙트 훈련에 의한 능력을 더할지에 대한 여부</param>
    /// <param name="stuff">체크할 구종종류(투수) (default : NONE)</param>
    /// <returns>이중 포지션 성공에 의한 추가된 능력치(없으면 0이나 0이하의 값이 리턴되면 그에 해당하는 값을 적용시켜야함)</returns>
    public static int GetPlusAbilityForDualPosition(ePlayerAbility abil, PlayerCard player, bool addPerfectAbil, eStuff stuff = 0)
    {
        // 추가능력이 없는 경우
        if (player == null)
            return 0;

        // Only NONE and FAILED stop here, so PROGRESS still receives table values, unlike the <
        // TRAINING_SUCCESS checks for position use.
        eTrainingResult result = GetTrainingResult(player);

        // 이중 포지션 추가능력이 없는 경우
        if (result <= eTrainingResult.TRAINING_FAILED)
            return 0;

        // The row is keyed by player.index, whereas IsDualPositionEnableCard uses basicInfo.index.
        DualPositionInfo info = UnitySingleton<TableManager>.Instance.GetDualPositionInfo((int)player.index);

        if (info == null)
            return 0;

        int value = 0;

        switch (abil)
        {
            case ePlayerAbility.PlayerAbil_POW:
                value = info.power;
                break;
            case ePlayerAbility.PlayerAbil_CON:
                value = info.contact;
                break;
            case ePlayerAbility.PlayerAbil_SPD:
                value = info.speed;
                break;
            case ePlayerAbility.PlayerAbil_THRO:
                value = info.thro;
                break;
            case ePlayerAbility.PlayerAbil_DEF:
                value = info.defense;
                break;
            case ePlayerAbility.PlayerAbil_STA:
                value = info.stamina;
                break;
            case ePlayerAbility.PlayerAbil_CONT:
                value = info.control;
                break;

            // Abilities without their own case are treated as a pitch query. Stuff 0, a pitch with
            // no row, or movement 0 returns 0; fast pitches take fastball and all others curvball.
            default:
                if (stuff == 0)
                    return 0;

                StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)stuff);

                if (stuffInfo == null)
                    return 0;

                if (stuffInfo.movement == 0)
                    return 0;

                if (stuffInfo.movement == eStuffCategory.STUFF_CAT_FAST)
                {
                    value = info.fastball;
                }
                else
                {
                    value = info.curvball;
                }
                break;
        }

        // 스테미너
        if (abil != ePlayerAbility.PlayerAbil_STA)
            value += GetAbilityByPerfectTraining(addPerfectAbil, result);

        // Every ability except stamina got the perfect +1 above, while the early returns give 0
        // without it. Table values may be negative, so info.power = -2 with the +1 returns -1.
        return value;
    }

    /// <summary>
    /// Pitcher cards, cards outside the enable list, and NONE or FAILED results leave status
    /// unchanged. Each per-stat call repeats the grading and table lookup.
    /// </summary>
    public static void GetPlusAbilityForDualPosition(PlayerCard player, bool addPerfectAbil, ref BatterStatus status)
    {
        if (player == null)
            return;

        if (player.isPitcherCard)
            return;

        // 이중포지션 테이블에 있는 카드만 체크한다.
        if (!IsDualPositionEnableCard(player.basicInfo.index))
        {
            return;
        }

        eTrainingResult result = GetTrainingResult(player);

        // 이중 포지션 추가능력이 없는 경우
        if (result <= eTrainingResult.TRAINING_FAILED)
            return;

        status.power += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_POW, player, addPerfectAbil, eStuff.STUFF_NONE);
        status.contact += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_CON, player, addPerfectAbil, eStuff.STUFF_NONE);
        status.speed += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_SPD, player, addPerfectAbil, eStuff.STUFF_NONE);
        status.thro += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_THRO, player, addPerfectAbil, eStuff.STUFF_NONE);
        status.defense += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_DEF, player, addPerfectAbil, eStuff.STUFF_NONE);
    }

    public static void GetPlusAbilityForDualPosition(PlayerCard player, bool addPerfectAbil, ref PitcherStatus status)
    {
        if (player == null)
            return;

        if (!player.isPitcherCard)
            return;

        // 이중포지션 테이블에 있는 카드만 체크한다.
        if (!IsDualPositionEnableCard(player.basicInfo.index))
        {
            return;
        }

        eTrainingResult result = GetTrainingResult(player);

        // 이중 포지션 추가능력이 없는 경우
        if (result <= eTrainingResult.TRAINING_FAILED)
            return;
        status.stamina += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_STA, player, addPerfectAbil, eStuff.STUFF_NONE);
        status.cont += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_CONT, player, addPerfectAbil, eStuff.STUFF_NONE);

        // Each slot's index is cast to eStuff so its bonus follows that pitch's category; slots
        // with index 0 receive nothing.
        for (int i = 0; i < status.stuff.Length; ++i)
        {
            status.stuff[i].status += GetPlusAbilityForDualPosition(ePlayerAbility.PlayerAbil_NONE, player, addPerfectAbil, (eStuff)status.stuff[i].index);
        }
    }

    /// <summary>
    /// 이중 훈련으로 인한 투수 체력 추가 기인 로비에서 확인
    /// </summary>
    /// <param name="pitcher">체력을 확인한느 카드</param>
    /// <param name="status">추가될 체력을 확인할 투수에 합성된 능력치(null이면 카드의 현재체력을 리턴한다)</param>
    /// <param name="showPos">표시할 포지션</param>
    /// <returns>이중포지션을 감안한 체력</returns>
    public static int GetPitcherCurrentStaminaInLobby(PitcherCard pitcher, PitcherStatus status, int showPos)
    {
        // The integer division by 10 turns 87 into 8; that scaled value is what the later cap
        // compares with status.stamina.
        int curStamina = pitcher != null ? pitcher.currentStamina / 10 : 0;
        // 카드가 없으면 그대로 리턴
        if (pitcher == null)
            return 0;

        // 능력치가 없으면 그대로 리턴
        if (status == null)
            return curStamina;

        // 이중 포지션 체크
        if (!HasDualPosition(pitcher))
        {
            return curStamina;
        }

        // 이중 포지션 테이블에 확인
        DualPositionInfo info = UnitySingleton<TableManager>.Instance.GetDualPositionInfo((int)pitcher.index);

        if (info == null)
        {
            return curStamina;
        }

        // 기존 성납을 조정한다. (-일 경우도 있으므로 플러스/마이너스 계산)
        eTrainingResult result = GetTrainingResult(pitcher);

        // Starts from the base position, then becomes 10 for SUCCESS or better in a deck-pitcher
        // slot, or PERFECT_TRAINING's value 11 when that slot is not also a starting slot.
        int currentPitchPos = pitcher.basicInfo.position;

        // 이중포지션 사용중인지 체크
        if (result >= eTrainingResult.TRAINING_SUCCESS && SetdeckUtil.IsSlotIndexForDeckPitcher(pitcher.slotIdx))
        {
            currentPitchPos = 10;

            if (!SetdeckUtil.IsSlotIndexForStartingPitcher(pitcher.slotIdx))
                currentPitchPos = (int)PERFECT_TRAINING;
        }

        // 기존 성납 체력값에 추가 체력 설정
        if (currentPitchPos == 10)
        {
            // When the effective position is 10 and another position is shown, the magnitude of
            // info.stamina is subtracted; when it is not 10 and 10 is shown, it is added. The
            // result is floored at 0. Example: 8 with info.stamina -3, effective position 10 and
            // showPos 1 gives 5.
            if (showPos != 10)
            {
                curStamina = Math.Max(0, curStamina - Math.Abs(info.stamina));
            }
        }
        else
        {
            if (showPos == 10)
            {
                curStamina = Math.Max(0, curStamina + Math.Abs(info.stamina));
            }
        }

        // 최대 체력을 넘는 경우
        if (curStamina > status.stamina)
        {
            // status.stamina acts as the upper bound on the returned stamina.
            curStamina = status.stamina;
        }

        return curStamina;
    }

    /// <summary>
    /// 이중 포지션에 의한 현재 포지션을 반환
    /// </summary>
    /// <returns>현재 포지션</returns>
    public static eCardPosition GetPitcherCurrentPosition(eCardPosition basicPosition, bool isUsingDualPosition)
    {
        // Using the second position swaps SP and RP; any base position other than SP, NONE
        // included, counts as RP.
        if (basicPosition == eCardPosition.CardPosition_SP)
        {
            if (isUsingDualPosition)
            {
                return eCardPosition.CardPosition_RP;
            }
            else
            {
                return eCardPosition.CardPosition_SP;
            }
        }
        else
        {
            if (isUsingDualPosition)
            {
                return eCardPosition.CardPosition_SP;
            }
            else
            {
                return eCardPosition.CardPosition_RP;
            }
        }
    }

    /// <summary>
    /// 슬롯 기준으로 현재 투수 포지넝ㄴ을 확인
    /// </summary>
    public static eCardPosition GetPitcherCurrentSlotPosition(PitcherCard pitcher)
    {
        if (pitcher == null)
        {
            return eCardPosition.CardPosition_NONE;
        }

        // Without a starting-pitcher card for this slot the result is NONE before the slot type is
        // tested. Otherwise starting slots give SP and all others RP.
        if (UnitySingleton<CardManager>.Instance.GetStartingPitcherCardFromSlotIndex(pitcher.slotIdx) == null)
        {
            return eCardPosition.CardPosition_NONE;
        }

        if (SetdeckUtil.IsSlotIndexForStartingPitcher(pitcher.slotIdx))
        {
            return eCardPosition.CardPosition_SP;
        }
        else
        {
            return eCardPosition.CardPosition_RP;
        }
    }

    /// <summary>
    /// Grade variants collapse into one frame name per family; grades without a case, including
    /// out-of-range ints, give an empty string.
    /// </summary>
    public static string GetPosFrameFromGrade(int grade)
    {
        string frame = string.Empty;

        switch ((eCardGrade)grade)
        {
            case eCardGrade.CardGrade_NORMAL:
                frame = "Normal";
                break;
            case eCardGrade.CardGrade_SPECIAL:
            case eCardGrade.CardGrade_SPECIAL_7DAYS:
            case eCardGrade.CardGrade_SPECIAL_LIVE:
                frame = "Special";
                break;
            case eCardGrade.CardGrade_RARE:
            case eCardGrade.CardGrade_RARE_LIVE:
                frame = "Rare";
                break;
            case eCardGrade.CardGrade_ELITE:
            case eCardGrade.CardGrade_ELITE_7DAYS:
            case eCardGrade.CardGrade_ELITE_LIVE:
            case eCardGrade.CardGrade_FREE_ELITE:
                frame = "Elite";
                break;
            case eCardGrade.CardGrade_BLACK:
            case eCardGrade.CardGrade_BLACK_7DAYS:
                frame = "Black";
                break;
            case eCardGrade.CardGrade_CHANGEABLE:
                frame = "Changeable";
                break;
            case eCardGrade.CardGrade_LEGEND:
            case eCardGrade.CardGrade_LEGENDPROMOTION:
            case eCardGrade.CardGrade_LEGENDPROMOTION2:
                frame = "Legend";
                break;
            default:
                break;
        }

        return frame;
    }
}
