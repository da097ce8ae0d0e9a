/// <summary>
/// Landscape derby game scene that detaches the common UI and forwards back presses to
/// DerbyManager; on destroy it re-enables BGM and quits DerbyManager.
/// </summary>
public class HomerunDerbyScene : LandscapeScene
{
	public override void OnAwakeScene()
	{
		UnitySingleton<CommonMainUI>.Instance.Detach();
	}

	public override void OnDestroyScene()
	{
		UnitySingleton<AudioManager>.Instance.SetBGMPlayer(true);
		DerbyManager.Quit();
	}

    public override void OnBackEvent()
    {
        UnitySingleton<DerbyManager>.Instance.ClickEscape();
    }
}
