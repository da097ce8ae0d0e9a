/*
 * Base state for player cards such as PitcherCard: enchant and veteran info, recruit and training
 * results, potential type and points, and coach training. Its properties combine this state with
 * table and utility lookups, such as the live-card, reserve-slot and dual-position checks. From
 * these they decide whether the card can be enchanted, can activate or use potential, and can
 * serve as fusion material or veteran food.
 */
using UnityEngine;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;


public class PlayerCard : BasicInfoCard
{
    /// <summary>
    /// The enchant attempt cap used by EnchantAvailableCount.
    /// </summary>
    public const int MAX_LEVEL = 7;

    public EnchantInfo  enchant = new EnchantInfo();
    public VeteranInfo veteran = new VeteranInfo();

    public byte recruitPercent;
    public byte recruitCount;

    public eCardPotential potentialType;
    public byte potentialPoint;           // eCardPotential 타입에서 사용되는 포인트
    public bool isRecycle;
    public bool isBattleUse;

    public eRecruitType recruitType = eRecruitType.Recruit_END;

    public int trainingCount;
    public int trainingPercent;

    public CoachTraining coachTraining = new CoachTraining();

    public PlayerCard( byte _type = CardType.Player)
        : base(_type)
    { }

    // 타입에 상관없이 모든 레어도의 카드가 강화 가능한지 체크
    public bool isEnchantPossible
    {
        get { return EnchantAvailableCount > 0 ? true : false;}
    }

    public int EnchantAvailableCount
    {
        get
        {
            // Live, prospect and tradeable cards can't be enchanted. Otherwise the attempts left
            // are MAX_LEVEL minus count, so count 3 gives 4.
            if (TableManager.IsLiveCard(basicInfo))
                return 0;

            if (Grade == eGrade.Prospect || IsTradeableCard())
                return 0;

            return MAX_LEVEL - enchant.count;
        }
    }

    public bool IsVeteran
    {
        // Because && binds tighter than ||, this reads as: basicInfo is present, and either
        // potential2 is set with the veteran enchanted, or the live bonus is enabled.
        get { return basicInfo != null && (basicInfo.potential2 != 0 && veteran.enchanted || LiveCardUtil.IsLiveBonusEnabled(basicInfo.index)); }
    }

    public bool isRecruitSuccess
    {
        // A recruit counts as successful only at exactly 4.
        get { return recruitCount == 4 ? true : false; }
    }

    public virtual bool isPotentialEnabled
    {
        get
        {
            // The Changeable grade is always enabled, and is checked before the live-card test.
            // Other cards need a chosen potential type and points at least the maximum for their
            // level.
            switch (Grade)
            {
                case eGrade.Changeable:
                    return true;
            }

            if (TableManager.IsLiveCard(basicInfo))
                return false;

            return (potentialType != eCardPotential.CardPotential_NONE &&
                    potentialPoint >= AbilityUtil.GetMaxPotenPoint(basicInfo.lv)) ? true : false;
        }
    }

    // 잠재력 활성화 가능
    public bool isPotentialActiveEnable
    {
        get
        {
            if (TableManager.IsLiveCard(basicInfo))
                return false;

            // Ready to activate: no type has been chosen yet, but the points are already at the
            // maximum for the card's level.
            return (potentialType == eCardPotential.CardPotential_NONE &&
                    potentialPoint >= AbilityUtil.GetMaxPotenPoint(basicInfo.lv)) ? true : false;
        }
    }

    // 폐기시 아이템 돌려주지 않음 (대회 -> 상점으로 가는 케이스가 있어서 삭제 불가능)
    public bool isNoRecycle
    { 
        // 스태프 등록시 획득이 불가능한 카드 : 클라이언트에서는 서버에게 받은 데이터로 획득 여부를 확인함.
        get { return isRecycle; }
    }

    public bool isDualPositionEnabled
    {
        get
        {
            // Relies on the numeric order of eTrainingResult: TRAINING_SUCCESS and every result
            // ordered after it count.
            if (DualPositionUtil.GetTrainingResult(this) >= DualPositionUtil.eTrainingResult.TRAINING_SUCCESS)
                return true;
            return false;
        }
    }

    public bool isDualPositionPerfect
    {
        get
        {
            if (DualPositionUtil.GetTrainingResult(this) >= DualPositionUtil.eTrainingResult.TRAINING_PERFECT)
                return true;
            return false;
        }
    }

    public bool isFusionEnableCard
    {
        get
        {
            // Each check below vetoes material use. A card passes only if none applies and it sits
            // in a reserve slot.
            if (Grade == eGrade.Prospect)
                return false;

            switch (isNoRecycle)
            {
                // 폐기시 아이템 돌려주지 않으면 재료카드 선택불가
                case true:
                    return false;
            }

            switch (IsDefault)
            {
                // 기본 카드는 추성 재료카드 선택불가
                case true:
                    return false;
            }

            switch (isBattleUse)
            {
                // 출전선수 지정 카드는 재료카드 선택불가
                case true:
                    return false;
            }
            
            switch (TableManager.IsReserveSlotIndex(slotIdx))
            {
                // 저장소에 넣은 아이템카드만 재료카드 선택가능
                case false:
                    return false;
            }
            
            switch (coachTraining.IsTrainingNow)
            {
                // 코치와 훈련중일 때
                case true:
                    return false;
            }

            // Hidden cards are refused, except on Taiwan, where a hidden card passes this check
            // only at the CardGrade_FREE_ELITE grade.
            if (basicInfo.dontShow > 0)
            {
                switch (AppManager.IsTaiwan)
                {
                    // 대만 홈런왕 예외
                    case true:
                        if (basicInfo.lv != (int)eCardGrade.CardGrade_FREE_ELITE)
                            return false;
                        break;
                    // 나머지는 dontShow 카드 선택불가
                    default:
                        return false;
                }
            }

            if (TableManager.IsLiveCard(basicInfo))
                return false;

            switch ((eCardGrade)basicInfo.lv)
            {
                // 재료카드가 될 수 없는 카드
                case eCardGrade.CardGrade_CHANGEABLE:
                case eCardGrade.CardGrade_PROMOTION:
                case eCardGrade.CardGrade_ENTERTAINER:
                case eCardGrade.CardGrade_LEGENDPROMOTION:

                    return false;
            }

            return true;
        }
    }

    public override bool IsVeteranFoodEnable
    {
        get
        {
            // Training, battle-use and live cards are refused before the base class rules are
            // consulted.
            if (coachTraining.IsTrainingNow)
                return false;

            if (isBattleUse)
                return false;
 
            if (TableManager.IsLiveCard(basicInfo))
                return false;

            return base.IsVeteranFoodEnable;
        }
    }

    public bool isPitcherCard
    {
        get { return TableManager.IsPitcherCard((int)index); }
    }

    public void ClearPotential()
    {
        if (potentialType == eCardPotential.CardPotential_NONE)
            return;

        potentialType = eCardPotential.CardPotential_NONE;
    }

    public void BlastPotentialPoint()
    {
        // Points by grade: Normal gets 30, Special 70, and Rare, Legend, Elite and Black 100. Any
        // other grade sets 0.
        byte potentialPoint = 0;
        switch (Grade)
        {
            case eGrade.Normal:
                potentialPoint = 30;
                break;
            case eGrade.Special:
                potentialPoint = 70;
                break;
            case eGrade.Rare:
            case eGrade.Legend:
            case eGrade.Elite:
            case eGrade.Black:
                potentialPoint = 100;
                break;
        }

        this.potentialPoint = potentialPoint;
    }

    public virtual int GetActivePotenIndex()
    {
        // Changeable cards index their potential by points minus 1, so 3 points look up entry 2
        // for the card's position.
        if (Grade == eGrade.Changeable)
            return UnitySingleton<TableManager>.Instance.GetChangeablePotentialIndex(basicInfo.position, potentialPoint - 1);
        
        if (!isPotentialEnabled)
            return 0;

        // Potential types map into basicInfo.potential starting from 1, so a type value of 2 reads
        // element 1.
        int potenIndex = basicInfo.potential[(int)potentialType - 1];
        // TrainingIndex reads 0 while coach training is in progress, so in that case the expert
        // swap is decided on index 0.
        if (CoachTrainingUtil.IsTrainingPoten((int)coachTraining.TrainingIndex, (int)index))
            potenIndex = UnitySingleton<TableManager>.Instance.GetExpertPotenIndex(potenIndex);

        return potenIndex;
    }
};
