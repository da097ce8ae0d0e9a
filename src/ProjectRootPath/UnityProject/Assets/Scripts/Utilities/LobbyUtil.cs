/*
 * Picks the ladder emblem sprite name from a rank and a point total, and checks whether the roster
 * expansion feature item is held. The name has the form r_emblem_<size>_<tier>, and ranks 1 to 3
 * get their own tiers before points are considered.
 */
using UnityEngine;

public class LobbyUtil
{
    public enum eLadderEmblemSize
    {
        LADDER_EMBLEM_SIZE_SMALL_1,
        LADDER_EMBLEM_SIZE_SMALL_2,
        LADDER_EMBLEM_SIZE_MEDIUM
    }

    /// <summary>
    /// Lower bound of tier 012. It is tested only after the fixed bands, so points from 1935 to
    /// 2274 keep their band whatever this value is.
    /// </summary>
    public static int MAX_LADDER_POINT_ICON = 2275;
    public static int CURRENT_ELITE_POINT_EVENT_COUNT = 9;
    public static int ELITE_POINT_MAX = 150;
    public static string GetLadderRankImageName(int ladderRank, int ladderPoint, eLadderEmblemSize value = eLadderEmblemSize.LADDER_EMBLEM_SIZE_MEDIUM)
    {
        string text = string.Empty;
        // Ranks 1 to 3 take priority over points. Any other rank, including 0 or a negative, falls
        // through to the point bands.
        if (ladderRank == 1)
        {
            text = "015";
        }
        else if (ladderRank == 2)
        {
            text = "014";
        }
        else if (ladderRank == 3)
        {
            text = "013";
        }
        else if (ladderPoint >= 1935 && ladderPoint <= 2024)
        {
            text = "001";
        }
        else if (ladderPoint >= 2025 && ladderPoint <= 2049)
        {
            text = "002";
        }
        else if (ladderPoint >= 2050 && ladderPoint <= 2074)
        {
            text = "003";
        }
        else if (ladderPoint >= 2075 && ladderPoint <= 2099)
        {
            text = "004";
        }
        else if (ladderPoint >= 2100 && ladderPoint <= 2124)
        {
            text = "005";
        }
        else if (ladderPoint >= 2125 && ladderPoint <= 2149)
        {
            text = "006";
        }
        else if (ladderPoint >= 2150 && ladderPoint <= 2174)
        {
            text = "007";
        }
        else if (ladderPoint >= 2175 && ladderPoint <= 2199)
        {
            text = "008";
        }
        else if (ladderPoint >= 2200 && ladderPoint <= 2224)
        {
            text = "009";
        }
        else if (ladderPoint >= 2225 && ladderPoint <= 2249)
        {
            text = "010";
        }
        else if (ladderPoint >= 2250 && ladderPoint <= 2274)
        {
            text = "011";
        }
        else if (ladderPoint >= MAX_LADDER_POINT_ICON)
        {
            text = "012";
        }
        else
        {
            text = "000";
        }

        // SMALL_1 keeps this s1 default because the switch has no case for it.
        string text2 = "s1";
        switch (value)
        {
            case eLadderEmblemSize.LADDER_EMBLEM_SIZE_SMALL_2:
                text2 = "s";
                break;
            case eLadderEmblemSize.LADDER_EMBLEM_SIZE_MEDIUM:
                text2 = "m";
                break;
        }

        string result = "r_emblem_" + text2 + "_" + text;
        return result;
    }

    public static bool IsUsingRosterExpansionItem()
    {
        return UnitySingleton<CardManager>.Instance.HasFeatureItem(MaGuClientEnums.eItemFeature.ROASTER_EXPANSION, true);
    }
}
