/*
 * Top component of the records screen. It clears the menu choices on Awake and shows the matching
 * panel on Start, then again whenever the menu calls SwitchPanel. Only tab 0, the home run derby,
 * has a panel.
 */
using UnityEngine;

public class RecordsRoot : UnityBehaviour {
	//Summary
	public GameObject[] rootPanelArray_;
	public RecordsHomerunDerby recordsHomerunDerby_;				//全壘打大賽
	public RecordsCommonMenu recordsCommonMenu_;
	
	public void Awake() {
		UnitySingleton<RecordsManager>.Instance.ClearCategory();
	}
	
	public void Start() {
		SwitchPanel();
	}
	
	public void SwitchPanel() {
		switch(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]) {
			case 0://全壘打大賽
				recordsHomerunDerby_.SwitchPanelInHomerunDerby();
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
		}
	}
	
	// 關閉MenuList
	public void CloseTopCommonSubMenu() {
		// Closes only when a list is open and the menu is assigned.
		if((UnitySingleton<RecordsManager>.Instance.IsSubMenuActive) && (recordsCommonMenu_ != null)) {
			recordsCommonMenu_.CloseSubMenu();
		}
	}
} // class RecordsRoot
