/*
 * A portrait scene that attaches the shared main UI on awake and points its button at
 * OnButtonSlidingMenu. It tells TeamInfoManager when the scene is destroyed and steps back one
 * scene on the back event.
 */
using UnityEngine;

public class TeamInfoItemScene : PortraitScene
{
    public TeamInfoItemScene(): base()
    {
        
    }

    public override void OnAwakeScene()
    {
        UnitySingleton<CommonMainUI>.Instance.Attach();
        UnitySingleton<CommonMainUI>.Instance.SetButtonDelegate(OnButtonSlidingMenu);
    }

    public override void OnDestroyScene()
    {
        UnitySingleton<TeamInfoManager>.Instance.OnMoveScene();
    }

    public override void OnBackEvent()
    {
        UnitySingleton<SceneManager>.Instance.Prev();
    }

    public UIRoot GetUIRoot()
    {
        UIRoot root = Object.FindObjectOfType(typeof(UIRoot)) as UIRoot;
        return root;
    }

    public TeamInfoItemRoot GetItemRoot()
    {
        UIRoot root = GetUIRoot();
        if (root == null)
        {
            return null;
        }
        return root.transform.GetComponentInChildren<TeamInfoItemRoot>();
    }

    public void OnButtonSlidingMenu()
    {
        // The item root is searched for under the first UIRoot found in the scene, so the button
        // press does nothing if either one is missing.
        TeamInfoItemRoot itemRoot = GetItemRoot();
        if (itemRoot == null)
        {
            return;
        }

        itemRoot.CloseTopCommonSubMenu();
    }
}
