/*
 * A prospect batter card that carries an animation type and growth info from the packet. Its
 * potential rules depend only on growth level, and its active potential always comes from the
 * first table entry. Clone builds a new card, copying identity, status, flags and each growth
 * field into a new expand-info value.
 */
using MaGuPacketLib.PktStruct;

public class ProspectBatterCard : BatterCard
{
    public byte aniType;
    public PROSPECT_BATTER_EXPAND_INFO expandInfo;  // 유망주 성장 정보

    public ProspectBatterCard( byte _type = CardType.Batter )
        : base(_type)
    { }

    public override bool isPotentialEnabled
    {
        get
        {
            // Growth level alone decides this, through AbilityUtil. Potential type and points are
            // ignored.
            return AbilityUtil.IsProspectPotenEnableLV(expandInfo.m_growthLv) ? true : false;
        }
    }

    public override BatterCard Clone()
    {
        ProspectBatterCard newCard = new ProspectBatterCard(CardType.Batter);
        newCard.index = this.index;
        newCard.slotIdx = this.slotIdx;
        newCard.uniqueId = this.uniqueId;
        // Basic info and status get new instances. Fields such as enchant, veteran, potential and
        // coach training are not copied and keep their new-card defaults.
        newCard.basicInfo = new CardBasicInfo(basicInfo);
        newCard.currentPosition = this.currentPosition;
        newCard.status = new BatterStatus(status);
        newCard.isRecycle = this.isRecycle;
        newCard.isBattleUse = this.isBattleUse;
        newCard.IsExpired = this.IsExpired;
        newCard.IsByCash = this.IsByCash;
        newCard.IsOwned = this.IsOwned;
        newCard.IsDefault = this.IsDefault;
        newCard.aniType = this.aniType;
        // Each growth field is copied one by one into a new expand info, so the clone doesn't
        // share it with this card.
        newCard.expandInfo = new PROSPECT_BATTER_EXPAND_INFO();
        newCard.expandInfo.m_growthLv = expandInfo.m_growthLv;
        newCard.expandInfo.m_growthPoint = expandInfo.m_growthPoint;
        newCard.expandInfo.m_Is1Step_Perfect = expandInfo.m_Is1Step_Perfect;
        newCard.expandInfo.m_Is2Step_Perfect = expandInfo.m_Is2Step_Perfect;
        newCard.expandInfo.m_Is3Step_Perfect = expandInfo.m_Is3Step_Perfect;
        newCard.expandInfo.m_Is4Step_Perfect = expandInfo.m_Is4Step_Perfect;
        newCard.expandInfo.m_Is5Step_Perfect = expandInfo.m_Is5Step_Perfect;
        newCard.expandInfo.m_Is6Lev_Enable = expandInfo.m_Is6Lev_Enable;
        newCard.expandInfo.m_Is6Step_Perfect = expandInfo.m_Is6Step_Perfect;
        newCard.expandInfo.m_Is7Lev_Enable = expandInfo.m_Is7Lev_Enable;
        newCard.expandInfo.m_Is7Step_Perfect = expandInfo.m_Is7Step_Perfect;

        return newCard;
    }

    public int GetPerfectCount()
    {
        // Counts the steps marked perfect. For example, steps 1, 2 and 5 give 3. The level-enable
        // flags for 6 and 7 are not counted.
        return (expandInfo.m_Is1Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is2Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is3Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is4Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is5Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is6Step_Perfect ? 1 : 0) +
               (expandInfo.m_Is7Step_Perfect ? 1 : 0);
    }

    public bool IsGrowthPerfect(int level)
    {
        // Levels 1 to 7 map to their step flags. Any other level returns false.
        switch(level)
        {
            case 1: return expandInfo.m_Is1Step_Perfect;
            case 2: return expandInfo.m_Is2Step_Perfect;
            case 3: return expandInfo.m_Is3Step_Perfect;
            case 4: return expandInfo.m_Is4Step_Perfect;
            case 5: return expandInfo.m_Is5Step_Perfect;
            case 6: return expandInfo.m_Is6Step_Perfect;
            case 7: return expandInfo.m_Is7Step_Perfect;
        }

        return false;
    }
    
    // 성장단계 달성 가능 여부
    public bool IsGrowthEnable()
    {
        // Points needed at each level: 0 needs 20, 1 needs 30, 2 needs 50, 3 needs 70, and 4 to 6
        // need 100. Level 7 and above never qualify. For example, level 2 with 55 points returns
        // true.
        switch (expandInfo.m_growthLv)
        {
            case 0:
                if (expandInfo.m_growthPoint >= 20)
                    return true;
                break;
            case 1:
                if (expandInfo.m_growthPoint >= 30)
                    return true;
                break;
            case 2:
                if (expandInfo.m_growthPoint >= 50)
                    return true;
                break;
            case 3:
                if (expandInfo.m_growthPoint >= 70)
                    return true;
                break;
            case 4:
                if (expandInfo.m_growthPoint >= 100)
                    return true;
                break;
            case 5:
                if (expandInfo.m_growthPoint >= 100)
                    return true;
                break;
            case 6:
                if (expandInfo.m_growthPoint >= 100)
                    return true;
                break;
            default:
                return false;
        }

        return false;
    }

    public override int GetActivePotenIndex()
    {
        // Always the first potential entry, with no coach-training swap.
        return basicInfo.potential[0];
    }
};
