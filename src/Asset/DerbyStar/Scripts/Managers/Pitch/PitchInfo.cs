/*
 * Computes pitch parameters and ball flight. Four helpers linearly scale a StuffInfo min/max pair
 * by ability and degree, giving speed, alpha, attenuation and rotation count.
 * GetBallLocationAtTime turns elapsed time into a z position under constant deceleration and hands
 * it to GetBallLocationAtZ. That method maps z to a progress fraction and bends x and y between
 * start and end with the chosen curve, adding swing terms to x. DisplaySpeed converts an internal
 * speed to a displayed one whose scale depends on the channel.
 */
using MaGuPacketLib.Enum;
using UnityEngine;

public class PitchInfo
{
	public static float GetSpeedStuffDegree(StuffInfo stuffinfo, int ability, int degree)
	{
		// Factor is (ability - 50) * degree / 50000: ability 100 with degree 1000 gives 1 and
		// returns S_MAX_Pro; ability 50 or degree 0 returns S_MIN. Ability below 50 goes under the
		// minimum. The next three methods and P_ITP use the same factor.
		return stuffinfo.S_MIN + (stuffinfo.S_MAX_Pro - stuffinfo.S_MIN) * (ability - 50) * (degree / 50000f);
	}

	public static Vector2 GetAlphaVH(StuffInfo stuffinfo, int ability, int degree)
	{
		float v_MAX = stuffinfo.V_MAX;
		float v_MIN = stuffinfo.V_MIN;
		float h_MAX = stuffinfo.H_MAX;
		float h_MIN = stuffinfo.H_MIN;
		// x is the horizontal bend and y the vertical one; both are later fed as alpha into the
		// curve functions.
		return new Vector2(h_MIN + (h_MAX - h_MIN) * (ability - 50) * (degree / 50000f), v_MIN + (v_MAX - v_MIN) * (ability - 50) * (degree / 50000f));
	}

	public static float GetAttenuation(StuffInfo stuffinfo, int ability, int degree)
	{
		float d_MAX = stuffinfo.D_MAX;
		float d_MIN = stuffinfo.D_MIN;
		return d_MIN + (d_MAX - d_MIN) * (ability - 50) * (degree / 50000f);
	}

	public static float GetRotationCount(StuffInfo stuffinfo, int ability, int degree)
	{
		float rotCountMax = stuffinfo.rotCountMax;
		float rotCountMin = stuffinfo.rotCountMin;
		return rotCountMin + (rotCountMax - rotCountMin) * (ability - 50) * (degree / 50000f);
	}

	public static void GetBallLocationAtTime(PitchingInfo.STUFF_FUNC_TYPE funcType, Vector3 startPos, Vector3 endPos, Vector2 alpha, float bigSwing, float smallSwing, float attenuation, float ballSpeed, float time, ref BallFuncs.vector3 ballPos)
	{
		// z(t) = start.z - speed*t + attenuation*t² has zero slope at t = speed / (2*attenuation),
		// so clamping there keeps the ball from reversing. Speed 30 with attenuation 0.1 stops at
		// t = 150. With attenuation 0 the bound is infinite and no clamp happens.
		time = Mathf.Min(time, ballSpeed / (2f * attenuation));
		float num = time;
		float num2 = num * num;
		float z = startPos.z - num * ballSpeed + num2 * attenuation;
		PitchInfo.GetBallLocationAtZ(funcType, startPos, endPos, alpha, bigSwing, smallSwing, z, ref ballPos);
	}

	public static void GetBallLocationAtZ(PitchingInfo.STUFF_FUNC_TYPE funcType, Vector3 startPos, Vector3 endPos, Vector2 alpha, float bigSwing, float smallSwing, float z, ref BallFuncs.vector3 ballPos)
	{
		// n is progress from start (0) to end (1) along z; startPos.z and endPos.z must differ or
		// this divides by zero.
		float n = (startPos.z - z) / (startPos.z - endPos.z);
		switch (funcType)
		{
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_2:
			ballPos.x = PitchInfo.P_FUNC_2(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_2(n, startPos.y, endPos.y, alpha.y);
			break;
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_6:
			ballPos.x = PitchInfo.P_FUNC_6(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_6(n, startPos.y, endPos.y, alpha.y);
			break;
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_6_INV:
			ballPos.x = PitchInfo.P_FUNC_6_INV(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_6_INV(n, startPos.y, endPos.y, alpha.y);
			break;
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_8:
			ballPos.x = PitchInfo.P_FUNC_8(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_8(n, startPos.y, endPos.y, alpha.y);
			break;
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_10:
			ballPos.x = PitchInfo.P_FUNC_10(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_10(n, startPos.y, endPos.y, alpha.y);
			break;
		case PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_Exp:
			ballPos.x = PitchInfo.P_FUNC_EXP(n, startPos.x, endPos.x, alpha.x);
			ballPos.y = PitchInfo.P_FUNC_EXP(n, startPos.y, endPos.y, alpha.y);
			break;
		// Unlisted types, including NONE, put the ball at x and y zero rather than on a path.
		default:
			ballPos.x = 0f;
			ballPos.y = 0f;
			break;
		}
		// Swing terms go only into x, after the curve, and both are zero at n = 0 and n = 1 so the
		// endpoints stay fixed.
		ballPos.x += PitchInfo.P_FUNC_BIG_SWING(n, bigSwing) + PitchInfo.P_FUNC_SMALL_SWING(n, smallSwing);
		ballPos.z = z;
	}

	/// <summary>
	/// For the polynomial curves n = 0 gives s and n = 1 gives (alpha + e - s) - alpha + s = e, so
	/// any alpha passes through both ends and only bends the middle; higher powers push the bend
	/// later in flight.
	/// </summary>
	private static float P_FUNC_2(float fz, float s, float e, float alpha)
	{
		float num = alpha + e - s;
		return num * fz - alpha * fz * fz + s;
	}

	private static float P_FUNC_6(float fz, float s, float e, float alpha)
	{
		float num = alpha + e - s;
		return num * fz - alpha * fz * fz * fz * fz * fz * fz + s;
	}

	private static float P_FUNC_6_INV(float fz, float s, float e, float alpha)
	{
		// Mirrored form: weights s and e linearly and adds alpha*(m - m^6) with m = 1 - n, which
		// is zero at both ends, so the bend sits early in flight.
		float num = 1f - fz;
		return s * num + e * fz + alpha * (num - num * num * num * num * num * num);
	}

	private static float P_FUNC_10(float fz, float s, float e, float alpha)
	{
		float num = alpha + e - s;
		return num * fz - alpha * fz * fz * fz * fz * fz * fz * fz * fz * fz * fz + s;
	}

	private static float P_FUNC_8(float fz, float s, float e, float alpha)
	{
		float num = alpha + e - s;
		return num * fz - alpha * fz * fz * fz * fz * fz * fz * fz * fz + s;
	}

	private static float P_FUNC_EXP(float fz, float s, float e, float alpha)
	{
		// The ratio equals tanh(10*alpha*num), which is near zero at the start and below 1 at n =
		// 1 (num = 0.9^4 = 0.6561), so this curve does not land exactly on e.
		float num = (fz - 0.1f) * (fz - 0.1f) * (fz - 0.1f) * (fz - 0.1f);
		return (1f - Mathf.Exp(-num * 20f * alpha)) / (1f + Mathf.Exp(-num * 20f * alpha)) * (e - s) + s;
	}

	private static float P_ITP(float max, float min, float stuffAbility, float strength)
	{
		return (max - min) * (stuffAbility - 50f) * strength / 50000f + min;
	}

	private static float P_FUNC_BIG_SWING(float n, float alpha)
	{
		// Cubic with zeros at n = 0, 0.5 and 1, giving one bulge each way across the flight.
		return alpha * n * (n - 0.5f) * (n - 1f);
	}

	private static float P_FUNC_SMALL_SWING(float n, float alpha)
	{
		// Nonzero only for 0.25 < n < 0.75, with zeros at 0.25, 0.5 and 0.75, so this wiggle stays
		// mid-flight.
		if (n <= 0.25f || n >= 0.75f)
		{
			return 0f;
		}
		return alpha * (n - 0.25f) * (n - 0.5f) * (n - 0.75f);
	}

	private static float DisplayedSpeedAll(float speed)
	{
		// Each mapping sends internal 20 to displayed 120 and adds 40 per divisor units;
		// InternalSpeed inverts the 15-unit DisplayedSpeed, since 15 / 40 = 0.375.
		return 120f + 40f * (speed - 20f) / 25f;
	}

	private static float DisplayedSpeedPro(float speed)
	{
		return 120f + 40f * (speed - 20f) / 21f;
	}

	private static float DisplayedSpeedAma(float speed)
	{
		return 120f + 40f * (speed - 20f) / 17f;
	}

	private static float DisplayedSpeed(float speed)
	{
		return 120f + 40f * (speed - 20f) / 15f;
	}

	private static float InternalSpeed(float speed)
	{
		return (speed - 120f) * 0.375f + 20f;
	}

	public static float DisplaySpeed(eStuffCategory stuffCat, float speed, eChannelTypeNew channelType)
	{
		switch (channelType)
		{
		case eChannelTypeNew.ChannelType_ALLSTAR:
			return PitchInfo.DisplayedSpeedAll(speed);
		case eChannelTypeNew.ChannelType_PRO_MINOR:
		case eChannelTypeNew.ChannelType_PRO_MAJOR:
		case eChannelTypeNew.ChannelType_FREE:
		case eChannelTypeNew.ChannelType_LADDER:
			if (stuffCat == eStuffCategory.STUFF_CAT_FAST)
			{
				// Fast pitches in these channels shift up 0.9 before mapping: on the 21-unit scale
				// internal 41 shows 160, and a fast pitch at 40.1 also shows 160.
				speed += 0.9f;
			}
			return PitchInfo.DisplayedSpeedPro(speed);
		case eChannelTypeNew.ChannelType_AMATEUR:
			return PitchInfo.DisplayedSpeedAma(speed);
		default:
			return PitchInfo.DisplayedSpeed(speed);
		}
	}
}
