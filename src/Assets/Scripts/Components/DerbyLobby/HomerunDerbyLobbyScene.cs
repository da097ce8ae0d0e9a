/*
 * Portrait derby lobby scene that attaches the common main UI and returns to the previous scene on
 * back, unless the countdown flag is set.
 */
using UnityEngine;

public class HomerunDerbyLobbyScene : PortraitScene
{
	private bool _isCountDown = false;

	public bool isCountDown
	{
		set
		{
			_isCountDown = value;
		}
	}

	public override void OnAwakeScene()
	{
		UnitySingleton<CommonMainUI>.Instance.Attach();
	}

    public override void OnBackEvent()
	{
		if (_isCountDown == false)
		{
			UnitySingleton<SceneManager>.Instance.Prev();
		}
    }
}
