/*
 * Decides, for a home-run-derby swing, whether the batter makes contact and, if so, the launch
 * angles and exit speed, then predicts where the batted ball lands. HitJudgementHomeRunDerby seeds
 * a private random generator and then runs a fixed order of steps. It adjusts power and contact by
 * pitch position, grades the swing timing against a window, derives the horizontal angle, corrects
 * the stats, then draws the vertical angle and the speed. ExpectedFallingPos and CalcWindVel use
 * projectile formulas with a wind band above a fixed height to classify the ball as in play, foul
 * or home run. DecideHomerunDerbyPitchTarget maps a zone to a pitch point in a 24-by-24 grid.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
//using Bis;
using MaGuPacketLib.Enum;
//using MaGuPacketLib.Struct;
//using PacketGame;
using MaGuPacketLib;

public class BallFunc
{
    public const int JUST_SEE = 30000; // 가는 공을 보기만 함
    public const int NOT_HIT = 40000; // 스윙이 아예 안 들어옴

    public const int BAT_BUNT = 0;
    
    static readonly public float PI = (float)Math.PI;

    const int NORMAL_HIT_TIMING_START = 14000;
    const int NORMAL_HIT_TIMING_END = 18000;

    const int MOVEMENT_BIAS = 14000;

    const float SPEED_PARAM_FOR_PRO = 11;

    /// <summary>
    /// Reused result buffer: ExpectedFallingPos clears and refills it on each call before returning
    /// it.
    /// </summary>
    private BallFuncs._falling_expect_result falling_result;
    /// <summary>
    /// Reused judgement buffer: HitJudgementHomeRunDerby clears it before each judgement and
    /// returns it.
    /// </summary>
    private BallFuncs.HIT_JUDGEMENT_RESULT judgement;

    /// <summary>
    /// Seeded at the start of every HitJudgementHomeRunDerby call, so the same seed and inputs
    /// reproduce the same jackpot, angle and speed draws, provided the call order below stays
    /// unchanged.
    /// </summary>
    private AceRand _RANDOM_USED_ONLY_FOR_HITJUDGEMENT = new AceRand();

    /// <summary>
    /// Stuff id to pitch category lookup; it must be filled by the owner, and an id missing from it
    /// yields STUFF_CAT_NONE, which gives zero movement.
    /// </summary>
    public Dictionary<int, eStuffCategory> STUFF_INFO_MAP = new Dictionary<int, eStuffCategory>();
    
    public static float DegreeToRadian(float degree)
    {
        return degree * (PI / 180f);
    }

    public static float RadianToDegree(float radian)
    {
        return radian * (180f / PI);
    }

    /// <summary>
    /// Shifts a horizontal angle in radians by half a turn; HitJudgementHomeRunDerby applies it
    /// after converting degrees.
    /// </summary>
    public float Conversion_hAngle(float x)
    {
        return x + PI;
    }

    public int ConvertPosV(float x)
    {
        // Maps a hit height to a vertical offset in degrees with integer math, e.g. 0.8 gives (800
        // - 666) * 10 / 197 = 6.
        return ((int)(BFF_F1000 * x) - 666) * 10 / 197;
    }

    public int ConvertPosH(float x)
    {
        // Maps a horizontal hit position to a timing offset, e.g. 0.27 gives 10800 / 27 = 400,
        // which shifts the timing window.
        return ((int)(10000f * 4 * x)) / 27;
    }

    /// <summary>
    /// Height that a fly ball's peak must reach for wind to apply, used by both CalcWindVel and
    /// ExpectedFallingPos.
    /// </summary>
    static public float WIND_AFFECTED_HEIGHT
    {
        get { return 10f; }
    }
    
    #region HomerunDerby Start
    private const MaGuPacketLib.Enum.eChannelTypeNew channelType = eChannelTypeNew.ChannelType_PRO_MINOR;
    private const MaGuPacketLib.Enum.eTeamClass teamClass = eTeamClass.TeamClass_MINOR_C;
    
    public BallFuncs.HIT_JUDGEMENT_RESULT HitJudgementHomeRunDerby(
        int con, int pow, int stuff, float movement, uint seed,int flyLength,
        eHitZoneType hitZone, BallFuncs.vector3 initHitPos, BallFuncs.vector3 pitchingPos, float ballSpeed, bool isRightHitter,
        ref float maxSpeed, ref eHitBallType result)
    {
        // Seeding first fixes the sequence of later draws; the vertical-angle draws come before
        // the speed draws.
        _RANDOM_USED_ONLY_FOR_HITJUDGEMENT.seedMT(seed);
        
        BallFuncs.SWING_TYPE swingType = DerbyFuncs.GetSwingType(pitchingPos);
        bool isInHotzone = DerbyFuncs.IsInHotZone(con, pow, hitZone, channelType, teamClass, pitchingPos);
        bool isPowerSwing = DerbyFuncs.IsPowerHitZone(hitZone);

        int posV, posH;
        posV = ConvertPosV(initHitPos.y);
        posH = ConvertPosH(initHitPos.x);
        
        int newPow = 0, newCon = 0;

        // Must run before the accuracy and angle steps: it can switch isInHotzone to true for
        // pitches near the zone centre, and the later calls read that flag. newPow and newCon
        // start at 0 because this method adds to them.
        StatControlForHomerunDerby(isPowerSwing, ref isInHotzone, pitchingPos, pow, con, ref newPow, ref newCon);

        float horizonAngle = 0f;
        float verticalAngle = 0f;
        float ballSpeed_N = 0f;

        bool isOccuredHit = DerbyFuncs.IsHitPosition(pitchingPos, hitZone);

        int minTimingRange;
        int maxTimingRange;
        // Window is 14000..18000 shifted by posH, e.g. right-handed with posH 400 gives
        // 14400..18400.
        GetHitTimingRange(isRightHitter, posH, out minTimingRange, out maxTimingRange);

        judgement.Clear();
        // flyLength serves as the swing timing here; it is compared against the window just
        // computed.
        judgement.accuration = CalcBallSwingAccuration(stuff, movement, flyLength, con, pow, minTimingRange, maxTimingRange, isPowerSwing, isInHotzone);
        

        // Only RIGHT and WRONG count as contact; any FAST, SLOW or TOO variant, or a pitch outside
        // the hit position, ends as Ball_Not_Hit with the cleared judgement.
        if (isOccuredHit && (judgement.accuration == BallFuncs.eAccuration.ACCURATION_RIGHT || judgement.accuration == BallFuncs.eAccuration.ACCURATION_WRONG))
        {
            int timingRate100;
            // Uses newCon before CorrectHitAbility changes it, and returns the timing offset
            // (-100..100 across the window) that the correction needs.
            float tmp_hAngle = CalcBallHorizonAngle(flyLength, minTimingRange, maxTimingRange, isRightHitter, isInHotzone, newCon, out timingRate100);

            // From here on newPow and newCon include the timing correction, so the vertical angle
            // and speed use the corrected values while the horizontal angle does not.
            CorrectHitAbility(judgement.accuration, timingRate100, pow, con, ref newPow, ref newCon);

            float tmp_vAngle = CalcBallVerticalAngleForHomeRunDerby(swingType, judgement.accuration, hitZone, posV, newCon, newPow, isInHotzone);

            verticalAngle = DegreeToRadian(tmp_vAngle);
            horizonAngle = Conversion_hAngle(DegreeToRadian(tmp_hAngle));

            // Also reports the top of the possible speed range through maxSpeed.
            ballSpeed_N = CalcBallHitSpeed(swingType, judgement.accuration, ballSpeed, verticalAngle, newPow, out maxSpeed);

            // Extra Code for HomerunDerby
            if(judgement.accuration == BallFuncs.eAccuration.ACCURATION_RIGHT && DerbyFuncs.IsPowerHitZone(hitZone))
            {
                // Clean contact on a power-zone swing gets an 8 percent speed boost on top of the
                // normal result.
                ballSpeed_N *= HOMERUN_DERBY_SPEED_WEIGHT;
            }

        }
        else
        {
            // Only this path writes result; on contact, the caller's value is left as it was.
            result = eHitBallType.Ball_Not_Hit;
            return judgement;
        }

        judgement.horizontalAngle = horizonAngle;
        judgement.ballSpeed = ballSpeed_N;
        judgement.verticalAngle = verticalAngle;

        return judgement;
    }
    const float HOMERUN_DERBY_VERTICAL_MAX_R = 95;
    const float HOMERUN_DERBY_VERTICAL_MIN_R = -10;
    const int HOMERUN_DERBY_POW_WEIGHT = 100;
    const int HOMERUN_DERBY_CON_WEIGHT = 100;
    const float HOMERUN_DERBY_SPEED_WEIGHT = 1.08f;
    const int BFF_I100 = 100;
    const int BFF_I1000 = 1000;
    const int BFF_I10000 = 10000;
    const float BFF_F100 = 100f;
    const float BFF_F1000 = 1000f;
    const float BFF_D10000 = 10000.0f;

    /// <summary>
    /// Works in stat-times-percent units: each stat is multiplied by a percentage sum, clamped to
    /// 5000..10000, then divided by 100, so both outputs end in 50..100. Example: pow 80, power
    /// swing, pitch 0.1 from centre gives 25 - 3 = 22 percent bonus, 80*22 + 8000 + 80*15 = 10960,
    /// clamped to 10000, giving 100.
    /// </summary>
    void StatControlForHomerunDerby(bool isPowerSwing, ref bool inHotzone, BallFuncs.vector3 pitchingPos,
        int originalPow, int originalCon, ref int resultPow, ref int resultCon)
    {
        float pitchToCenterDistance = BallFuncs.BallMath.GetLength(DerbyFuncs.SZONE_XC - pitchingPos.x, DerbyFuncs.SZONE_YC - pitchingPos.y);
        // Within 0.165 of the zone centre the pitch earns a bonus of up to 25 percent, falling 0.3
        // percent per hundredth of distance, and counts as in the hot zone regardless of the
        // caller's value.
        if(pitchToCenterDistance < 0.165f)
        {
            int distancePercentage = (int)(25 - 0.3 * pitchToCenterDistance * 100);
            resultPow = resultPow + originalPow * distancePercentage;
            resultCon = resultCon + originalCon * distancePercentage;
            inHotzone = true;
        }

        resultPow = resultPow + originalPow * 100;
        resultCon = resultCon + originalCon * 100;

        // The swing type costs 10 percent of the stat it does not favour: contact on a power
        // swing, power on a contact swing.
        if (isPowerSwing)
        {
            resultCon = resultCon - (originalCon * 10);
        }
        else
        {
            resultPow = resultPow - (originalPow * 10);
        }

        if (inHotzone)
        {
            if (isPowerSwing)
            {
                resultPow = resultPow + (originalPow * 15);
                resultCon = resultCon + (originalCon * 10);
            }
            else
            {
                resultPow = resultPow - (originalPow * 10);
                resultCon = resultCon + (originalCon * 15);
            }
        }
        else
        {
            // Outside the hot zone both stats lose 25 percent, which for stats below 100 can reach
            // the 5000 floor.
            resultPow = resultPow - (originalPow * 25);
            resultCon = resultCon - (originalCon * 25);
        }

        resultCon = Math.Min(resultCon, 10000);
        resultCon = Math.Max(resultCon, 5000);
        resultPow = Math.Min(resultPow, 10000);
        resultPow = Math.Max(resultPow, 5000);
        
        resultPow = resultPow / 100;
        resultCon = resultCon / 100;
    }

    /// <summary>
    /// con and pow arrive in 50..100, so the band width vMax - vMin = 105 - con stays between 5 and
    /// 55 and the unsigned cast never sees a negative. Example: con 80, posV 6 gives vMin 36 and
    /// vMax 61.
    /// </summary>
    float CalcBallVerticalAngleForHomeRunDerby(BallFuncs.SWING_TYPE swingType, BallFuncs.eAccuration accuration, eHitZoneType hitZone, int posV, int con, int pow, bool isInHotzone)
    {
        float vMax = HOMERUN_DERBY_VERTICAL_MAX_R - con / 2f + posV;
        float vMin = HOMERUN_DERBY_VERTICAL_MIN_R + con / 2f + posV;

        int jackpotProbRate100 = 1;

        bool isPowerSwing = DerbyFuncs.IsPowerHitZone(hitZone);

        int power = (pow * 100);
        int concentrate = (con * 100);

        if (isPowerSwing && isInHotzone)
        {
            // Jackpot threshold out of the 0..10000 draw range: pow 90 and con 80 give (9000 +
            // 8000 - 10000) / 10 = 700.
            jackpotProbRate100 = ((power + concentrate - 10000)) / 10;
        }

        float ballVerticalAngle = 0;
        if (accuration == BallFuncs.eAccuration.ACCURATION_RIGHT)
        {
            if (isInHotzone && isPowerSwing)
            {
                int isJackpot = (int)_RANDOM_USED_ONLY_FOR_HITJUDGEMENT.ace_random(0, 10000);
                if (isJackpot < jackpotProbRate100 && isInHotzone)
                {
                    // A jackpot skips the band, swing offset and cap, returning an angle drawn
                    // between 42 and 48 degrees directly.
                    ballVerticalAngle = _RANDOM_USED_ONLY_FOR_HITJUDGEMENT.ace_random(42, 48);
                    return ballVerticalAngle;
                }
            }


            // Draws an offset across the band width above vMin, then the swing direction moves it
            // up or down by 20 degrees; a level swing keeps it.
            ballVerticalAngle = _RANDOM_USED_ONLY_FOR_HITJUDGEMENT.ace_random(0, (uint)(vMax - vMin)) + vMin;
            switch (swingType)
            {
                case BallFuncs.SWING_TYPE.SWING_UP:
                    ballVerticalAngle += 20f;
                    break;
                case BallFuncs.SWING_TYPE.SWING_DOWN:
                    ballVerticalAngle -= 20f;
                    break;
            }
        }
        else if (accuration == BallFuncs.eAccuration.ACCURATION_WRONG)
        {

            switch (swingType)
            {
                case BallFuncs.SWING_TYPE.SWING_UP:
                    // A mistimed hit is pushed 20 degrees outside the band: above it for an upward
                    // swing, below it otherwise.
                    ballVerticalAngle = vMax + 20f;
                    break;
                case BallFuncs.SWING_TYPE.SWING_DOWN:
                    ballVerticalAngle = vMin - 20f;
                    break;
                default:
                    ballVerticalAngle = vMin - 20f;
                    break;
            }
        }

        // Angles above 55 degrees drop by 20, e.g. an upward swing landing at 70 becomes 50.
        if (ballVerticalAngle > 55f)
            ballVerticalAngle -= 20;

        return ballVerticalAngle;
    }
    #endregion HomerunDerby End

    void GetHitTimingRange(bool isRightHitter, int posH, out int minRange, out int maxRange)
    {
        if( isRightHitter )
        {
            minRange = NORMAL_HIT_TIMING_START + posH;
            maxRange = (int)(NORMAL_HIT_TIMING_END + posH);
        }
        else
        {
            minRange = NORMAL_HIT_TIMING_START - posH;
            maxRange = (int)(NORMAL_HIT_TIMING_END - posH);
        }
    }

    const int CONTACT_SWING_TARGET_FAST_CAT_MOVEMENT_PARAMETER = 130;
    const int CONTACT_SWING_TARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER = 120;
    const int CONTACT_SWING_TARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER = 80;
    const int CONTACT_SWING_TARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER = 80;
    const int CONTACT_SWING_UNTARGET_FAST_CAT_MOVEMENT_PARAMETER = 100;
    const int CONTACT_SWING_UNTARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER = 70;
    const int CONTACT_SWING_UNTARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER = 60;
    const int CONTACT_SWING_UNTARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER = 57;

    const int POWER_SWING_TARGET_FAST_CAT_MOVEMENT_PARAMETER = 90;
    const int POWER_SWING_TARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER = 70;
    const int POWER_SWING_TARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER = 65;
    const int POWER_SWING_TARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER = 70;
    const int POWER_SWING_UNTARGET_FAST_CAT_MOVEMENT_PARAMETER = 70;
    const int POWER_SWING_UNTARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER = 60;
    const int POWER_SWING_UNTARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER = 60;
    const int POWER_SWING_UNTARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER = 57;
    /// <summary>
    /// Timing more than 1500 outside the window is TOO_FAST or TOO_SLOW, and up to 1500 outside is
    /// FAST or SLOW. Inside the window, a movement band of MVMT at each edge downgrades the result:
    /// breaking balls become FAST at the early edge and SLOW at the late edge, and other categories
    /// become WRONG. The middle stays RIGHT. Example: window 14000..18000, MVMT 30, timing 14010 on
    /// a fast ball gives WRONG.
    /// </summary>
    private BallFuncs.eAccuration CalcBallSwingAccuration(int stuff, float movement, int swingTiming, int con, int pow, int minR, int maxR,
        bool isPowerWwing, bool isInHotzone)
    {
        int MVMT = GetMovement(stuff, (int)movement, isPowerWwing, isInHotzone);
        BallFuncs.eAccuration swingAccuracy = BallFuncs.eAccuration.ACCURATION_RIGHT;
        if (swingTiming < minR)
        {
            if (swingTiming < minR - 1500)
            {
                swingAccuracy = BallFuncs.eAccuration.ACCURATION_TOO_FAST;
            }
            else
            {
                swingAccuracy = BallFuncs.eAccuration.ACCURATION_FAST;
            }
        }
        else if (swingTiming > maxR)
        {
            if (swingTiming > maxR + 1500)
            {
                swingAccuracy = BallFuncs.eAccuration.ACCURATION_TOO_SLOW;
            }
            else
            {
                swingAccuracy = BallFuncs.eAccuration.ACCURATION_SLOW;
            }
        }
        else if (MVMT != 0)
        {
            if (GetStuffCategory(stuff) == eStuffCategory.STUFF_CAT_BREAKING)
            {
                if (swingTiming >= minR && swingTiming < minR + MVMT)
                {
                    swingAccuracy = BallFuncs.eAccuration.ACCURATION_FAST;
                }
                else if (swingTiming > maxR - MVMT && swingTiming <= maxR)
                {
                    swingAccuracy = BallFuncs.eAccuration.ACCURATION_SLOW;
                }
            }
            else if ((swingTiming >= minR && swingTiming < minR + MVMT) || (swingTiming > maxR - MVMT && swingTiming <= maxR))
            {
                swingAccuracy = BallFuncs.eAccuration.ACCURATION_WRONG;
            }
        }
        return swingAccuracy;
    }

    /// <summary>
    /// Movement at or below 14000 gives no edge band; above it, the excess is divided by a
    /// per-category divisor chosen by swing type and hot zone. Example: movement 17000, contact
    /// swing, not hot, fast ball gives 3000 / 100 = 30. Categories outside the four listed fall
    /// through to 0.
    /// </summary>
    private int GetMovement(int stuff, int movement, bool isPowerSwing, bool isInHotZone)
    {
        if (movement <= NORMAL_HIT_TIMING_START)
        {
            return 0;
        }
        eStuffCategory cat = GetStuffCategory(stuff);
        if (isPowerSwing == false)
        {
            if (isInHotZone == false)
            {
                switch (cat)
                {
                    case eStuffCategory.STUFF_CAT_FAST:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_UNTARGET_FAST_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_SLOW:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_UNTARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_BREAKING:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_UNTARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_KNUCKLE:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_UNTARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER;
                }
            }
            else
            {
                switch (cat)
                {
                    case eStuffCategory.STUFF_CAT_FAST:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_TARGET_FAST_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_SLOW:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_TARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_BREAKING:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_TARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_KNUCKLE:
                        return (movement - NORMAL_HIT_TIMING_START) / CONTACT_SWING_TARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER;
                }
            }
        }
        else
        {
            if (isInHotZone == false)
            {
                switch (cat)
                {
                    case eStuffCategory.STUFF_CAT_FAST:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_UNTARGET_FAST_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_SLOW:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_UNTARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_BREAKING:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_UNTARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_KNUCKLE:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_UNTARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER;
                }
            }
            else
            {
                switch (cat)
                {
                    case eStuffCategory.STUFF_CAT_FAST:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_TARGET_FAST_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_SLOW:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_TARGET_SLOWBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_BREAKING:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_TARGET_BREAKINGBALL_CAT_MOVEMENT_PARAMETER;
                    case eStuffCategory.STUFF_CAT_KNUCKLE:
                        return (movement - NORMAL_HIT_TIMING_START) / POWER_SWING_TARGET_KNUCKLE_CAT_MOVEMENT_PARAMETER;
                }
            }
        }

        return 0;
    }

    private eStuffCategory GetStuffCategory(int stuff)
    {
        eStuffCategory cat = eStuffCategory.STUFF_CAT_NONE;
        if (STUFF_INFO_MAP.TryGetValue(stuff, out cat))
        {
            return cat;
        }
        return eStuffCategory.STUFF_CAT_NONE;
    }

    private float CalcBallHorizonAngle(int swingTiming, int minR, int maxR, bool isRightHitter, bool isInHotzone, int con, out int timingRate100)
    {
        timingRate100 = 0;
        if (swingTiming < minR || swingTiming > maxR)
            return 0;

        int h_angle, h_max_angle, tr_angle;
        
        // Grows linearly with how late the swing is inside the window, with slope and offset set
        // by contact. Example: con 70, 2000 into the window gives 120*2000 + 2000*60 = 360000,
        // which becomes 90 degrees below. Left-handed hitters are mirrored against 720000 (180
        // degrees).
        h_angle = (190 - con) * (swingTiming - minR) + 2000 * (con - 10);
        h_max_angle = 60 * 12000;
        if (!isRightHitter) // 타자의 방향에 따른 각도 조절
        {
            h_angle = h_max_angle - h_angle;
        }
        
        // Timing offset from the window middle scaled to -100..100: the window start gives -100,
        // the middle 0 and the end 100, using integer division.
        tr_angle = (int)(200 * (swingTiming-(maxR+minR)/2) / (NORMAL_HIT_TIMING_END - NORMAL_HIT_TIMING_START));
        timingRate100 = tr_angle;

        // Scales by 100 before the integer division to keep two decimals, then divides back as
        // float.
        int result = 100 * h_angle / (NORMAL_HIT_TIMING_END - NORMAL_HIT_TIMING_START);
        return result / BFF_F100;
    }

    private float CalcBallHitSpeed(BallFuncs.SWING_TYPE swingType, BallFuncs.eAccuration accuration, float pitchballSpeed, float vAngle, int pow, out float max_r)
    {
        int minb, temp_b, maxb;
        // Power is clamped to 50..100 for the speed base.
        int pow_ = Math.Max(50, pow);
        pow_ = Math.Min(pow_, 100);

        double pballSpd = pitchballSpeed;

        // Pitch speeds at or below 21 are raised to 21 before the exponential.
        if (pballSpd - 21 < double.Epsilon)
        {
            pballSpd = 21;
        }
        
        // Base speed in thousandths: pow 100 gives 32250 + 15000 - 323 = 46927.
        minb = 32250 + 150 * pow_ - 323;

        double hitFactor = Math.Exp((float)(-pballSpd) / 13.9f);
        int tempHitFactor100 = (int)(10000 * hitFactor + 0.5);
        // Faster pitches widen the random range: at 40, exp(-40/13.9) gives 562 and the range is
        // 11000 * 9438 / 10562, about 9829, so the maximum here is 56756, reported as 56.756.
        int randomRange = (int)(11000f * (BFF_I10000 - tempHitFactor100)) / (BFF_I10000 + tempHitFactor100);
        
        maxb = minb + randomRange;
        max_r = maxb / BFF_F1000;

        temp_b = (int)(_RANDOM_USED_ONLY_FOR_HITJUDGEMENT.ace_random(0, (uint)(randomRange))) + minb;
        if (accuration != BallFuncs.eAccuration.ACCURATION_RIGHT)
        {
            // Non-clean contact keeps only a random 10 to 50 percent of the drawn speed.
            temp_b = (int)((temp_b * _RANDOM_USED_ONLY_FOR_HITJUDGEMENT.ace_random(10, 50)) * 0.01f);
        }

        // Rising hits keep 9.25 percent of the internal value and level or downward hits keep 11.5
        // percent, e.g. 50000 gives 46.25 or 57.5.
        if (vAngle > float.Epsilon)
        {
            int temp_v = (temp_b * 925) / BFF_I10000;
            return temp_v / BFF_F100;
        }
        else
        {
            int temp_v = (temp_b * 1150) / BFF_I10000;
            return temp_v / BFF_F100;
        }
    }

    /// <summary>
    /// For clean contact, adds a tenth of rateP or rateC percent of the raw stat. A late swing
    /// (positive timing) loses power twice as fast as contact, and an early swing does the reverse.
    /// For example, a timing of 50 gives rateP 0 and rateC 50, so con 80 adds 4. A mistimed hit
    /// removes a tenth of each raw stat. Both results are then clamped to 50..100.
    /// </summary>
    private void CorrectHitAbility(BallFuncs.eAccuration swingAccuracy, int timingRate100,
        int originalPow, int originalCon, ref int resultPow, ref int resultCon)
    {
        switch (swingAccuracy)
        {
            case BallFuncs.eAccuration.ACCURATION_RIGHT:
                int rateP = 0;
                int rateC = 0;

                if (timingRate100 > 0)
                {
                    rateP = 100 - 2 * (timingRate100);
                    rateC = 100 - 1 * (timingRate100);
                }
                else
                {
                    rateP = 100 + 1 * (timingRate100);
                    rateC = 100 + 2 * (timingRate100);
                }

                resultPow += originalPow * rateP / BFF_I1000;
                resultCon += originalCon * rateC / BFF_I1000;

                break;
			
            case BallFuncs.eAccuration.ACCURATION_WRONG:
                resultPow -= originalPow / 10;
                resultCon -= originalCon / 10;
                break;
        }

        resultPow = Math.Max(Math.Min(resultPow, 100), 50);
        resultCon = Math.Max(Math.Min(resultCon, 100), 50);
    }

    /// <summary>
    /// Computes the windless landing point from flight time, then adds wind drift. Drift is the
    /// wind velocity times the time spent above WIND_AFFECTED_HEIGHT, plus twice the wind velocity
    /// for the time after the ball drops back below it. Fence flags set home-run results first, but
    /// a foul landing overrides them. A foul within 10 of the origin counts as Ball_In_Ground.
    /// </summary>
    public BallFuncs._falling_expect_result ExpectedFallingPos(BallFuncs.vector3 initHitPos, BallFuncs.vector3 initVel, BallFuncs.vector3 windVel, BallFuncs.eFenceResult fence_flag, BallFuncs.vector3 collisionPos, ref eHitBallType result)
    {
        result = eHitBallType.Ball_In_Ground;

        float g = FindGravity();
        float timeOfFlight = Fly_Time(initVel.y, initHitPos.y, g);

        BallFuncs.vector3 ef;

        ef.x = initHitPos.x + initVel.x * timeOfFlight;
        ef.y = 0;
        ef.z = initHitPos.z + initVel.z * timeOfFlight;

        // Both times are 0 when the peak stays below the wind height, leaving only the doubled
        // term over the whole flight; CalcWindVel returns zero wind in that same case, so the
        // drift is then zero.
        float timeAffectedWindTo = Go_Up_Time_To_Height(initVel.y, initHitPos.y, WIND_AFFECTED_HEIGHT, g);
        // The descent from peak to the wind height mirrors the ascent, so twice that time gives
        // the whole stretch spent above it, ending when the ball falls back through it.
        float timeAffectedWindFrom = 2f * Go_Down_Time_To_Height(initVel.y, initHitPos.y, WIND_AFFECTED_HEIGHT, g) + timeAffectedWindTo;

        BallFuncs.vector3 ef2;

        ef2.x = ef.x + windVel.x * (timeAffectedWindFrom - timeAffectedWindTo) + windVel.x * 2 * (timeOfFlight - timeAffectedWindFrom);
        ef2.y = 0;
        ef2.z = ef.z + windVel.z * (timeAffectedWindFrom - timeAffectedWindTo) + windVel.z * 2 * (timeOfFlight - timeAffectedWindFrom);


        if (fence_flag == BallFuncs.eFenceResult.OVER_Fence)
        {
            result = eHitBallType.Ball_HOMERUN;
        }
        else if (fence_flag == BallFuncs.eFenceResult.Slim_Over_Fence)
        {
            result = eHitBallType.Ball_Slim_HOMERUN;
        }

        if (IsBallFoul(ef2.x, ef2.z))
        {
            if (IsInFoulReserveZone(ef2.x, ef2.z))
            {
                result = eHitBallType.Ball_In_Ground;
            }
            else
                result = eHitBallType.Ball_FOUL;
        }

        falling_result.Clear();
        falling_result.expectedPos = ef;
        falling_result.expectedfinalPos = ef2;
        falling_result.flyTime = timeOfFlight;
        return falling_result;
    }

    public float FindGravity()
    {
        return 2f * FindHalfGravity();
    }

    float FindHalfGravity()
    {
        return 9.75f;
    }

    /// <summary>
    /// Time until height 0. A rising ball takes the rise time plus a free fall from its peak, a
    /// level ball takes a free fall from h, and a falling ball solves the quadratic directly.
    /// Example: v 19.5, h 1, g 19.5 gives 1 + sqrt(21.5/19.5), about 2.05.
    /// </summary>
    public float Fly_Time(float v, float h, float gravity)
    {
        if (v > 0)
        {
            return v / gravity + (float)Math.Sqrt(2 * Peak_H(v, h, gravity) / gravity);
        }
        else if (v == 0)
        {
            return (float)Math.Sqrt(2f * h / gravity);
        }
        else
        {
            return v / gravity + (float)Math.Sqrt(v * v + 2 * h * gravity) / gravity;
        }
    }

    /// <summary>
    /// Earlier root of the height equation, i.e. when the rising ball first crosses dh. It returns
    /// 0 when the peak never reaches dh, which also keeps the square root argument non-negative.
    /// Example: v 19.5, ih 1, dh 10, g 19.5 gives about 0.72.
    /// </summary>
    public static float Go_Up_Time_To_Height(float v, float ih, float dh, float gravity)
    {
        float peak_h = Peak_H(v, ih, gravity);

        if (peak_h < dh)
        {
            return 0;
        }

        return v / gravity - (float)Math.Sqrt((v * v - 2 * gravity * (dh - ih))) / gravity;
    }

    /// <summary>
    /// Time to fall from the peak down to dh, or 0 if the peak is lower. With the same numbers it
    /// is about 0.28, matching the 1 second peak minus 0.72.
    /// </summary>
    public static float Go_Down_Time_To_Height(float v, float ih, float dh, float gravity)
    {
        float peak_h = Peak_H(v, ih, gravity);

        if (peak_h < dh)
        {
            return 0;
        }

        return (float)Math.Sqrt((2 * (peak_h - dh) / gravity));
    }

    /// <summary>
    /// A ball not moving upward peaks at its starting height.
    /// </summary>
    static float Peak_H(float v, float h, float gravity)
    {
        if (v <= 0)
        {
            return h;
        }
        else
        {
            return h + (v * v) / (2 * gravity);
        }
    }

    /// <summary>
    /// Fair territory is the 90 degree wedge around +z where |x| &lt;= z; for example (3, 5) is
    /// fair, (6, 5) is foul, and any negative z is foul.
    /// </summary>
    public bool IsBallFoul(float x, float z)
    {
        if (z >= 0)
        {
            if (x >= 0)
            {
                return (x > z);
            }
            return ((-x) > z);
        }
        return true;
    }

    bool IsInFoulReserveZone(float x, float z)
    {
        return IsBallFoul(x, z) && BallFuncs.BallMath.GetLength(x, z) <= 10f;
    }

    const float DEFAULT_WIND_UNIT = 0.32f;

    /// <summary>
    /// Wind speed is wind_degree times 0.32 along one of eight directions, with diagonals split by
    /// sqrt(2) so the magnitude is unchanged. Example: degree 5 gives 1.6, and top-right gives
    /// about 1.13 on each axis. Directions not listed, or a peak below the wind height, give zero
    /// wind.
    /// </summary>
    public BallFuncs.vector3 CalcWindVel(eDirection windDir, int wind_degree, float initHitVelY, float initHitPosY)
    {
        float x = 0f;
        float z = 0f;

        float peak_h = Peak_H(initHitVelY, initHitPosY, FindGravity());

        if (peak_h < WIND_AFFECTED_HEIGHT)
        {
            return new BallFuncs.vector3(0, 0, 0);
        }

        float windvel_unit = wind_degree * DEFAULT_WIND_UNIT;

        switch (windDir)
        {
            case eDirection.DIR_TOP:
                z = windvel_unit;
                break;
            case eDirection.DIR_TOP_RIGHT:
                x = windvel_unit / (float)Math.Sqrt((double)2);
                z = windvel_unit / (float)Math.Sqrt((double)2);
                break;
            case eDirection.DIR_TOP_LEFT:
                x = (-windvel_unit) / (float)Math.Sqrt((double)2);
                z = windvel_unit / (float)Math.Sqrt((double)2);
                break;
            case eDirection.DIR_BOTTOM:
                z = -windvel_unit;
                break;
            case eDirection.DIR_BOTTOM_LEFT:
                x = (-windvel_unit) / (float)Math.Sqrt((double)2);
                z = (-windvel_unit) / (float)Math.Sqrt((double)2);
                break;
            case eDirection.DIR_BOTTOM_RIGHT:
                x = windvel_unit / (float)Math.Sqrt((double)2);
                z = (-windvel_unit) / (float)Math.Sqrt((double)2);
                break;
            case eDirection.DIR_LEFT:
                x = -windvel_unit;
                break;
            case eDirection.DIR_RIGHT:
                x = windvel_unit;
                break;
        }

        return new BallFuncs.vector3(x, 0, z);
    }

    /// <summary>
    /// The strike zone span (twice SZONE_XV and SZONE_YV) is divided into 24 cells per axis. The
    /// target is the centre of cell xx and cell yy, i.e. X1 + (xx + 0.5) * span / 24. Cell 12
    /// therefore sits at 12.5/24 of the span, and cells 0 and 23 sit half a cell inside the edges.
    /// Zones not matched keep cell 12 on both axes.
    /// </summary>
    public BallFuncs.vector3 DecideHomerunDerbyPitchTarget(eHitZoneType targetZone)
    {
        uint xx = 12u;
        uint yy = 12u;

        if (targetZone == eHitZoneType.HIT_ZONE_CENTER)
        {
            xx = 12u;
            yy = 12u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_RIGHT)
        {
            xx = 23u;
            yy = 12u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_LEFT)
        {
            xx = 0u;
            yy = 12u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_UP)
        {
            xx = 12u;
            yy = 23u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_DOWN)
        {
            xx = 12u;
            yy = 0u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_UP_RIGHT)
        {
            xx = 23u;
            yy = 23u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_UP_LEFT)
        {
            xx = 0u;
            yy = 23u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_DOWN_RIGHT)
        {
            xx = 23u;
            yy = 0u;
        }
        else if (targetZone == eHitZoneType.HIT_ZONE_DOWN_LEFT)
        {
            xx = 0u;
            yy = 0u;
        }

        float unitX = DerbyFuncs.SZONE_XV * 2f;
        float unitY = DerbyFuncs.SZONE_YV * 2f;

        float tmpX = DerbyFuncs.SZONE_X1 + (((float)xx * unitX / 24f + (float)(xx + 1u) * unitX / 24f) * 0.5f);
        float tmpY = DerbyFuncs.SZONE_Y1 + (((float)yy * unitY / 24f + (float)(yy + 1u) * unitY / 24f) * 0.5f);

        return new BallFuncs.vector3(tmpX, tmpY, DerbyFuncs.SZONE_Z);
    }
}
