/*
 * Roster scene that attaches the shared main UI and resets TeamInfoManager's category selection
 * when it wakes, and notifies TeamInfoManager when it is destroyed. Its sliding-menu button
 * handler tells the roster's player list panel to go back and then closes the top sub menu.
 */
using UnityEngine;
//using PublicEnum;
//using PublicEnumNS;
using MaGuPacketLib.Enum;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

public class TeamInfoRosterScene : PortraitScene
{
    public TeamInfoPlayerListPanel temInfoPlayerListPanel_;

	public override void OnAwakeScene()
	{
		UnitySingleton<CommonMainUI>.Instance.Attach();
		UnitySingleton<CommonMainUI>.Instance.SetButtonDelegate(OnButtonSlidingMenu);
	    UnitySingleton<TeamInfoManager>.Instance.InitSelectCategryIndex(0);
	}
	
	
	public override void OnDestroyScene()
	{
        UnitySingleton<TeamInfoManager>.Instance.OnMoveScene();
        temInfoPlayerListPanel_ = null;

    }

	public override void OnBackEvent()
	{
		UnitySingleton<SceneManager>.Instance.Prev();
	}


    public UIRoot GetUIRoot()
    {
        return GameObject.FindObjectOfType(typeof(UIRoot)) as UIRoot;
    }
    public TeamInfoRosterRoot GetRosterRoot()
    {
        UIRoot pRoot = GetUIRoot();
        if (pRoot == null)
        {
            return null;
        }
        return pRoot.transform.GetComponentInChildren<TeamInfoRosterRoot>();
    }

	/// <summary>
	/// Does nothing when no TeamInfoRosterRoot sits under the first UIRoot that Unity finds.
	/// Otherwise it needs temInfoPlayerListPanel_ to be assigned, and OnDestroyScene clears that
	/// field.
	/// </summary>
	public void OnButtonSlidingMenu()
	{
		TeamInfoRosterRoot pTeamInfoRosterRoot = GetRosterRoot();
		if (pTeamInfoRosterRoot == null)
		{
			return;
		}
		
		temInfoPlayerListPanel_.OnBackEvent();		
		pTeamInfoRosterRoot.CloseTopCommonSubMenu();
	}
    
}
