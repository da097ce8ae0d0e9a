using System;
using UnityEngine;

// 서버 시간과 고정 시간 간격
public class TimeManager : UnitySingleton<TimeManager>
{
	private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	private float _defaultFixedDeltaTime = -1f;

	// 멈춤이나 긴 프레임에도 튀지 않는 deltaTime
	public static float SafeDeltaTime
	{
		get { return Mathf.Min(Time.deltaTime, 0.1f); }
	}

	public DateTime GetDotNetUTCTimeByUnixTick(long unixTick)
	{
		return UnixEpoch.AddSeconds(unixTick);
	}

	// 로그인 때 받은 서버 시각 + 그 뒤로 흐른 시간
	public DateTime GetServerNowUTCTime()
	{
		return GetDotNetUTCTimeByUnixTick(Session.Instance.ServerTick).AddTicks(DateTime.UtcNow.Ticks - Session.Instance.ConnectionTime);
	}

	public void SetFixedTimeDelta(float delta)
	{
		if (_defaultFixedDeltaTime < 0f)
			_defaultFixedDeltaTime = Time.fixedDeltaTime;
		Time.fixedDeltaTime = delta;
	}

	public void Reset()
	{
		if (_defaultFixedDeltaTime >= 0f)
			Time.fixedDeltaTime = _defaultFixedDeltaTime;
	}
}
