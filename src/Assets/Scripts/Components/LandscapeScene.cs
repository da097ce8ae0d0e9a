/// <summary>
/// Scene base that switches the cameras to landscape resolution when the scene wakes.
/// </summary>
public class LandscapeScene : SceneObject
{
	public override void AwakeScene()
	{
		SceneCameras.SetResolution(true);
	}
}
