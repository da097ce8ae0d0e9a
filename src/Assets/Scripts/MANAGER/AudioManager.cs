/*
 * Every method is empty, so callers can play, stop and load sounds without any effect.
 */
using UnityEngine;

// 소리: 기기 출력이 없어 아무것도 하지 않는다
public class AudioManager : UnitySingleton<AudioManager>
{
	public enum FXType
	{
		NORMAL,
		BUTTON,
	}

	public void LoadAudioSource(string name)
	{
	}

	public void DeleteAudioSource(string name)
	{
	}

	public void SetBGMPlayer(bool use)
	{
	}

	public void PlayBGM(string name, bool loop)
	{
	}

	public void StopBGM()
	{
	}

	public void PlayFX(FXType type, string name, float volume = 1f)
	{
	}
}
