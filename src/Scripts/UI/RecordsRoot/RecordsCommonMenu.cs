/*
 * Builds a five-by-six grid of menu buttons from one prefab and runs a cascading category picker.
 * The choices are stored in RecordsManager.selectCategryIndex, one entry per column. Row 0 of each
 * column is a fixed header that opens or closes that column's list, and row j below it stands for
 * item j-1. Every button calls ClickMenuBtn, which reads the column and row back from the button's
 * name, stores the choice, clears deeper columns, refreshes the labels and asks RecordsRoot to
 * switch panels. While a list is open the menu is registered with BackEventManager, so a back
 * event closes the list.
 */
using UnityEngine;

public class RecordsCommonMenu : UnityBehaviour, IBackEventListener {
	
	//BtnInfo
	const float _btnStartX = -282.0f;
	const float _btnStartY = 0.0f;
	const float _baseBtnYSize = 120.0f;
	const float _baseBtnXSize = 140.0f;
	const int _maxColumnCount = 5;
	const int _maxRowCount = 6;
	const int _maxBtnCount = 30;
	
	public Transform allBtnParent_;
	
	Transform[,] _allBtnTran;
	GameObject[,] _allBtnObj;
	CommonMenuBaseBtn[,] _allBtnClass;
	
	GameObject _baseBtnObj;
	
	int tempCallIndex;
	int tempColumnIndex;
	int tempRowIndex;
	bool tempIsFixed;
	
	/// <summary>
	/// Number of columns that have content for the current tab, set by CheckActiveColumnCount;
	/// header buttons at or past this count stay disabled.
	/// </summary>
	int _curTabColumnMaxCount;
	
	/// <summary>
	/// Open flag per column; ShowActiveSubMenu forces every column except the one passed to closed.
	/// </summary>
	bool[] _isColumnActive;
	
	// --------------------------------------------------------------
	public void Start() {
		for(int i = 0; i < UnitySingleton<RecordsManager>.Instance.selectCategryIndex.Length; i++) {
			UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i] = 0;
		}
		CreateAllBtn();
		
		ClickMenuBtn(null);
	}
	
	public void OnBackEvent() {
		CloseSubMenu();
	}
	
	/// <summary>
	/// Unregisters only when a list was open, then hides every non-fixed button. Passing -1 toggles
	/// no column, so every column ends up closed and every header goes back to its NORMAL sprite.
	/// </summary>
	public void CloseSubMenu() {
		if(UnitySingleton<RecordsManager>.Instance.IsSubMenuActive) {
			Singleton<BackEventManager>.Instance.UnRegister(this);
		}
		
		UnitySingleton<RecordsManager>.Instance.IsSubMenuActive = false;
		
		for(int i = 0; i < _maxColumnCount; i++) {
			for(int j = 0; j < _maxRowCount; j++) {
				if(_allBtnClass[i, j].IsFixed) { continue; }
				_allBtnObj[i, j].SetActive(false);
			}
		}
		
		ShowActiveSubMenu(-1);
	}
	
	/// <summary>
	/// The button name holds the column and row as digits. Button "23" gives 23 / 10 = 2 and 23 %
	/// 10 = 3, and "00" parses to 0, which is still column 0, row 0. This only works while there
	/// are fewer than ten rows. A null caller stands for button 1.
	/// </summary>
	public void ClickMenuBtn(GameObject callObj) {
		if(callObj != null) {
			tempCallIndex = int.Parse(callObj.name);
		}
		else {
			tempCallIndex = 1;
		}
		tempColumnIndex = tempCallIndex / 10;
		tempRowIndex = tempCallIndex % 10;
		
		// A header click only opens or closes its column's list. A choice click stores row-1 and
		// zeroes every column to the right, because those columns depend on it. The column count
		// must be set before both refresh calls use it. The toggle in ShowActiveSubMenu then
		// closes the list that was just clicked.
		bool isFixed = _allBtnClass[tempColumnIndex, tempRowIndex].IsFixed;
		if(isFixed) {
			// 播掉click音效
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01" ,1.0f );
			ShowActiveSubMenu(tempColumnIndex);
		}
		else {//Normal
			UnitySingleton<RecordsManager>.Instance.selectCategryIndex[tempColumnIndex] = tempRowIndex - 1;
			
			for(int i = 0; i < UnitySingleton<RecordsManager>.Instance.selectCategryIndex.Length; i++) {
				
				if(i <= tempColumnIndex) { continue; }
				
				UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i] = 0;
			}
			
			CheckActiveColumnCount();
			
			SetSubMenuBtn(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]);
			
			ShowActiveSubMenu(tempColumnIndex);
			
			SetCateMenuBtn(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]);
			
			UnitySingleton<RecordsManager>.Instance.RecordsRoot.SwitchPanel();
		}
	}
	
	/// <summary>
	/// Only tab 0 is handled; any other tab leaves the count at 0. The third column's list is first
	/// swapped to match the column 1 choice: 3 gives hrdLeague, 2 or 4 give hrdRanking, and
	/// anything else gives the empty hrdNull. Each non-empty list then adds a column, so choice 3
	/// gives three columns and choice 0 gives two.
	/// </summary>
	void CheckActiveColumnCount() {
		_curTabColumnMaxCount = 0;
		int t_tabIndex = UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0];

		switch(t_tabIndex) {
		case 0://賽事紀錄
			
			if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 3) {
				UnitySingleton<RecordsManager>.Instance.allItemBtn[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]][1] = UnitySingleton<RecordsManager>.Instance.hrdLeague;
			}
			else if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 2 ||
					UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 4) {
				UnitySingleton<RecordsManager>.Instance.allItemBtn[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]][1] = UnitySingleton<RecordsManager>.Instance.hrdRanking;
			}
			else {
				UnitySingleton<RecordsManager>.Instance.allItemBtn[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]][1] = UnitySingleton<RecordsManager>.Instance.hrdNull;
			}
			
			if(UnitySingleton<RecordsManager>.Instance.mainCateBtnString.Length > 0 ) {
				_curTabColumnMaxCount++;
			}
			if(UnitySingleton<RecordsManager>.Instance.allItemBtn[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]][0].Length > 0 ) {	
				_curTabColumnMaxCount++;
			}
			if(UnitySingleton<RecordsManager>.Instance.allItemBtn[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[0]][1].Length > 0 ) {	
				_curTabColumnMaxCount++;
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Resets every button, then enables headers only in columns below _curTabColumnMaxCount.
	/// Choice rows are filled from the data while j-1 is still inside that column's list, and rows
	/// past the end stay disabled. Columns 3 and 4 get no choices. In column 2, icons come from
	/// hrdLeagueIconName only when the column 1 choice is 3.
	/// </summary>
	void SetSubMenuBtn(int curTabIndex) {
		for(int i = 0; i < _maxColumnCount; i++) {
			for(int j = 0; j < _maxRowCount; j++) {
				_allBtnClass[i, j].RefreshBtnInfo(false);
				if(_allBtnClass[i, j].IsFixed && i < _curTabColumnMaxCount) {
					_allBtnClass[i, j].RefreshBtnInfo(true);
				}
				else {
					_allBtnClass[i, j].RefreshBtnInfo(false);
				}
				
				switch(curTabIndex) {
				case 0:
					if(i == 0) {//第0個column
						if(j-1 < UnitySingleton<RecordsManager>.Instance.mainCateBtnString.Length && !_allBtnClass[i, j].IsFixed) {
							_allBtnClass[i, j].RefreshBtnInfo(
								true,
								UnitySingleton<RecordsManager>.Instance.mainCateBtnSpriteName[j-1],
								UnitySingleton<RecordsManager>.Instance.mainCateBtnString[j-1]
							);
						}
					}
					else if(i == 1) {//第1個column
						if(j-1 < UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1].Length && !_allBtnClass[i, j].IsFixed) {
							_allBtnClass[i, j].RefreshBtnInfo(
								true,
								string.Empty,
								UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][j-1]
							);
						}
					}
					else if(i == 2) {//第2個column
						if(j-1 < UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1].Length ) {
							if(!_allBtnClass[i, j].IsFixed && 
								UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 3) {
								_allBtnClass[i, j].RefreshBtnInfo(
									true,
									UnitySingleton<RecordsManager>.Instance.hrdLeagueIconName[j-1],
									UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][j-1]
								);
							}
							else {
								if(!_allBtnClass[i, j].IsFixed) {
									_allBtnClass[i, j].RefreshBtnInfo(
										true,
										string.Empty,
										UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][j-1]
									);
								}
							}
						}
					}
					break;
				default:
					break;
				}//end switch
			}
		}
	}
	
	/// <summary>
	/// Puts each visible column's current choice on its row 0 header, so the header shows what is
	/// selected. Column 2 uses the same choice-3 icon rule as SetSubMenuBtn.
	/// </summary>
	void SetCateMenuBtn(int curTabIndex) {
		for(int i = 0; i < _curTabColumnMaxCount; i++) {
			switch(curTabIndex) {
				case 0:
					if(i == 0) {
						_allBtnClass[i, 0].RefreshBtnInfo(
							true,
							UnitySingleton<RecordsManager>.Instance.mainCateBtnSpriteName[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]],
							UnitySingleton<RecordsManager>.Instance.mainCateBtnString[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]]
						);
					}
					else if(i == 2) {
						if(UnitySingleton<RecordsManager>.Instance.selectCategryIndex[1] == 3) {
							_allBtnClass[i, 0].RefreshBtnInfo(
								true,
								UnitySingleton<RecordsManager>.Instance.hrdLeagueIconName[UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]],
								UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]]
							);
						}
						else {
							_allBtnClass[i, 0].RefreshBtnInfo(
								true,
								string.Empty,
								UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]]
							);
						}
					}
					else {
						_allBtnClass[i, 0].RefreshBtnInfo(
							true,
							string.Empty,
							UnitySingleton<RecordsManager>.Instance.allItemBtn[curTabIndex][i-1][UnitySingleton<RecordsManager>.Instance.selectCategryIndex[i]]
						);
					}
					break;
				default:
					break;
				}
		}
	}
	
	/// <summary>
	/// Unregistering first and registering again at the end leaves at most one registration,
	/// whatever the state was before. An index in range toggles that column and copies the result
	/// into IsSubMenuActive; any other index toggles nothing.
	/// </summary>
	void ShowActiveSubMenu(int columnIndex) {
		
		if(UnitySingleton<RecordsManager>.Instance.IsSubMenuActive) {
			Singleton<BackEventManager>.Instance.UnRegister(this);
		}
		
		if(0 <= columnIndex && columnIndex < _maxColumnCount) {
			_isColumnActive[columnIndex] = !_isColumnActive[columnIndex];
			
			UnitySingleton<RecordsManager>.Instance.IsSubMenuActive = _isColumnActive[columnIndex];
		}
		
		for(int i = 0; i < _maxColumnCount; i++) {
			if(i != columnIndex) {
				_isColumnActive[i] = false;
			}
			
			for(int j = 0; j < _maxRowCount; j++) {
				// Headers show CLICK while their column is open. Disabled choices are skipped. Of
				// the rest, the stored choice in the toggled column gets DEFALUT and the others
				// get NORMAL, and each is visible only while its column is open.
				if(_allBtnClass[i, j].IsFixed) {
					if(_isColumnActive[i]) {
						_allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.CLICK);
					}
					else {
						_allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.NORMAL);
					}
				}
				
				if(_allBtnClass[i, j].IsFixed || !_allBtnClass[i, j].IsEnable) { continue; }
				
				if(i == columnIndex && j-1 == UnitySingleton<RecordsManager>.Instance.selectCategryIndex[columnIndex]) {
					_allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.DEFALUT);
				}
				else {
					_allBtnClass[i, j].StateChangeSprite(CommonMenuBaseBtn.eBtnState.NORMAL);
				}
				_allBtnObj[i, j].SetActive(_isColumnActive[i]);
			}
		}
		
		if(UnitySingleton<RecordsManager>.Instance.IsSubMenuActive) {
			
			Singleton<BackEventManager>.Instance.Register(this);
		}
	}
	
	/// <summary>
	/// Does nothing if the prefab fails to load. Otherwise it creates all 30 buttons and marks
	/// every column open. Each button is parented, named from its column and row digits, put on the
	/// UI layer and set to call ClickMenuBtn, with row 0 as the fixed header.
	/// </summary>
	void CreateAllBtn() {
		if(CheckBaseBtnLoad()) { return; }
		
		_isColumnActive = new bool[_maxColumnCount];
		
		_allBtnTran = new Transform[_maxColumnCount,_maxRowCount];
		_allBtnObj = new GameObject[_maxColumnCount,_maxRowCount];
		_allBtnClass = new CommonMenuBaseBtn[_maxColumnCount,_maxRowCount];
		
		for(int i=0; i < _maxColumnCount; i++) {
			_isColumnActive[i] = true;
			
			for(int j=0; j < _maxRowCount; j++) {
				_allBtnObj[i,j] = Instantiate(_baseBtnObj) as GameObject;
				_allBtnTran[i,j] = _allBtnObj[i,j].transform;
				
				_allBtnTran[i,j].parent = allBtnParent_;
				_allBtnTran[i,j].localPosition = new Vector3(_btnStartX + _baseBtnXSize * i,
															_baseBtnYSize * -j,
															0);
				_allBtnTran[i,j].localRotation = Quaternion.identity;
				_allBtnTran[i,j].localScale = Vector3.one;
				
				_allBtnTran[i,j].name = string.Format("{0}{1}", i, j);
				
				_allBtnClass[i,j] = _allBtnTran[i,j].GetComponent<CommonMenuBaseBtn>();
				
				if(j <= 0) {
					tempIsFixed = true;
				}
				else {
					tempIsFixed = false;
				}
				_allBtnClass[i,j].InitBtnInfo(
					string.Empty,//normalSpriteName
					string.Empty,//labelString
					this,//callSender
					"ClickMenuBtn",//callFunc
					tempIsFixed,//isFixedType
					true//isEnable
				);
				
				GameObjectUtil.SetLayerRecursively(_allBtnObj[i, j], "UI");
			}
		}
	}
	
	/// <summary>
	/// Caches the prefab after the first load and returns true when it is still missing.
	/// </summary>
	bool CheckBaseBtnLoad() {
		if(_baseBtnObj == null) {
			_baseBtnObj = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CommonMenuBaseBtn");
		}
		if(_baseBtnObj == null) {
			return true;
		}
		return false;
	}
} // class RecordsCommonMenu
