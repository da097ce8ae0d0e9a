/*
 * Singleton holding the shared state of the records screen: the choice for each menu column, the
 * localized menu labels, and cached references to the records root and the card prefab. The menu
 * writes selectCategryIndex and the panels read it, so both always agree on what is shown.
 */
using UnityEngine;
//using TNetSdk;
using MaGuPacketLib.Enum;

public class RecordsManager : UnitySingleton<RecordsManager> {

	// Tab
	public enum eMainCate {
		HORUNDERBY,
		
		MAXCOUNT
	}

	/// <summary>
	/// Looked up by type on first use and cleared in OnMoveScene, so each scene finds its own root.
	/// </summary>
	public RecordsRoot _recordsRoot;
	public GameObject _cardBaseObjectPrefab;
	
	public RecordsRoot RecordsRoot {
		get {
			if(_recordsRoot == null) {
				_recordsRoot = FindObjectOfType(typeof(RecordsRoot)) as RecordsRoot;
			}
			return _recordsRoot;
		}
	}
	
	public void CloseTopCommonSubMenu() {
		if (RecordsRoot != null)
			RecordsRoot.CloseTopCommonSubMenu();
	}
	

	bool _isSubMenuActive;

	/// <summary>
	/// One entry per menu column, holding the chosen item index (the row minus one).
	/// </summary>
	public int[] selectCategryIndex = new int[5];

	public string[] mainCateBtnSpriteName = new string[] {
		"Record_icon_hrd"
	};
	
	public string[] mainCateBtnString;
	

	public string[] hrdRanking;
	public string[] hrdNull = new string[0];
	public string[] hrdLeague = new string[] {
		"CPBL",
		"WLB"
	};
	public string[] hrdLeagueIconName = new string[] {
		"Record_icon_cpbl",
		"Record_icon_mlb"
	};
	
	/// <summary>
	/// Indexed as [tab][list][item]. List 0 holds the column 1 choices, in the same order as the
	/// selectCategryIndex[1] cases in RecordsHomerunDerby. List 1 starts empty, and the menu
	/// replaces it depending on the column 1 choice.
	/// </summary>
	public string[][][] allItemBtn;

	// ----------------------------------------------------------
	// .........Public
	public void OnMoveScene() {
		_recordsRoot = null;
		_cardBaseObjectPrefab = null;
	}

	// ----------------------------------------------------------

	public void Awake() {
		hrdRanking = new string[] {
			"BEST3",
			UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_ALL", "Default")
		};
		
		mainCateBtnString = new string[] {
			UnitySingleton<StringManager>.Instance.Get("RECORD_TITLE_LIST_DERBY", "Default")
		};
		
		allItemBtn = new string[][][] {
			new string[][] {
				new string[] {// 賽事紀錄
					UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_TITLE_SEASONBEST", "Default"),
					UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_TITLE_MYCAREERHIGH", "Default"),
					UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_TITLE_SEASONRANK", "Default"),
					UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_TITLE_STADIUM", "Default"),
					UnitySingleton<StringManager>.Instance.Get("RECORD_DERBY_TITLE_FAME", "Default")
				},
				new string[] {// 賽事分析
				}
			}
		};
	}
	
	public GameObject GetCardBaseObjectPrefabs() {
		if(_cardBaseObjectPrefab == null) {
			_cardBaseObjectPrefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		}
		return _cardBaseObjectPrefab;
	}
	
	public void ClearCategory() {
		for(int i = 0; i < selectCategryIndex.Length; i++) {
			selectCategryIndex[i] = 0;
		}
	}
	
	// ------------------------ Get
	public bool IsHomerunDerby {
		get {
			return (selectCategryIndex[0] == 0);
		}
	}
	
	public bool IsHomerunDerbyGroundRanking {
		get {
			return ((IsHomerunDerby) && (selectCategryIndex[1] == 3));
		}
	}
	
	public eCardLeague GetHomerunDerbyGroundRankLeague {
		get {
			if(!IsHomerunDerbyGroundRanking) { return eCardLeague.CardLeague_NONE; }
			
			// Position 0 of hrdLeague maps to CPBL or KBO, depending on AppManager.IsTaiwan, and
			// position 1 maps to MLB; any other value gives NONE.
			switch(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[2]) {
			case 0:	return AppManager.IsTaiwan ? eCardLeague.CardLeague_CPBL : eCardLeague.CardLeague_KBO;
			case 1:	return eCardLeague.CardLeague_MLB;
			default: return eCardLeague.CardLeague_NONE;
			}
		}
	}
	
	// ............................. Flag
	public bool IsSubMenuActive {
		get { return _isSubMenuActive; }
		set { _isSubMenuActive = value; }
	}
} // class RecordsManager
