/*
 * Drives the derby camera as a state machine. Entering a state either snaps the camera to a fixed
 * pose, starts a shake, or loads a keyframe track into CameraDataManager. In a track state, each
 * update samples that track at the state's elapsed milliseconds. ProcessNextFrame finds the
 * keyframe pair around the current time and then cuts to a keyframe, follows the ball, or blends
 * eye, target and field of view between the pair, optionally adding a partial rotation. The index
 * and temp fields are scratch state rewritten on every sample. In the golden ball and last pang
 * tracks, the batter, pitcher and ball are paused on entry and replayed once the track reports its
 * end.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Random = UnityEngine.Random;

public class CameraManager : SingletonStateMachine<CameraManager, CameraState> {
	/// <summary>
	/// Keyframe move kinds. ProcessNextFrame casts each frame's stored integer type to this enum,
	/// so the member order must match the numbers in the track data.
	/// </summary>
	public enum eCamMoveType : int {
		CAM_TYPE_NONE = 0, CAM_TYPE_INTERPOLATE, CAM_TYPE_INTERPOLATE_ROTATE, CAM_TYPE_TRACE, CAM_TYPE_TOP, CAM_TYPE_CHANGE, CAM_TYPE_INTERPOLATE_TRACE,
	};

	/// <summary>
	/// Indices of the keyframe pair around the sampled time. They are reset to 0 and 1 at the start
	/// of every ProcessNextFrame call, so no search position carries over between frames.
	/// </summary>
	private int _currentIndex = 0;
	private int _nextIndex = 0;

	private CameraDataManager _cameraDataManager;

	private eCamMoveType _camType = eCamMoveType.CAM_TYPE_NONE;
	private eCamMoveType _nextCamType = eCamMoveType.CAM_TYPE_NONE;
	/// <summary>
	/// Kind of blend used by the last interpolating sample; that branch returns it as its result.
	/// </summary>
	private eCamMoveType _tempMoveType = eCamMoveType.CAM_TYPE_NONE;

	private Vector3 _tempEye = Vector3.zero;
	private Vector3 _tempAt = Vector3.zero;
	private Vector3 _tempCur = Vector3.zero;
	private Vector3 _tempNext = Vector3.zero;
	private float _tempFov = 0f;
	private float _tempCurFov = 0f;
	private float _tempNextFov = 0f;

	private readonly Vector3 READY_TO_SWING_POSITION = new Vector3(0.0463467f, 2.29994f, -9.09549f);
	private readonly Vector3 READY_TO_SWING_ANGLE = new Vector3(1.5879f, 0.999664f, 0.025927f);
	private readonly float READY_TO_SWING_FOV = 30.5f;

	private Vector3 _tempRotate = Vector3.zero;

	/// <summary>
	/// Local position captured on entering SHAKE, and restored once the shake runs out.
	/// </summary>
	private Vector3 _originalPos = default(Vector3);
	/// <summary>
	/// Remaining shake time in seconds. SHAKE sets it to 0.05 and OnUpdateState drains it by
	/// deltaTime times _decreaseFactor, so with a factor of 1 the shake lasts about 0.05 s, roughly
	/// three frames at 60 fps.
	/// </summary>
	private float _shake = 0f;
	private float _shakeAmount = 0.1f;
	private float _decreaseFactor = 1f;

	public void Awake() {
		base.Awake();

		_cameraDataManager = new CameraDataManager();
		// Starting in NONE means OnUpdateState has no case to run until another state is set.
		InitState(CameraState.NONE, true);
	}

	protected override void OnEnterState() {
		switch (state) {
			case CameraState.OPENING:
				// The integer overload of Range excludes its upper bound, so this picks track 1, 2
				// or 3.
				int rand = UnityEngine.Random.Range(1, 4);

				LoadData(rand);
				break;

			case CameraState.READY_TO_SWING:
				// Fixed pose with no track loaded. READY_TO_SWING has no update work, so the
				// camera holds this pose until the state changes.
				transform.position = READY_TO_SWING_POSITION;
				transform.eulerAngles = READY_TO_SWING_ANGLE;
				Camera.main.fieldOfView = READY_TO_SWING_FOV;
				break;

			case CameraState.FLYING:
				break;

			case CameraState.SLIM_HOMERUN:
				SetSlimHomerun();
				break;

			case CameraState.GOLDENBALL_HOMERUN:
				LoadData(11);
				// The actors stay paused until OnUpdateState sees the track end and calls Replay.
				DerbyManager.batter.Pause();
				DerbyManager.pitcher.Pause();
				DerbyManager.ball.Pause();
				break;

            case CameraState.LAST_PANG:
                LoadData(401);
                DerbyManager.batter.Pause();
                DerbyManager.pitcher.Pause();
                DerbyManager.ball.Pause();
                break;

			case CameraState.SHAKE:
				_originalPos = transform.localPosition;
				_shake = 0.05f;
				break;
		}
	}

	protected override void OnUpdateState() {
		switch (state) {
			case CameraState.READY_TO_SWING:
				break;
			case CameraState.FLYING:
				break;
			case CameraState.OPENING:
			case CameraState.SLIM_HOMERUN:
				// Elapsed seconds become whole milliseconds to match the keyframe times; for
				// example, 1.2345 s samples at 1234 ms. The ball position is passed so that
				// tracing frames can aim at it.
				_camType = ProcessNextFrame((int)(stateElapsedTime * 1000.0f), DerbyManager.ball.GetPos());
				break;
			case CameraState.GOLDENBALL_HOMERUN:
            case CameraState.LAST_PANG:
				_camType = ProcessNextFrame((int)(stateElapsedTime * 1000.0f), DerbyManager.ball.GetPos());
				// IsEndFrame reads the _camType that ProcessNextFrame has just set.
				if (IsEndFrame()) {
					DerbyManager.batter.Replay();
					DerbyManager.pitcher.Replay();
					DerbyManager.ball.Replay();
				}
				break;
			case CameraState.SHAKE:
				if (_shake > 0)
				{
					// Each frame jumps to a fresh random offset within a sphere of radius 0.1
					// around the captured position, rather than moving on from the previous
					// offset.
					transform.localPosition = _originalPos + Random.insideUnitSphere * _shakeAmount;
					_shake -= Time.deltaTime * _decreaseFactor;
				}
				else
				{
					transform.localPosition = _originalPos;
					_shake = 0;
				}
				break;
		}
	}

	protected override void OnExitState() {
	}

	public static void SetState_Static(CameraState _state) {
		// Only assigns when the state differs, so asking for the current state leaves it as is.
		if ( UnitySingleton<CameraManager>.self.state != _state ) {
			UnitySingleton<CameraManager>.self.state = _state;
		}
	}

	public static void Quit() {
		DestroyImmediate(UnitySingleton<CameraManager>.self.gameObject);
	}

	/// <summary>
	/// Samples the loaded track at time ms. It scans from the first pair until frameTime[current]
	/// &lt;= time &lt;= frameTime[next], stopping when next reaches the frame count; a one-frame
	/// track skips the scan. The current frame's type picks the move: TOP does nothing, and TRACE
	/// places the eye at the frame's eye and looks at the ball. The interpolating kinds blend
	/// toward the next frame when that frame is an interpolating kind; otherwise they cut to the
	/// current frame and report CHANGE. Example: frames at 0 and 1000 ms sampled at 250 ms give a
	/// blend factor of 0.25.
	/// </summary>
	public eCamMoveType ProcessNextFrame(int time, Vector3 ballpos) {
		_currentIndex = 0;
		_nextIndex = 1;

		if (_cameraDataManager.GetFrameSize() != 1) {
			while (_cameraDataManager.GetFrameTime(_currentIndex) > time || _cameraDataManager.GetFrameTime(_nextIndex) < time) {
				++_currentIndex;
				++_nextIndex;

				if (_nextIndex == _cameraDataManager.GetFrameSize()) {
					break;
				}
			}
		}

		_camType = (eCamMoveType)(_cameraDataManager.GetFrameType(_currentIndex));
		_nextCamType = (eCamMoveType)(_cameraDataManager.GetFrameType(_nextIndex));

		switch (_camType) {
			case eCamMoveType.CAM_TYPE_TOP:
				return eCamMoveType.CAM_TYPE_TOP;

			case eCamMoveType.CAM_TYPE_TRACE:
				SetViewParameter(_cameraDataManager.GetEyePos(_currentIndex), DerbyManager.ball.GetPos());
				return eCamMoveType.CAM_TYPE_TRACE;

			case eCamMoveType.CAM_TYPE_INTERPOLATE:
			case eCamMoveType.CAM_TYPE_INTERPOLATE_ROTATE:
			case eCamMoveType.CAM_TYPE_CHANGE:
			case eCamMoveType.CAM_TYPE_INTERPOLATE_TRACE:

				if ((_nextIndex < _cameraDataManager.GetFrameSize() && _nextCamType == eCamMoveType.CAM_TYPE_INTERPOLATE) || _nextCamType == eCamMoveType.CAM_TYPE_INTERPOLATE_ROTATE || _nextCamType == eCamMoveType.CAM_TYPE_INTERPOLATE_TRACE)
				{
					_tempEye = _cameraDataManager.GetEyePos(_currentIndex);
					_tempAt = _cameraDataManager.GetTargetPos(_currentIndex);
					_tempFov = _cameraDataManager.GetFrameFov(_currentIndex);

					// interval is the pair's span and duration is the time into it, both in ms.
					// duration / interval is the blend factor used for eye, target, fov and
					// rotation.
					int interval = _cameraDataManager.GetFrameTime(_nextIndex) - _cameraDataManager.GetFrameTime(_currentIndex);
					int duration = time - _cameraDataManager.GetFrameTime(_currentIndex);

					_tempCur = _tempEye;
					_tempNext = _cameraDataManager.GetEyePos(_nextIndex);

					_tempEye = Vector3.Lerp(_tempCur, _tempNext, (duration * 1.0f) / (interval * 1.0f));

					// When the next frame traces, the target is the ball itself rather than a
					// blend of the stored targets.
					if (_nextCamType == eCamMoveType.CAM_TYPE_INTERPOLATE_TRACE) {
						_tempAt = ballpos;
						_tempMoveType = eCamMoveType.CAM_TYPE_INTERPOLATE_TRACE;
					} else {
						_tempCur = _tempAt;
						_tempNext = _cameraDataManager.GetTargetPos(_nextIndex);
						_tempAt = Vector3.Lerp(_tempCur, _tempNext, (duration * 1.0f) / (interval * 1.0f));

						_tempMoveType = eCamMoveType.CAM_TYPE_INTERPOLATE;
					}

					_tempCurFov = _cameraDataManager.GetFrameFov(_currentIndex);
					_tempNextFov = _cameraDataManager.GetFrameFov(_nextIndex);
					// Adds the fov change, scaled by the factor, to the current frame's fov; for
					// example, 30 to 40 at 0.25 gives 32.5.
					_tempFov = _tempFov + (_tempNextFov - _tempCurFov) * ((duration * 1.0f) / (interval * 1.0f));

					SetViewParameter(_tempEye, _tempAt);
					SetProjectionParameterFov(_tempFov);

					// Rotation is applied after LookAt, about world axes through the target, in x,
					// y, z order. It is scaled by the blend factor, so it grows from zero at the
					// current frame to the next frame's full rotation.
					if (_nextCamType == eCamMoveType.CAM_TYPE_INTERPOLATE_ROTATE)
					{
						_tempRotate = _cameraDataManager.GetRotation(_nextIndex) * ((duration * 1.0f) / (interval * 1.0f));
						RotateXAroundTarget(_tempAt, _tempRotate.x);
						RotateYAroundTarget(_tempAt, _tempRotate.y);
						RotateZAroundTarget(_tempAt, _tempRotate.z);
						_tempMoveType = eCamMoveType.CAM_TYPE_INTERPOLATE_ROTATE;
					}
					return _tempMoveType;
				}
				else
				{

					// Cut with no blend: the camera takes the current frame's pose and fov
					// exactly.
					SetViewParameter(_cameraDataManager.GetEyePos(_currentIndex), _cameraDataManager.GetTargetPos(_currentIndex));
					SetProjectionParameterFov(_cameraDataManager.GetFrameFov(_currentIndex));
					return eCamMoveType.CAM_TYPE_CHANGE;
				}

			default:
			case eCamMoveType.CAM_TYPE_NONE:
				break;
		}

		return eCamMoveType.CAM_TYPE_NONE;
	}

	private void SetViewParameter(Vector3 vEye, Vector3 vAt) {
		transform.position = vEye;
		transform.LookAt(vAt);
	}

	private void SetProjectionParameterFov(float fovDegree) {
		Camera.main.fieldOfView = fovDegree;
	}

	private void RotateXAroundTarget(Vector3 vAt, float degree) {
		transform.RotateAround(vAt, Vector3.right, degree);
	}

	private void RotateYAroundTarget(Vector3 vAt, float degree) {
		transform.RotateAround(vAt, Vector3.up, degree);
	}

	private void RotateZAroundTarget(Vector3 vAt, float degree) {
		transform.RotateAround(vAt, Vector3.forward, degree);
	}

	/// <summary>
	/// Loads a track by number and snaps the camera to its first frame, so nothing jumps before the
	/// first sample. Indices and move types are reset so nothing from the previous track remains.
	/// </summary>
	private void LoadData(int index) {
		_cameraDataManager.LoadData(index);

		transform.position = _cameraDataManager.GetEyePos(0);
		transform.LookAt(_cameraDataManager.GetTargetPos(0));

		SetProjectionParameterFov(_cameraDataManager.GetFrameFov(0));

		_currentIndex = 0;
		_nextIndex = 0;
		_camType = eCamMoveType.CAM_TYPE_NONE;
		_nextCamType = eCamMoveType.CAM_TYPE_NONE;
	}

	/// <summary>
	/// Chooses a track from the ball's horizontal angle, converted to degrees after subtracting pi;
	/// for example, 100 degrees loads 201. Both 40 to 45 and 135 to 140 load 10. Angles outside
	/// every listed band, including values between bands such as 54.5 or exactly 135, reach the
	/// final else and also load 10.
	/// </summary>
	private void SetSlimHomerun() {
		float angle = BallFunc.RadianToDegree((float)(DerbyManager.ball.GetHorizontalAngle() - BallFunc.PI));

		if (angle >= 40.0f && angle <= 45.0f) {
			LoadData(10);
		} else if (angle > 45.0f && angle <= 54.0f) {
			LoadData(321);
		} else if (angle >= 55.0f && angle <= 64.0f) {
			LoadData(311);
		} else if (angle >= 65.0f && angle <= 74.0f) {
			LoadData(301);
		} else if (angle >= 75.0f && angle <= 84.0f) {
			LoadData(221);
		} else if (angle >= 85.0f && angle <= 94.0f) {
			LoadData(211);
		} else if (angle >= 95.0f && angle <= 104.0f) {
			LoadData(201);
		} else if (angle >= 105.0f && angle <= 114.0f) {
			LoadData(121);
		} else if (angle >= 115.0f && angle <= 124.0f) {
			LoadData(111);
		} else if (angle >= 125.0f && angle < 135.0f) {
			LoadData(101);
		} else if (angle > 135.0f && angle <= 140.0f) {
			LoadData(10);
		} else {
			LoadData(10);
		}
	}

	/// <summary>
	/// True when the last sample cut to a frame and the scan ran past the end of the track, meaning
	/// no keyframe pair held the time, as happens after the last keyframe.
	/// </summary>
	private bool IsEndFrame() {
		if (_camType == eCamMoveType.CAM_TYPE_CHANGE && _nextIndex >= _cameraDataManager.GetFrameSize()) {
			return true;
		}

		return false;
	}
}
