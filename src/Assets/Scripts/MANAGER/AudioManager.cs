using System.Collections.Generic;
using UnityEngine;

// 소리: 기기 출력은 없고, 무엇이 울리는지만 가진다
public class AudioManager : UnitySingleton<AudioManager>
{
	public enum FXType
	{
		NORMAL,
		BUTTON,
	}

	private HashSet<string> _sources = new HashSet<string>();
	private bool _useBGMPlayer = true;

	private string _bgm;
	private string _lastFX;

	public void LoadAudioSource(string name)
	{
		_sources.Add(name);
	}

	public void DeleteAudioSource(string name)
	{
		_sources.Remove(name);
	}

	public void SetBGMPlayer(bool use)
	{
		_useBGMPlayer = use;
	}

	public void PlayBGM(string name, bool loop)
	{
		_bgm = name;
	}

	public void StopBGM()
	{
		_bgm = null;
	}

	public void PlayFX(FXType type, string name, float volume = 1f)
	{
		_lastFX = name;
	}
}
