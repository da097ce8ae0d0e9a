/*
 * Holds one pitch's parameters in the form PitchInfo's ball-location methods take: curve type,
 * start and end points, alpha, attenuation, swing amounts and speed. Instances are built with
 * defaults, from explicit values, or as a field-by-field copy of another.
 */
using UnityEngine;

public class PitchingInfo
{
	public enum STUFF_TYPE_CATEGORY
	{
		STUFF_CAT_NONE,
		STUFF_CAT_FAST,
		STUFF_CAT_SLOW,
		STUFF_CAT_BREAKING,
		STUFF_CAT_KNUCKLE
	}

	public enum STUFF_FUNC_TYPE
	{
		STUFF_FUNC_TYPE_NONE,
		STUFF_FUNC_TYPE_2,
		STUFF_FUNC_TYPE_6,
		STUFF_FUNC_TYPE_6_INV,
		STUFF_FUNC_TYPE_8,
		STUFF_FUNC_TYPE_10,
		STUFF_FUNC_TYPE_Exp
	}

	public eStuff stuff;

	public PitchingInfo.STUFF_FUNC_TYPE stuffFuncType;

	public float movement;

	public Vector3 startPos = Vector3.zero;

	public Vector3 endPos = Vector3.zero;

	public Vector2 alpha = Vector2.zero;

	public float attenuation;

	public float bigSwingH;

	public float smallSwingH;

	public float rotCount;

	public float ballSpeed = 30f;

	public PitchingInfo()
	{
		// Clear overwrites the field initializers, so its defaults are the ones that count: speed
		// 30, attenuation 0.1, movement 1000.
		this.Clear();
	}

	public PitchingInfo(eStuff _stuff, PitchingInfo.STUFF_FUNC_TYPE _stuffType, float _movement, float _ballSpeed, Vector3 _startPos, Vector3 _endPos, Vector2 _alpha, float _attenuation, float _bigSwingH, float _smallSwingH, float _rotCount)
	{
		this.stuff = _stuff;
		this.stuffFuncType = _stuffType;
		this.movement = _movement;
		this.ballSpeed = _ballSpeed;
		this.startPos = _startPos;
		this.endPos = _endPos;
		this.alpha = _alpha;
		this.attenuation = _attenuation;
		this.bigSwingH = _bigSwingH;
		this.smallSwingH = _smallSwingH;
		this.rotCount = _rotCount;
	}

	/// <summary>
	/// The vector fields are structs, so the copy shares no state with _info.
	/// </summary>
	public PitchingInfo(PitchingInfo _info)
	{
		this.stuff = _info.stuff;
		this.stuffFuncType = _info.stuffFuncType;
		this.movement = _info.movement;
		this.ballSpeed = _info.ballSpeed;
		this.startPos = _info.startPos;
		this.endPos = _info.endPos;
		this.alpha = _info.alpha;
		this.attenuation = _info.attenuation;
		this.bigSwingH = _info.bigSwingH;
		this.smallSwingH = _info.smallSwingH;
		this.rotCount = _info.rotCount;
	}

	public void Clear()
	{
		this.stuff = eStuff.DEVIL_BALL;
		// NONE makes GetBallLocationAtZ leave x and y at zero until a real curve type is set.
		this.stuffFuncType = PitchingInfo.STUFF_FUNC_TYPE.STUFF_FUNC_TYPE_NONE;
		this.movement = 1000f;
		this.ballSpeed = 30f;
		this.startPos = Vector3.zero;
		this.endPos = Vector3.zero;
		this.alpha = Vector2.zero;
		this.attenuation = 0.1f;
		this.bigSwingH = 0f;
		this.smallSwingH = 0f;
		this.rotCount = 0f;
	}
}
