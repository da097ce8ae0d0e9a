using UnityEngine;

/// <summary>
/// Effect shown for a set time or indefinitely, destroyed in LateUpdate after Destroy is called.
/// </summary>
public class EffectInstance : UnityBehaviour 
{
	private float _startTime;

	private float _playingTime;

	private bool _destroyFlag;

	/// <summary>
	/// A playingTime of 0 or less keeps the effect active until Hide or Destroy.
	/// </summary>
	public void Set(float playingTime)
	{
		_startTime = Time.time;

		_playingTime = playingTime;
		
		gameObject.SetActive(true);		
	}

	public void Hide()
	{
		_playingTime = 0f;

		gameObject.SetActive(false);
	}	

	public void Update()
	{
		// 지정한 시간 만큼 재생되며, 0에 해당하면 계속 재생함.
		if(_playingTime > 0f && _startTime + _playingTime < Time.time) 
			gameObject.SetActive(false);
	}

	public void LateUpdate()
	{
		// 처리 순서를 Update -> LateUpdate로 옮겨서
		// Instantiate-Destory-Enabled => Default Error를 없앰.
		if (_destroyFlag)
		{			
			DestroyImmediate(gameObject);
		}
	}

	/// <summary>
	/// Only sets a flag; LateUpdate destroys the object, so this frame's Update calls finish first.
	/// </summary>
	public void Destroy()
	{
		_destroyFlag = true; 	
	}
}
