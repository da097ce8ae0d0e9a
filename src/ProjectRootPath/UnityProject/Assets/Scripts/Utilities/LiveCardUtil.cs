/*
 * Static helpers for live cards. They decide whether a card index is a live card, whether it
 * carries the MVP flag and whether its recruit value has reached the configured cap, and they add
 * position-based MVP bonuses to batter and pitcher stats. Table data comes from the TableManager
 * singleton, and the player's held cards come from the CardManager singleton. GetMVPAbil is the
 * one table of bonus numbers that both Apply methods use. GetMVPAbilText writes the same numbers
 * out as text, so the two must change together.
 */
using MaGuClientEnums;
//using RowData;
using UnityEngine;

public class LiveCardUtil
{
    /// <summary>
    /// True only when the live card table has an entry for the index and its mvp value is 1 or
    /// more. A missing entry counts as not MVP.
    /// </summary>
    public static bool IsMVP(int index)
    {
        LiveCardInfo liveCardInfo = UnitySingleton<TableManager>.Instance.GetLiveCardInfo(index);
        if (liveCardInfo == null)
        {
            return false;
        }
        return liveCardInfo.mvp >= 1;
    }

    /// <summary>
    /// Reads recruitPercent from the held card, but only for batter or pitcher card indexes. Any
    /// other index, or an index the player does not hold, gives 0.
    /// </summary>
    public static int GetBuyCount(int index)
    {
        if (TableManager.IsBatterCard(index) || TableManager.IsPitcherCard(index))
        {
            Card cardFromCardIndex = UnitySingleton<CardManager>.Instance.GetCardFromCardIndex(index);
            if (cardFromCardIndex == null)
            {
                return 0;
            }

            PlayerCard playerCard = cardFromCardIndex as PlayerCard;
            return playerCard.recruitPercent;
        }

        return 0;
    }

    /// <summary>
    /// The cap is the LIVECARD_MAX_BUY contents option, read as text. int.Parse throws if that text
    /// is not a whole number, and then IsFull and IsLiveBonusEnabled throw as well.
    /// </summary>
    public static int GetMaxBuyCount()
    {
        return int.Parse(UnitySingleton<TableManager>.Instance.GetContentsOption("LIVECARD_MAX_BUY", 0));
    }

    /// <summary>
    /// Adds the bonus for the card's own position rather than setting it, so calling this twice on
    /// one status applies the bonus twice. Non-MVP cards leave the status unchanged. Example: an
    /// MVP CardPosition_C card gets thro and defense +2 and +0 on the other three stats.
    /// </summary>
    public static void ApplyMVPAbilityBatter(ref BatterStatus batter, PlayerCard player)
    {
        if (!IsMVP(player.basicInfo.index))
        {
            return;
        }

        potentialAbility mVPAbil = GetMVPAbil((MaGuPacketLib.Enum.eCardPosition)player.basicInfo.position);
        batter.power += mVPAbil.power;
        batter.contact += mVPAbil.contact;
        batter.speed += mVPAbil.speed;
        batter.thro += mVPAbil.thro;
        batter.defense += mVPAbil.defense;
    }

    public static void ApplyMVPAbilityPitcher(ref PitcherStatus pitcher, PlayerCard player)
    {
        if (!IsMVP(player.basicInfo.index))
        {
            return;
        }

        potentialAbility mVPAbil = GetMVPAbil((MaGuPacketLib.Enum.eCardPosition)player.basicInfo.position);
        // Each pitch gets one bonus, chosen by its table category: fast pitches get fastball and
        // every other category gets curvball. A pitch with no table entry is skipped. Example: a
        // CardPosition_CP card has fastball 2 and curvball 0, so only its fast pitches rise, by 2.
        for (int i = 0; i < pitcher.stuff.Length; i++)
        {
            StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(pitcher.stuff[i].index);
            if (stuffInfo != null)
            {
                if (stuffInfo.movement == MaGuPacketLib.Enum.eStuffCategory.STUFF_CAT_FAST)
                {
                    pitcher.stuff[i].status += mVPAbil.fastball;
                }
                else
                {
                    pitcher.stuff[i].status += mVPAbil.curvball;
                }
            }
        }
    }

    /// <summary>
    /// Builds the bonus line for a card from StringManager labels, e.g. "&lt;PlayerAbil_POW
    /// label&gt; + 2, &lt;PlayerAbil_CON label&gt; + 2" for CardPosition_DH. The numbers are
    /// written by hand and match GetMVPAbil position by position, so a change to one needs the same
    /// change to the other. An unknown card, or a position outside the switch, gives an empty
    /// string.
    /// </summary>
    public static string GetMVPAbilText(int cardIndex)
    {
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0uL);
        if (cardInfo == null)
        {
            return string.Empty;
        }

        string arg = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_POW.ToString(), "Default");
        string arg2 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_CON.ToString(), "Default");
        string arg3 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_DEF.ToString(), "Default");
        string arg4 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_THRO.ToString(), "Default");
        string arg5 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_SPD.ToString(), "Default");
        string arg6 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_CONT.ToString(), "Default");
        string arg7 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL.ToString(), "Default");
        string arg8 = UnitySingleton<StringManager>.Instance.Get(ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL.ToString(), "Default");
        string result = string.Empty;
        switch ((MaGuPacketLib.Enum.eCardPosition)cardInfo.basic.position)
        {
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_DH:
                result = $"{arg} + {2}, {arg2} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_C:
                result = $"{arg4} + {2}, {arg3} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_1B:
                result = $"{arg} + {2}, {arg2} + {1}, {arg3} + {1}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_2B:
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_SS:
                result = $"{arg5} + {2}, {arg3} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_3B:
                result = $"{arg} + {2}, {arg2} + {1}, {arg4} + {1}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_LF:
                result = $"{arg} + {1}, {arg2} + {1}, {arg3} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_CF:
                result = $"{arg5} + {1}, {arg4} + {1}, {arg3} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_RF:
                result = $"{arg} + {1}, {arg2} + {1}, {arg4} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_SP:
                result = $"{arg7} + {1}, {arg8} + {1}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_RP:
                result = $"{arg8} + {2}";
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_CP:
                result = $"{arg7} + {2}";
                break;
        }

        return result;
    }

    /// <summary>
    /// Positions missing from the switch return default(potentialAbility), so no bonus applies to
    /// them. 2B and SS share one case.
    /// </summary>
    public static potentialAbility GetMVPAbil(MaGuPacketLib.Enum.eCardPosition pos)
    {
        potentialAbility result = default(potentialAbility);
        switch (pos)
        {
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_DH:
                result.power = 2;
                result.contact = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_C:
                result.thro = 2;
                result.defense = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_1B:
                result.power = 2;
                result.contact = 1;
                result.defense = 1;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_2B:
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_SS:
                result.speed = 2;
                result.defense = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_3B:
                result.power = 2;
                result.contact = 1;
                result.thro = 1;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_LF:
                result.power = 1;
                result.contact = 1;
                result.defense = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_CF:
                result.speed = 1;
                result.thro = 1;
                result.defense = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_RF:
                result.power = 1;
                result.contact = 1;
                result.thro = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_SP:
                result.fastball = 1;
                result.curvball = 1;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_RP:
                result.curvball = 2;
                break;
            case MaGuPacketLib.Enum.eCardPosition.CardPosition_CP:
                result.fastball = 2;
                break;
        }

        return result;
    }

    /// <summary>
    /// Looks the card up with 0 as the second argument and defers to the overload that takes the
    /// card info.
    /// </summary>
    public static bool IsLiveCard(int cardIndex)
    {
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0uL);
        return IsLiveCard(cardInfo);
    }

    public static bool IsLiveCard(PlayerCardInfo info)
    {
        if (info == null)
        {
            return false;
        }

        // Whether a card is live is decided from its level value alone.
        return TableManager.IsLiveCard(info.basic.lv);
    }

    /// <summary>
    /// Three checks in order: the card must be live, must not be special by level, and must be full
    /// according to IsFull. Example: a live, non-special card whose recruitPercent equals the cap
    /// gives true. The same card one below the cap gives false.
    /// </summary>
    public static bool IsLiveBonusEnabled(int index)
    {
        PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(index, 0uL);
        if (!IsLiveCard(cardInfo))
        {
            return false;
        }

        if (TableManager.IsSpecialCard(cardInfo.basic.lv))
        {
            return false;
        }

        return IsFull(index);
    }

    /// <summary>
    /// Reads the same field as GetBuyCount, but without the batter or pitcher index check.
    /// </summary>
    public static int GetCurrentBuyCount(PlayerCard player)
    {
        return player.recruitPercent;
    }

    /// <summary>
    /// False when the player does not hold the index. Otherwise recruitPercent is compared with the
    /// cap, and a value at or above it counts as full: 10 against a cap of 10 gives true.
    /// </summary>
    public static bool IsFull(int index)
    {
        Card cardFromCardIndex = UnitySingleton<CardManager>.Instance.GetCardFromCardIndex(index);
        if (cardFromCardIndex == null)
        {
            return false;
        }

        PlayerCard player = cardFromCardIndex as PlayerCard;
        int num = GetMaxBuyCount();
        int currentBuyCount = GetCurrentBuyCount(player);
        return currentBuyCount >= num;
    }
}
