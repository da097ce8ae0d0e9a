/*
 * Scores and validates home-run derby swings. Static geometry defines a strike zone, a wider
 * normal hit zone and a power hit zone in pitch-plane coordinates. Helpers size an ability-scaled
 * hot zone inside those zones, test positions against them, pick swing types, flag golden balls
 * and compute points. DerbyServerFuncs stores per-swing batting records keyed by home-run count
 * and replays each one through BallFunc's hit judgement and FenceFunc's fence test. It accepts the
 * batch only if every swing reproduces a home run at exactly the reported distance. Fence data and
 * the golden-ball item flag live in that instance's state, so both are set before Calc runs.
 */
using System.Collections.Generic;
using UnityEngine;

public static class DerbyFuncs
{
    /// <summary>
    /// MAX_OUT_COUNT has the same value as the literal 10 that IsGoldenBall and IsLastGoldenBall
    /// compare outCount against.
    /// </summary>
    public static readonly int PITCHER_CHANGE_COUNT = 35;
    public static readonly int DERBY_ITEM_COUNT = 4;
    public static readonly int MAX_OUT_COUNT = 10;

    /// <summary>
    /// Strike zone bounds in the pitch plane, with x horizontal around 0 and y height growing
    /// upward. These are mutable statics and every derived property below recomputes on each read,
    /// so changing them moves all hit zones at once.
    /// </summary>
    public static float SZONE_X1 = -0.405f;
    public static float SZONE_X2 = 0.405f;
    public static float SZONE_Y1 = 0.272f;
    public static float SZONE_Y2 = 1.060f;
    public static float SZONE_Z = 0.404f;

    /// <summary>
    /// With the default bounds these give XC = 0, XV = 0.405, YC = 0.666 and YV = 0.394.
    /// </summary>
    public static float SZONE_XC { get { return (SZONE_X1 + SZONE_X2) / 2.0f; } }
    public static float SZONE_XV { get { return SZONE_X2 - SZONE_XC; } }
    public static float SZONE_YC { get { return (SZONE_Y1 + SZONE_Y2) / 2.0f; } }
    public static float SZONE_YV { get { return SZONE_Y2 - SZONE_YC; } }

    /// <summary>
    /// Margin by which the normal hit zone extends past the strike zone on each side, and also the
    /// step by which directional zones shift.
    /// </summary>
    public static float X_OFFSET = 0.081f;
    public static float Y_OFFSET = 0.0788f;

    /// <summary>
    /// The normal hit zone is the strike zone grown by one offset per side: x from -0.486 to 0.486,
    /// y from 0.1932 to 1.1388, center (0, 0.666).
    /// </summary>
    public static float HITZONE_NORMAL_X1 { get { return SZONE_X1 - X_OFFSET; } }
    public static float HITZONE_NORMAL_X2 { get { return SZONE_X2 + X_OFFSET; } }
    public static float HITZONE_NORMAL_XC { get { return (HITZONE_NORMAL_X1 + HITZONE_NORMAL_X2) / 2.0f; } }
    public static float HITZONE_NORMAL_Y1 { get { return SZONE_Y1 - Y_OFFSET; } }
    public static float HITZONE_NORMAL_Y2 { get { return SZONE_Y2 + Y_OFFSET; } }
    public static float HITZONE_NORMAL_YC { get { return (HITZONE_NORMAL_Y1 + HITZONE_NORMAL_Y2) / 2.0f; } }

    /// <summary>
    /// The power hit zone coincides with the strike zone, so it is one offset per side smaller than
    /// the normal zone.
    /// </summary>
    public static float HITZONE_POWER_X1 { get { return SZONE_X1; } }
    public static float HITZONE_POWER_X2 { get { return SZONE_X2; } }
    public static float HITZONE_POWER_XC { get { return (HITZONE_POWER_X1 + HITZONE_POWER_X2) / 2.0f; } }
    public static float HITZONE_POWER_Y1 { get { return SZONE_Y1; } }
    public static float HITZONE_POWER_Y2 { get { return SZONE_Y2; } }
    public static float HITZONE_POWER_YC { get { return (HITZONE_POWER_Y1 + HITZONE_POWER_Y2) / 2.0f; } }



    /// <summary>
    /// 황금공 인지 확인한다.
    /// </summary>
    public static bool IsGoldenBall(int homerunCount, int outCount, bool isUseItem)
    {
        // The final golden ball (out count 10 with the item used) is checked first; at 10 outs
        // without the item, no ball is golden.
        if (IsLastGoldenBall(outCount, isUseItem) == true)
            return true;

        if (outCount == 10)
            return false;

        // Otherwise golden balls fall on fixed totals of home runs plus outs. For example, 3 home
        // runs and 2 outs give 5, which is golden, while 4 and 2 give 6, which is not.
        switch (homerunCount + outCount)
        {
            case 5:
            case 10:
            case 15:
            case 25:
            case 35:
            case 50:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// 최종 황금공 인지 확인한다.
    /// </summary>
    public static bool IsLastGoldenBall(int outCount, bool isUseItem)
    {
        // Both the tenth out and the item flag are required; the home-run count plays no part
        // here.
        return (outCount == 10) && isUseItem;
    }

    /// <summary>
    /// Builds the score as a category base, plus 50 per distance unit, scaled by 10% per out, then
    /// plus a flat category bonus. Example for an ordinary ball with outCount 2 and dist 100: 10000
    /// + 5000 = 15000, times 1.2 = 18000, plus 10000 = 28000. The base checks isLastPang first but
    /// the bonus checks isGoldenBall first, so with both true the base is 30000 and the bonus
    /// 20000.
    /// </summary>
    public static int GetPoint(bool isGoldenBall, bool isLastPang, int outCount, float dist)
    {
        int point;

        int POINT_PANG_GOLD = 10000;

        int POINT_PANG_GOLD_LAST = 30000;
        int POINT_GOLD_BALL = 20000;

        // The distance product is truncated toward zero, so fractional units still add points;
        // dist 2.5 adds 125.
        int POINT_DISTANCE = 50;

        // Multiplier step per out: outCount 0 keeps the score unchanged, and outCount 10 doubles
        // it.
        float RATIO_THROW_FAIL = 0.1f;

        point = 0;

        // 구간 별 새지는 점수
        if (isLastPang == true)
            point = POINT_PANG_GOLD_LAST;
        else if (isGoldenBall == true)
            point = POINT_GOLD_BALL;
        else
            point = POINT_PANG_GOLD;

        //(한 구간의 거리 * 50)만큼 점수 추가
        point += (int)((float)dist * POINT_DISTANCE);

        //배율 증가
        point = (int)((float)point * (1.0f + (float)outCount * RATIO_THROW_FAIL));

        //홈런 추가 보너스
        if (isGoldenBall == true)
            point += POINT_GOLD_BALL;
        else if (isLastPang == true)
            point += POINT_PANG_GOLD_LAST;
        else
            point += POINT_PANG_GOLD;

        return point;
    }
    /// <summary>
    /// Classifies by end height only: y at or above 0.7 is a downward swing, at or below 0.3 an
    /// upward one, and anything between is level; y 0.5 gives SWING_LEVEL.
    /// </summary>
    public static BallFuncs.SWING_TYPE GetSwingType(BallFuncs.vector3 endPos)
    {
        if (endPos.y >= 0.7f)
            return BallFuncs.SWING_TYPE.SWING_DOWN;
        else if (endPos.y <= 0.3f)
            return BallFuncs.SWING_TYPE.SWING_UP;
        else
            return BallFuncs.SWING_TYPE.SWING_LEVEL;
    }

    /// <summary>
    /// Same thresholds for a Unity Vector3, so the two overloads agree only while their numbers
    /// match.
    /// </summary>
    public static BallFuncs.SWING_TYPE GetSwingType(Vector3 endPos)
    {
        if (endPos.y >= 0.7f)
            return BallFuncs.SWING_TYPE.SWING_DOWN;
        else if (endPos.y <= 0.3f)
            return BallFuncs.SWING_TYPE.SWING_UP;
        else
            return BallFuncs.SWING_TYPE.SWING_LEVEL;
    }
    /// <summary>
    /// 타격 안전지대의 좌상단 좌표, 높이, 넓이를 계산한다.
    /// </summary>
    public static void CalcHotZoneRect(int ability, MaGuPacketLib.Enum.eHitZoneType hitZone,
        MaGuPacketLib.Enum.eChannelTypeNew channelType, MaGuPacketLib.Enum.eTeamClass teamClass, ref float left, ref float top, ref float height, ref float width)
    {
        // Size is computed first because every placement below subtracts width or adds height. The
        // result spans left to left + width in x and top - height to top in y, which is how
        // IsInHotZone reads it.
        CalcHotZoneHeightWidth(ability, hitZone, channelType, teamClass, ref height, ref width);

        // A hitZone value not listed below leaves left and top as they were passed in.
        switch (hitZone)
        {
            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_CENTER:
                // Centered example with ability 75 (width 0.486, height 0.4728): left = -0.243,
                // top = 0.9024.
                left = (HITZONE_NORMAL_XC - width / 2.0f);
                top = (HITZONE_NORMAL_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_RIGHT:
                // Right placements pin the rectangle's right edge one offset beyond the normal
                // zone, at x 0.567.
                left = (HITZONE_NORMAL_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_NORMAL_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_LEFT:
                // Left placements pin the left edge one offset beyond the normal zone, at x
                // -0.567.
                left = (HITZONE_NORMAL_X1 - X_OFFSET);
                top = (HITZONE_NORMAL_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP:
                left = (HITZONE_NORMAL_XC - width / 2.0f);
                // Up placements pin the top edge at 1.1388 + 0.0788 = 1.2176.
                top = (HITZONE_NORMAL_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN:
                left = (HITZONE_NORMAL_XC - width / 2.0f);
                // Down placements pin the bottom edge (top - height) at 0.1932 - 0.0788 = 0.1144.
                top = (HITZONE_NORMAL_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP_RIGHT:
                left = (HITZONE_NORMAL_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_NORMAL_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP_LEFT:
                left = (HITZONE_NORMAL_X1 - X_OFFSET);
                top = (HITZONE_NORMAL_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN_LEFT:
                left = (HITZONE_NORMAL_X1 - X_OFFSET);
                top = (HITZONE_NORMAL_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN_RIGHT:
                left = (HITZONE_NORMAL_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_NORMAL_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;

                // power
            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_CENTER:
                // Power cases apply the same pinning around the strike zone, so the edges land at
                // x ±0.486, top 1.1388 and bottom 0.1932.
                left = (HITZONE_POWER_XC - width / 2.0f);
                top = (HITZONE_POWER_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_RIGHT:
                left = (HITZONE_POWER_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_POWER_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_LEFT:
                left = (HITZONE_POWER_X1 - X_OFFSET);
                top = (HITZONE_POWER_YC + height / 2.0f);
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP:
                left = (HITZONE_POWER_XC - width / 2.0f);
                top = (HITZONE_POWER_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN:
                left = (HITZONE_POWER_XC - width / 2.0f);
                top = (HITZONE_POWER_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP_RIGHT:
                left = (HITZONE_POWER_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_POWER_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP_LEFT:
                left = (HITZONE_POWER_X1 - X_OFFSET);
                top = (HITZONE_POWER_Y2 + Y_OFFSET); // 위쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN_LEFT:
                left = (HITZONE_POWER_X1 - X_OFFSET);
                top = (HITZONE_POWER_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT:
                left = (HITZONE_POWER_X2 + X_OFFSET - width); // 오른쪽 기준
                top = (HITZONE_POWER_Y1 - Y_OFFSET + height); // 아래쪽 기준
                break;
        }
    }

    /// <summary>
    /// 타격 안전지대의 높이, 넓이를 계산한다.
    /// </summary>
    public static void CalcHotZoneHeightWidth(int ability, MaGuPacketLib.Enum.eHitZoneType hitZone, MaGuPacketLib.Enum.eChannelTypeNew channelType, MaGuPacketLib.Enum.eTeamClass teamClass, ref float height, ref float width)
    {
        // Clamps ability to 50..100, so the scale factor 0.25 + 0.5 * (ability - 50) / 50 runs
        // from 0.25 to 0.75; ability 75 gives 0.5.
        ability = Mathf.Max(Mathf.Min(ability, 100), 50);

        // 파워타격인 경우 범위
        if (IsPowerHitZone(hitZone) == true)
        {
            // The power span runs from the normal zone's low edge to the strike zone's high edge,
            // 0.891 wide and 0.8668 tall before scaling. Ability 100 therefore gives about 0.668
            // by 0.650.
            width = (HITZONE_POWER_X2 - HITZONE_NORMAL_X1) * (0.25f + 0.5f * (float)(ability - 50) / 50.0f);
            height = (HITZONE_POWER_Y2 - HITZONE_NORMAL_Y1) * (0.25f + 0.5f * (float)(ability - 50) / 50.0f);
        }
        // 일반타격인 경우 범위
        else
        {
            // The normal span is the full normal zone, 0.972 by 0.9456; ability 50 gives 0.243 by
            // 0.2364.
            width = (HITZONE_NORMAL_X2 - HITZONE_NORMAL_X1) * (0.25f + 0.5f * (float)(ability - 50) / 50.0f);
            height = (HITZONE_NORMAL_Y2 - HITZONE_NORMAL_Y1) * (0.25f + 0.5f * (float)(ability - 50) / 50.0f);
        }
    }

    /// <summary>
    /// 좌표가 3D 타격 안전지대내에 있는지 판단한다.
    /// </summary>
    public static bool IsHitPosition(BallFuncs.vector3 pos, MaGuPacketLib.Enum.eHitZoneType hitZone)
    {
        // Drops z and tests only the pitch-plane coordinates.
        return IsHitPosition(new BallFuncs.vector2(pos.x, pos.y), hitZone);
    }

    /// <summary>
    /// 좌표가 2D 타격 안전지대내에 있는지 판단한다.
    /// </summary>
    public static bool IsHitPosition(BallFuncs.vector2 pos, MaGuPacketLib.Enum.eHitZoneType hitZone)
    {
        // Unlike the hot-zone rectangle, this test uses the full fixed-size zone with no ability
        // scaling, shifted one offset toward the named direction. Bounds are inclusive; for
        // example, HIT_ZONE_RIGHT accepts x from -0.405 to 0.567.
        switch (hitZone)
        {
            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_CENTER:
                if ((pos.x >= HITZONE_NORMAL_X1) && (pos.x <= HITZONE_NORMAL_X2) &&
                    (pos.y >= HITZONE_NORMAL_Y1) && (pos.y <= HITZONE_NORMAL_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_RIGHT:
                if ((pos.x >= (HITZONE_NORMAL_X1 + X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 + X_OFFSET)) &&
                    (pos.y >= HITZONE_NORMAL_Y1) && (pos.y <= HITZONE_NORMAL_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_LEFT:
                if ((pos.x >= (HITZONE_NORMAL_X1 - X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 - X_OFFSET)) &&
                    (pos.y >= HITZONE_NORMAL_Y1) && (pos.y <= HITZONE_NORMAL_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP:
                if ((pos.x >= HITZONE_NORMAL_X1) && (pos.x <= HITZONE_NORMAL_X2) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN:
                if ((pos.x >= HITZONE_NORMAL_X1) && (pos.x <= HITZONE_NORMAL_X2) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 - Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP_RIGHT:
                if ((pos.x >= (HITZONE_NORMAL_X1 + X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 + X_OFFSET)) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_UP_LEFT:
                if ((pos.x >= (HITZONE_NORMAL_X1 - X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 - X_OFFSET)) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN_LEFT:
                if ((pos.x >= (HITZONE_NORMAL_X1 - X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 - X_OFFSET)) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 - Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_DOWN_RIGHT:
                if ((pos.x >= (HITZONE_NORMAL_X1 + X_OFFSET)) && (pos.x <= (HITZONE_NORMAL_X2 + X_OFFSET)) &&
                    (pos.y >= (HITZONE_NORMAL_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_NORMAL_Y2 - Y_OFFSET)))
                    return true;
                break;

            // Power variants shift the strike-zone rectangle the same way; HIT_ZONE_POWER_UP
            // accepts y from 0.3508 to 1.1388.
            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_CENTER:
                if ((pos.x >= HITZONE_POWER_X1) && (pos.x <= HITZONE_POWER_X2) &&
                    (pos.y >= HITZONE_POWER_Y1) && (pos.y <= HITZONE_POWER_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_LEFT:
                if ((pos.x >= (HITZONE_POWER_X1 - X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 - X_OFFSET)) &&
                    (pos.y >= HITZONE_POWER_Y1) && (pos.y <= HITZONE_POWER_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_RIGHT:
                if ((pos.x >= (HITZONE_POWER_X1 + X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 + X_OFFSET)) &&
                    (pos.y >= HITZONE_POWER_Y1) && (pos.y <= HITZONE_POWER_Y2))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP:
                if ((pos.x >= HITZONE_POWER_X1) && (pos.x <= HITZONE_POWER_X2) &&
                    (pos.y >= (HITZONE_POWER_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN:
                if ((pos.x >= HITZONE_POWER_X1) && (pos.x <= HITZONE_POWER_X2) &&
                    (pos.y >= (HITZONE_POWER_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 - Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP_RIGHT:
                if ((pos.x >= (HITZONE_POWER_X1 + X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 + X_OFFSET)) &&
                    (pos.y >= (HITZONE_POWER_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_UP_LEFT:
                if ((pos.x >= (HITZONE_POWER_X1 - X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 - X_OFFSET)) &&
                    (pos.y >= (HITZONE_POWER_Y1 + Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 + Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN_LEFT:
                if ((pos.x >= (HITZONE_POWER_X1 - X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 - X_OFFSET)) &&
                    (pos.y >= (HITZONE_POWER_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 - Y_OFFSET)))
                    return true;
                break;

            case MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT:
                if ((pos.x >= (HITZONE_POWER_X1 + X_OFFSET)) && (pos.x <= (HITZONE_POWER_X2 + X_OFFSET)) &&
                    (pos.y >= (HITZONE_POWER_Y1 - Y_OFFSET)) && (pos.y <= (HITZONE_POWER_Y2 - Y_OFFSET)))
                    return true;
                break;

            // Zone types not listed above are never a hit.
            default:
                return false;
        }
        return false;
    }

    /// <summary>
    /// 타격자의 능력치를 적용하여 타격 안전지대내에 있는지 판단한다.
    /// </summary>
    public static bool IsInHotZone(int con, int pow, MaGuPacketLib.Enum.eHitZoneType hitZone,
        MaGuPacketLib.Enum.eChannelTypeNew channelType, MaGuPacketLib.Enum.eTeamClass teamClass, BallFuncs.vector3 pitchingPos)
    {
        // Power zones size the rectangle by pow and all other zones by con.
        float hotzoneX = 0.0f;
        float hotzoneY = 0.0f;
        float hotzoneH = 0.0f;
        float hotzoneW = 0.0f;

        if (IsPowerHitZone(hitZone) == true)
            CalcHotZoneRect(pow, hitZone, channelType, teamClass, ref hotzoneX, ref hotzoneY, ref hotzoneH, ref hotzoneW);
        else
            CalcHotZoneRect(con, hitZone, channelType, teamClass, ref hotzoneX, ref hotzoneY, ref hotzoneH, ref hotzoneW);

        bool ret;
        // Inclusive test with y measured downward from top: pitchingPos.y must lie between top -
        // height and top, and z is ignored.
        ret = ((pitchingPos.x >= hotzoneX) && (pitchingPos.x <= (hotzoneX + hotzoneW)) && (pitchingPos.y <= hotzoneY) && (pitchingPos.y >= (hotzoneY - hotzoneH)));

        return ret;
    }

    /// <summary>
    /// 파워히트인지 확인한다.
    /// </summary>
    public static bool IsPowerHitZone(MaGuPacketLib.Enum.eHitZoneType hitZone)
    {
        // Relies on the power enum values being contiguous from POWER_CENTER to POWER_DOWN_RIGHT;
        // any value placed inside that range counts as power, and any outside it does not.
        if (((int)hitZone >= (int)MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_CENTER) &&
            ((int)hitZone <= (int)MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT))
            return true;

        return false;
    }
}

/// <summary>
/// 더비 로직 Server Func
/// </summary>
public class DerbyServerFuncs
{
    // 황금공 아이템 사용여부 
    private bool _useGoldBallItem = false;
    /// <summary>
    /// Batting records keyed by home-run count, filled by AddBattingData and replayed by Calc.
    /// Neither the constructor nor Init creates the dictionary, so callers assign it before either
    /// method runs.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MaGuPacketLib.PktStruct.DerbyBattingData> _derbyBattingMap;


    //Ball의 좌표를 구하는 함수
    BallFunc _ballFunc = new BallFunc();

    //Fence의 충돌판정을 위한 함수
    FenceFunc _FenceFunc = new FenceFunc();


    public DerbyServerFuncs()
    {
    }

    public void Init()
    {
        
    }

    /// <summary>
    /// Calc reads this flag for every golden-ball test, so it is set before Calc.
    /// </summary>
    public void Set_useGoldBallItem ( bool use )
    {
        _useGoldBallItem = use;
    }

    /// <summary>
    /// Loads the ground's fence layout into the same FenceFunc instance whose CheckFence_Hit
    /// IsHomerun calls.
    /// </summary>
    public void LoadFenceData( int groundIdx )
    {
        _FenceFunc.LoadFenceData( groundIdx );
    }

    public void LoadStuffData()
    {
        for (int item = 1; item < 998; item++)  // 책갈피 998
        {      
        }
    }

    /// <summary>
    /// Replays one swing. The hit judgement yields launch speed and angles, which become a velocity
    /// vector; the fence test from sPos decides whether the ball clears, and only then is the
    /// landing point computed. distance is written only on a home run.
    /// </summary>
    public bool IsHomerun(MaGuPacketLib.PktStruct.DerbyBattingData data, ref float distance)
    {
        MaGuPacketLib.Enum.eHitBallType eHitBallType = MaGuPacketLib.Enum.eHitBallType.Ball_None;
        float frontDistance = 0;
        BallFuncs.HIT_JUDGEMENT_RESULT result;

        result = _ballFunc.HitJudgementHomeRunDerby(data.con, data.pow, data.stuff, data.movement, data.seed, data.swingTiming,
            (MaGuPacketLib.Enum.eHitZoneType)data.hitZone, data.sPos, data.ePos, data.ballSpeed, data.isRight, ref frontDistance, ref eHitBallType);

        // A miss ends the replay with distance left untouched.
        if (eHitBallType == MaGuPacketLib.Enum.eHitBallType.Ball_Not_Hit)
            return false;
        
        // Hit Ball Setting ==========================================================
        FenceFuncs.CheckFenceData checkFence;
        checkFence = new FenceFuncs.CheckFenceData();
        checkFence.Clear();

        // 타구의 초기 방향굿 | horizontalAngle : 위에서 보았을 때 각도 | verticalAngle : 옆에서 보았을 때 각도
        BallFuncs.vector3 speed;
        // Splits speed by elevation (verticalAngle) and top-down bearing (horizontalAngle), both
        // in radians since System.Math trig takes radians. A vertical angle of 0 puts all speed in
        // the x-z plane.
        speed.x = result.ballSpeed * (float)System.Math.Cos(result.verticalAngle) * (float)System.Math.Cos(result.horizontalAngle);
        speed.y = result.ballSpeed * (float)System.Math.Sin(result.verticalAngle);  //높이
        speed.z = result.ballSpeed * (float)System.Math.Cos(result.verticalAngle) * (float)System.Math.Sin(result.horizontalAngle);
        // The z sign is flipped to the shared server axis convention before any fence or landing
        // math.
        speed.z = speed.z * (-1); //서버 공통 사용 좌표계로 변환

        // Launch spin is zero for every replay.
        BallFuncs.vector3 spin = new BallFuncs.vector3(0, 0, 0); //회전 정보 

        // The same FenceFunc serves every call, so its last-collision angle is reset to the
        // invalid marker before each check.
        _FenceFunc.SetAngleLastCollide(_FenceFunc.FENCE_ANGLE_INVALID);

        // Fence의 충돌 검사 함수
        checkFence = _FenceFunc.CheckFence_Hit( data.sPos, speed, spin, _ballFunc.FindGravity() );
        // Both the clear and the narrow-clear results count as home runs; every other flag means
        // no home run.
        if (checkFence.flag == BallFuncs.eFenceResult.OVER_Fence || checkFence.flag == BallFuncs.eFenceResult.Slim_Over_Fence)
        {
            BallFuncs._falling_expect_result expectedPos;

            expectedPos = _ballFunc.ExpectedFallingPos(data.sPos, speed, spin, checkFence.flag, checkFence.collisionPoint, ref eHitBallType);
            // The distance is the length of the expected landing position vector.
            distance = BallFuncs.BallMath.Vec3Length(ref expectedPos.expectedPos);
            return true; 
        }

        return false;
    }

    /// <summary>
    /// Copies the arguments into a packet record keyed by homerunCount. Dictionary.Add throws on a
    /// key already present, so each swing needs a distinct homerunCount.
    /// </summary>
    public void AddBattingData(bool isRight, int con, int pow, int stuff, int swingTiming, int hitZone, int homerunCount,
        int outCount, uint seed, float movement, float ballSpeed, int flyDistance, BallFuncs.vector3 sPos, BallFuncs.vector3 ePos)
    {
        MaGuPacketLib.PktStruct.DerbyBattingData pktData;
        pktData = new MaGuPacketLib.PktStruct.DerbyBattingData();

        pktData.isRight = isRight;
        pktData.con = con;
        pktData.pow = pow;
        pktData.stuff = stuff;
        pktData.swingTiming = swingTiming;
        pktData.hitZone = hitZone;
        pktData.homerunCount = homerunCount;
        pktData.outCount = outCount;
        pktData.seed = seed;
        pktData.movement = movement;

        pktData.ballSpeed = ballSpeed;
        pktData.flyDistance = flyDistance;
        pktData.sPos = sPos;
        pktData.ePos = ePos;

        _derbyBattingMap.Add(homerunCount, pktData);
    }



    /// <summary>
    /// Validates the whole batch. It returns false at the first record with pow or con above 110,
    /// or at a home run whose replayed distance differs from flyDistance. It then requires every
    /// record to be a home run and allows at most 7 golden balls. An empty map passes, since 0 home
    /// runs equals a count of 0.
    /// </summary>
    public bool Calc()
    {
        // Server check hit
        int nHomeRun = 0;
        int nGolden = 0;

        foreach(var kv in _derbyBattingMap)
        {
            float distance = 0f;
            if (kv.Value.pow > 110 || kv.Value.con > 110)
            {
                return false;
            }

            if (IsHomerun(kv.Value, ref distance))
            {
                // Exact float comparison against the integer flyDistance promoted to float, so a
                // replayed 123.4 fails against 123.
                if (distance != kv.Value.flyDistance)
                {
                    return false;
                }

                nHomeRun++;

                // 공격에서 받은 HomerunCount, OutCount 로 황금공인지 판단한다.
                if (DerbyFuncs.IsGoldenBall(kv.Value.homerunCount, kv.Value.outCount, _useGoldBallItem))
                {
                    nGolden++;
                }
            }
        }

        // A record that replays as no home run is not counted, so any miss makes these counts
        // differ.
        if (_derbyBattingMap.Count != nHomeRun)
        {
            return false;
        }

        // Eight or more golden balls fail. Golden balls are counted only among home runs, each
        // using that record's own homerunCount and outCount.
        if(nGolden > 7)
        {
            return false;
        }

        return true;
    }
}
