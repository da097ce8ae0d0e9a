/*
 * On scene awake, applies the portrait resolution and, in full screen, fixes every camera's aspect
 * at 0.5625 except one named DerbyCamera.
 */
using UnityEngine;

public class PortraitScene : SceneObject
{
    public override void AwakeScene()
    {
        SceneCameras.SetResolution(false);
        if (!SceneCameras.IsFullScreen)
            return;
        var allObjectsOfType = UnityEngine.Object.FindObjectsOfType<Camera>();
        foreach (var camera in allObjectsOfType)
        {
            if (!((Object) camera.gameObject).name.Equals("DerbyCamera"))
                camera.aspect = 0.5625f;
        }
    }
}
