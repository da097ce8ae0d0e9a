/*
 * A portrait scene whose back event first asks the fusion root to close an open select popup. It
 * steps back one scene only when no popup was closed, or when the UIRoot or fusion root is
 * missing. Destroying the scene notifies TeamInfoManager.
 */
using UnityEngine;

public class TeamInfoRosterFusion : PortraitScene
{
    public TeamInfoRosterFusion(): base()
    {
        
    }

    public override void OnAwakeScene()
    {
        //Portrait Shortcut Button
        UnitySingleton<CommonMainUI>.Instance.Attach();        
    }

    public override void OnDestroyScene()
    {
        UnitySingleton<TeamInfoManager>.Instance.OnMoveScene();
    }

    public override void OnBackEvent()
    {
        UIRoot root = Object.FindObjectOfType(typeof(UIRoot)) as UIRoot;
        if (root == null)
        {
            UnitySingleton<SceneManager>.Instance.Prev();
            return;
        }

        TeamInfoFusionRoot fusionRoot = root.transform.GetComponentInChildren<TeamInfoFusionRoot>();

        if (fusionRoot == null)
        {
            UnitySingleton<SceneManager>.Instance.Prev();
            return;
        }

        // A true result means a popup was closed, so this back press ends here without leaving the
        // scene.
        if (fusionRoot.CloseSelectPopup())
        {
            return;
        }

        UnitySingleton<SceneManager>.Instance.Prev();        
    }        
}
