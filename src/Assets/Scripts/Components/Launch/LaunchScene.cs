/// <summary>
/// First scene: it initializes the app on awake, then moves to Intro; outside Taiwan this waits for
/// the plugin manager's initialize callback, whose result is ignored.
/// </summary>
public class LaunchScene : PortraitScene
{
	private void OnInitialize(bool result)
	{
		UnitySingleton<SceneManager>.Instance.Next("Intro", false);
	}

	public override void OnAwakeScene()
	{
		Singleton<AppManager>.Instance.Init();
	}

	public override void OnStartScene()
	{
		if (false == AppManager.IsTaiwan)
		{
			UnitySingleton<PluginManager>.Instance.Initialize(OnInitialize);
		}
		else
		{
			UnitySingleton<SceneManager>.Instance.Next("Intro", false);
		}
	}
}
