/*
 * Plays out one home-run-derby pitch. Pitch solves when the ball reaches the strike-zone plane,
 * and the PITCHING state then moves the ball along the pitch curve each frame until it passes the
 * catcher plane or stops advancing. Swing turns the gap between the swing time and that arrival
 * time into a timing value and asks BallFunc for the judgement; on a hit it also precomputes the
 * launch velocity, the fence check and the landing point. SetFlyBall replays that flight in the
 * FLY state, and SaveHitResult hands the outcome to DerbyDataManager. Reset must run between
 * pitches to clear the swing and result fields.
 */
using UnityEngine;
using MaGuPacketLib.Enum;

// 홈런 더비의 공: 투구 궤적(PitchInfo), 스윙 판정(BallFunc), 타구 비행과 펜스(FenceFunc)를 게임 시간으로 진행한다.
// 판정 입력은 서버가 DerbyServerFuncs 로 다시 계산하는 DerbyBattingData 와 같다.
public class Ball : StateMachine<BallState>
{
	public const int JUST_TIMING = 16000;					// 공이 타격면(SZONE_Z)에 닿는 순간의 타이밍 (BallFunc 의 정타 구간 14000 ~ 18000 가운데)
	public const float TIMING_PER_SECOND = 10000f;			// 타이밍 1 = 0.1 ms
	/// <summary>
	/// In PITCHING the ball's z falls toward this plane, and reaching it ends the pitch.
	/// </summary>
	public readonly float CATCHER_Z = -1.0f;				// 포수 미트

	private BallFunc _ballFunc = new BallFunc();
	private FenceFunc _fenceFunc = new FenceFunc();

	private PitchingInfo _pitchInfo = new PitchingInfo();
	private StuffInfo _stuffInfo;
	private float _arriveTime;							// 투구 후 타격면까지 걸리는 시간

	/// <summary>
	/// Set only by SetGoldenBall and not cleared by Reset, so it must be set for each pitch before
	/// SetFlyBall and SaveHitResult read it.
	/// </summary>
	private bool _isGolden;
	/// <summary>
	/// Allows only one swing per pitch; Reset clears it.
	/// </summary>
	private bool _isSwing;
	private bool _isToCatcher;							// 포수 미트로 가는 상태가 이미 큐에 있다: 그 뒤의 스윙은 받지 않는다 (결과가 두 번 남는다)
	/// <summary>
	/// Stays NOT_HIT until Swing computes a timing.
	/// </summary>
	private int _swingTiming = BallFunc.NOT_HIT;
	private eHitBallType _hitResult = eHitBallType.Ball_None;
	/// <summary>
	/// The judgement is written on every swing, but the fields from _flyVel down to _flyDistance
	/// are filled only when the swing hits.
	/// </summary>
	private BallFuncs.HIT_JUDGEMENT_RESULT _judgement;
	private BallFuncs.vector3 _hitPos;
	private BallFuncs.vector3 _flyVel;
	private FenceFuncs.CheckFenceData _fence;
	private BallFuncs._falling_expect_result _falling;
	/// <summary>
	/// Measured as the length of the landing position vector, so it is the distance from the
	/// coordinate origin.
	/// </summary>
	private float _flyDistance;

	public void Awake()
	{
		// Starts in IDLE only if the state machine has not already been initialized elsewhere.
		if(!isInitialized)
			InitState(BallState.IDLE, false);
	}

	protected override void OnEnterState()
	{
		switch(state)
		{
		case BallState.IN_CATCHER:
			DerbyManager.SetState_Static(DerbyState.BALL_IN_CATCHER);
			break;
		// A landing that is not a home run does not change the derby state here.
		case BallState.STOP_ON_GROUND:
			if(IsHitHomeRun())
				DerbyManager.SetState_Static(DerbyState.INPLAY_END);
			break;
		}
	}

	protected override void OnExitState()
	{
	}

	protected override void OnUpdateState()
	{
		switch(state)
		{
		case BallState.PITCHING:
			{
				BallFuncs.vector3 pos = new BallFuncs.vector3(0, 0, 0);
				// The position comes from the pitch curve at the state's elapsed time, so frame
				// rate changes only how many samples are taken, not the path.
				PitchInfo.GetBallLocationAtTime(_pitchInfo.stuffFuncType, _pitchInfo.startPos, _pitchInfo.endPos, _pitchInfo.alpha,
					_pitchInfo.bigSwingH, _pitchInfo.smallSwingH, _pitchInfo.attenuation, _pitchInfo.ballSpeed, stateElapsedTime, ref pos);
				SetPos(new Vector3(pos.x, pos.y, pos.z));
				// With z(t) = startZ - speed*t + attenuation*t^2, z stops decreasing at t = speed
				// / (2*attenuation); for example speed 40 and attenuation 5 give 4 s. The pitch is
				// therefore ended either at the catcher plane or at that turning point, whichever
				// comes first.
				if(pos.z <= CATCHER_Z || stateElapsedTime >= _pitchInfo.ballSpeed / (2f * _pitchInfo.attenuation))
				{
					state = BallState.IN_CATCHER;
					_isToCatcher = true;
				}
			}
			break;
		case BallState.FLY:
			{
				// Clamping to flyTime makes the final frame sit exactly at the landing point
				// instead of beyond it.
				float t = Mathf.Min(stateElapsedTime, _falling.flyTime);
				// After the fence collision the motion restarts from the collision point with the
				// rebound velocity, and time is measured from the collision.
				if(_fence.flag == BallFuncs.eFenceResult.COLLISION_TO_Fence && t > _fence.collisionTime)
				{
					// 펜스에 맞고 튀어나온 공
					float dt = t - _fence.collisionTime;
					SetPos(new Vector3(_fence.collisionPoint.x + _fence.reboundVel.x * dt,
						Mathf.Max(0f, _fence.collisionPoint.y + _fence.reboundVel.y * dt - 0.5f * _ballFunc.FindGravity() * dt * dt),
						_fence.collisionPoint.z + _fence.reboundVel.z * dt));
				}
				else
				{
					SetPos(new Vector3(_hitPos.x + _flyVel.x * t,
						Mathf.Max(0f, _hitPos.y + _flyVel.y * t - 0.5f * _ballFunc.FindGravity() * t * t),
						_hitPos.z + _flyVel.z * t));
				}
				// The switch happens after the clamped position is set, so STOP_ON_GROUND starts
				// at the landing point.
				if(stateElapsedTime >= _falling.flyTime)
					state = BallState.STOP_ON_GROUND;
			}
			break;
		}
	}

	public void Reset()
	{
		// _isGolden, _pitchInfo, _hitPos and _flyVel are left as they are; they are overwritten by
		// the next SetGoldenBall, Pitch or hitting Swing.
		state = BallState.IDLE;
		_isSwing = false;
		_isToCatcher = false;
		_swingTiming = BallFunc.NOT_HIT;
		_hitResult = eHitBallType.Ball_None;
		_judgement.Clear();
		_fence.Clear();
		_falling.Clear();
		_flyDistance = 0f;
	}

	public void SetPos(Vector3 pos)
	{
		transform.position = pos;
	}

	public Vector3 GetPos()
	{
		return transform.position;
	}

	public Vector3 GetLocationPos(eHitZoneType location)
	{
		// Converts the BallFunc target for a hit zone into a Unity vector.
		BallFuncs.vector3 pos = _ballFunc.DecideHomerunDerbyPitchTarget(location);
		return new Vector3(pos.x, pos.y, pos.z);
	}

	public bool SetGoldenBall(int homerunCount, int outCount, bool useItem)
	{
		_isGolden = DerbyFuncs.IsGoldenBall(homerunCount, outCount, useItem);
		return _isGolden;
	}

	public void Pitch(PitchingInfo info, StuffInfo stuffInfo)
	{
		_pitchInfo = new PitchingInfo(info);
		_stuffInfo = stuffInfo;

		// z(t) = startZ - t * speed + t^2 * attenuation 가 타격면에 닿는 때
		float a = _pitchInfo.attenuation;
		float b = -_pitchInfo.ballSpeed;
		float c = _pitchInfo.startPos.z - DerbyFuncs.SZONE_Z;
		// Solves attenuation*t^2 - speed*t + (startZ - SZONE_Z) = 0, and the minus root is the
		// first crossing. For example, speed 40, attenuation 5 and a distance of 18 give sqrt(1600
		// - 360) ≈ 35.21, so t ≈ (40 - 35.21) / 10 ≈ 0.479 s. This assumes a non-zero attenuation
		// and a curve that reaches the plane.
		_arriveTime = (-b - Mathf.Sqrt(b * b - 4f * a * c)) / (2f * a);

		state = BallState.PITCHING;
		UnitySingleton<DerbySoundManager>.Instance.PitchSound();
	}

	// 배트가 나온 순간: 타격면 도착 시각과의 차이가 타이밍, 판정은 서버와 같은 BallFunc
	public void Swing(bool isRightHitter)
	{
		// Swings are ignored outside PITCHING, after a first swing, or once the ball is headed for
		// the catcher.
		if(state != BallState.PITCHING || _isSwing || _isToCatcher)
			return;

		_isSwing = true;
		// Early swings give less than JUST_TIMING and late swings give more. For example, arrival
		// at 0.48 s and a swing at 0.45 s give 16000 + (int)(-300) = 15700; the cast truncates
		// toward zero.
		_swingTiming = JUST_TIMING + (int)((stateElapsedTime - _arriveTime) * TIMING_PER_SECOND);

		BallFuncs.vector3 hitPos = new BallFuncs.vector3(0, 0, 0);
		// The contact point is where the pitch curve crosses the strike-zone plane whatever the
		// swing time; the timing enters the judgement only through _swingTiming.
		PitchInfo.GetBallLocationAtZ(_pitchInfo.stuffFuncType, _pitchInfo.startPos, _pitchInfo.endPos, _pitchInfo.alpha,
			_pitchInfo.bigSwingH, _pitchInfo.smallSwingH, DerbyFuncs.SZONE_Z, ref hitPos);
		_hitPos = hitPos;

		DerbyDataManager.DerbyGameInfo info = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo;
		float maxSpeed = 0f;
		_hitResult = eHitBallType.Ball_None;
		_judgement = _ballFunc.HitJudgementHomeRunDerby(info.batterCard.status.contact, info.batterCard.status.power, (int)_pitchInfo.stuff,
			_pitchInfo.movement, info.seed, _swingTiming, UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.hitZoneType,
			_hitPos, PitchEndPos(), _pitchInfo.ballSpeed, isRightHitter, ref maxSpeed, ref _hitResult);

		// On a miss the flight fields keep their cleared values and IsHit returns false.
		if(_hitResult == eHitBallType.Ball_Not_Hit)
			return;

		// 타구의 처음 속도 (DerbyServerFuncs.IsHomerun 과 같은 좌표)
		_flyVel.x = _judgement.ballSpeed * (float)System.Math.Cos(_judgement.verticalAngle) * (float)System.Math.Cos(_judgement.horizontalAngle);
		_flyVel.y = _judgement.ballSpeed * (float)System.Math.Sin(_judgement.verticalAngle);
		_flyVel.z = -_judgement.ballSpeed * (float)System.Math.Cos(_judgement.verticalAngle) * (float)System.Math.Sin(_judgement.horizontalAngle);

		_fenceFunc.LoadFenceData(info.groundIdx);
		// Resetting the last-collision angle keeps the previous hit's fence contact from affecting
		// this one.
		_fenceFunc.SetAngleLastCollide(_fenceFunc.FENCE_ANGLE_INVALID);
		_fence = _fenceFunc.CheckFence_Hit(_hitPos, _flyVel, new BallFuncs.vector3(0, 0, 0), _ballFunc.FindGravity());
		// _hitResult is passed by ref, so the final hit type, including a home run, is settled
		// here after the fence check.
		_falling = _ballFunc.ExpectedFallingPos(_hitPos, _flyVel, new BallFuncs.vector3(0, 0, 0), _fence.flag, _fence.collisionPoint, ref _hitResult);
		_flyDistance = BallFuncs.BallMath.Vec3Length(ref _falling.expectedPos);
	}

	public bool IsHit()
	{
		// Before any swing _hitResult is Ball_None, so the _isSwing check is what makes this
		// false.
		return _isSwing && _hitResult != eHitBallType.Ball_Not_Hit;
	}

	public bool IsHitHomeRun()
	{
		return _hitResult == eHitBallType.Ball_HOMERUN || _hitResult == eHitBallType.Ball_Slim_HOMERUN;
	}

	public bool IsHitSlimHomerun()
	{
		return _hitResult == eHitBallType.Ball_Slim_HOMERUN;
	}

	public void HitEffect()
	{
		// Uses the ball's current position, so it is meant to run while the ball is still at the
		// contact point.
		DerbyManager.effectManager.GenerateEffect(DerbyEffect.STA_HIT, GetPos(), Quaternion.identity, 0.5f);
		if(IsHitHomeRun())
			DerbyManager.effectManager.GenerateEffect(DerbyEffect.STA_HITHOMERUN, GetPos(), Quaternion.identity, 1.0f);
	}

	public void SetFlyBall()
	{
		// Snaps the ball to the contact point before FLY starts measuring flight time from zero.
		SetPos(new Vector3(_hitPos.x, _hitPos.y, _hitPos.z));
		state = BallState.FLY;

		if(!IsHitHomeRun())
			UnitySingleton<DerbySoundManager>.Instance.FlyBallSound();
		else if(_isGolden)
			UnitySingleton<DerbySoundManager>.Instance.GoldenBallFlySound();
		else
			UnitySingleton<DerbySoundManager>.Instance.HomerunFlySound();
	}

	public float GetFlyDistance()
	{
		return _flyDistance;
	}

	public float GetHorizontalAngle()
	{
		return _judgement.horizontalAngle;
	}

	public float GetSpeed()
	{
		// Without stuff info the speed is shown as STUFF_CAT_NONE.
		return PitchInfo.DisplaySpeed(_stuffInfo != null ? _stuffInfo.movement : eStuffCategory.STUFF_CAT_NONE, _pitchInfo.ballSpeed, eChannelTypeNew.ChannelType_PRO_MINOR);
	}

	// 한 투구의 결과를 기록한다: 홈런은 서버가 다시 확인할 타격 정보도
	public void SaveHitResult()
	{
		DerbyDataManager data = UnitySingleton<DerbyDataManager>.Instance;
		// Only home runs add a batting record for the server to recheck; every call still updates
		// the game data with the result, the golden flag and the distance.
		if(IsHitHomeRun())
		{
			DerbyDataManager.DerbyGameInfo info = data.GetDerbyGameInfo;
			data.AddBattingData(DerbyManager.batter.isRightHand, info.batterCard.status.contact, info.batterCard.status.power, (int)_pitchInfo.stuff,
				_swingTiming, (int)data.GetDerbyGameData.hitZoneType, data.GetDerbyGameData.homerunCount, data.GetDerbyGameData.outCount,
				info.seed, _pitchInfo.movement, _pitchInfo.ballSpeed, _flyDistance, _hitPos, PitchEndPos());
		}
		data.SetGameData(_hitResult, _isGolden, _flyDistance);
	}

	private BallFuncs.vector3 PitchEndPos()
	{
		return new BallFuncs.vector3(_pitchInfo.endPos.x, _pitchInfo.endPos.y, _pitchInfo.endPos.z);
	}
}
