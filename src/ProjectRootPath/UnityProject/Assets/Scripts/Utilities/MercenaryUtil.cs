/*
 * Decides whether the card in a slot is one of the player's mercenaries and which recruit type it
 * has. Recruit_END serves as the "none" result.
 */
using MaGuPacketLib.Enum;

public class MercenaryUtil
{
    /// <summary>
    /// Needs a starting card in the slot that is not a prospect card, plus a recruit type other
    /// than Recruit_END. The type check reads the slot through GetCardFromSlotIndex, not through
    /// the starting-card lookup.
    /// </summary>
    public static bool IsMyMercenary(int slotIndex)
    {
        Card startingCardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetStartingCardFromSlotIndex(slotIndex);
        if (startingCardFromSlotIndex == null)
        {
            return false;
        }

        if (TableManager.IsProspectCardIndex((int)startingCardFromSlotIndex.index))
        {
            return false;
        }

        if (GetMercenaryType(slotIndex) == eRecruitType.Recruit_END)
        {
            return false;
        }

        return true;
    }

    public static eRecruitType GetMercenaryType(int slotIndex)
    {
        Card cardFromSlotIndex = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(slotIndex);
        if (cardFromSlotIndex == null)
        {
            return eRecruitType.Recruit_END;
        }

        // Only card types 1 and 2 are cast to PlayerCard. Only a recruitCount of exactly 4 returns
        // the card's own recruit type.
        if (cardFromSlotIndex.type != 1 && cardFromSlotIndex.type != 2)
        {
            return eRecruitType.Recruit_END;
        }

        if ((cardFromSlotIndex as PlayerCard).recruitCount != 4)
        {
            return eRecruitType.Recruit_END;
        }

        return (cardFromSlotIndex as PlayerCard).recruitType;
    }
}
