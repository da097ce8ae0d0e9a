/*
 * LoadData fills the frame list for one index and must run before the getters. Past the last
 * frame, the time and type getters give int.MaxValue and CAM_TYPE_NONE. The eye, target, fov and
 * rotation getters clamp the index to the last frame, so the camera holds the final shot.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// 카메라 연출 데이터: 프레임(시각 ms, 이동 종류, 눈, 보는 곳, 화각, 회전)의 목록.
// InGame_Camera/Camera_{index} 텍스트 (한 줄에 한 프레임, 탭 구분); 없으면 빈 연출 (지금 자리의 한 프레임)
public class CameraDataManager
{
	private struct CameraFrame
	{
		public int time;
		public int type;
		public Vector3 eye;
		public Vector3 target;
		public float fov;
		public Vector3 rotation;
	}

	private List<CameraFrame> _frames = new List<CameraFrame>();

	public void LoadData(int index)
	{
		_frames.Clear();

		TextAsset text = ResourceLoader.Load<TextAsset>(string.Format("InGame_Camera/Camera_{0}", index));
		if(text != null)
		{
			foreach(string line in text.text.Split('\n'))
			{
				string[] cells = line.Trim().Split('\t');
				// Lines with fewer than 12 cells or a first cell that is not an integer, such as a
				// header or blank line, are skipped; the other cells use Parse and throw on bad
				// numbers.
				if(cells.Length < 12 || !int.TryParse(cells[0], out int time))
					continue;

				CameraFrame frame = new CameraFrame();
				frame.time = time;
				frame.type = int.Parse(cells[1]);
				frame.eye = new Vector3(F(cells[2]), F(cells[3]), F(cells[4]));
				frame.target = new Vector3(F(cells[5]), F(cells[6]), F(cells[7]));
				frame.fov = F(cells[8]);
				frame.rotation = new Vector3(F(cells[9]), F(cells[10]), F(cells[11]));
				_frames.Add(frame);
			}
		}

		// Leaves at least one frame, so Count - 1 in the clamped getters is never -1.
		if(_frames.Count == 0)
		{
			CameraFrame frame = new CameraFrame();
			frame.type = (int)CameraManager.eCamMoveType.CAM_TYPE_CHANGE;
			frame.eye = Vector3.zero;
			frame.target = Vector3.forward;
			frame.fov = 60f;
			_frames.Add(frame);
		}
	}

	public int GetFrameSize()
	{
		return _frames.Count;
	}

	// 마지막 프레임 다음은 "없음" (CameraManager 가 끝을 그것으로 안다)
	public int GetFrameTime(int index)
	{
		// Example: with 3 frames, index 3 gives int.MaxValue here and CAM_TYPE_NONE from
		// GetFrameType.
		return index < _frames.Count ? _frames[index].time : int.MaxValue;
	}

	public int GetFrameType(int index)
	{
		return index < _frames.Count ? _frames[index].type : (int)CameraManager.eCamMoveType.CAM_TYPE_NONE;
	}

	public Vector3 GetEyePos(int index)
	{
		return _frames[Mathf.Min(index, _frames.Count - 1)].eye;
	}

	public Vector3 GetTargetPos(int index)
	{
		return _frames[Mathf.Min(index, _frames.Count - 1)].target;
	}

	public float GetFrameFov(int index)
	{
		return _frames[Mathf.Min(index, _frames.Count - 1)].fov;
	}

	public Vector3 GetRotation(int index)
	{
		return _frames[Mathf.Min(index, _frames.Count - 1)].rotation;
	}

	private static float F(string cell)
	{
		// Invariant culture, so "1.5" parses the same on devices that use a comma as decimal
		// separator.
		return float.Parse(cell, CultureInfo.InvariantCulture);
	}
}
