/*
 * Gift box scene: attaches the shared main UI on wake and goes back to the previous scene on back.
 */
using UnityEngine;

/// <summary>
/// 1-Depth gift box scene
/// </summary>
public class GiftBoxScene : PortraitScene
{
    public override void OnAwakeScene()
    {
        UnitySingleton<CommonMainUI>.Instance.Attach();
    }

    public override void OnBackEvent()
    {
        UnitySingleton<SceneManager>.Instance.Prev();
    }

}
