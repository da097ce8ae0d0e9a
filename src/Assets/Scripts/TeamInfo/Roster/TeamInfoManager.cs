/*
 * Keeps the team-info screens' selection state, and the lookup tables those screens share, in one
 * singleton. The int array selectCategryIndex records the current scene, squad or archive, player
 * type and sub-tab. InitSelectCategryIndex seeds it, callers change it, and SwitchPanel then
 * either loads the matching scene or refreshes the roster or item views already loaded.
 * GetSlotIndexFromScrollViewIndex turns a list row into a card slot number, and
 * GetSlotNumberTextFromSlotIndex turns a slot back into its column label; both use the same fixed
 * slot ranges per squad. Scene roots are found lazily and cached until OnMoveScene clears them,
 * and Awake fills the color tables and localized labels that the other methods read.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TeamInfoManager : UnitySingleton<TeamInfoManager> {
	// Methods
	public void SwitchPanel(bool isSceneChange) {
		// Scene mode only switches on position 0 to load one of three scenes, and any other value
		// does nothing. In-scene mode refreshes the roster or item root that is already loaded,
		// reached through the lazy properties below.
		if (isSceneChange) {
			// 씬 이동
			switch (this.selectCategryIndex[0]) {
				case 0:
					UnitySingleton<SceneManager>.Instance.Next("TeamInfoRoster", true);
					break;
				case 1:
					UnitySingleton<SceneManager>.Instance.Next("TeamInfoItem", true);
					break;
				case 2:
					UnitySingleton<SceneManager>.Instance.Next("TeamInfoFusion", true);
					break;
				default:
					break;
			}
		} else {
			// 씬내에서 패널 이동
			switch (this.selectCategryIndex[0]) {
				case 0:
					// For reserve and inventory (values 3 and above of eRosterCategory1) the
					// set-deck panel is closed before the top bar is switched.
					if (this.selectCategryIndex[1] >= 3) {
						RosterRoot.CloseSetdeckPanel();
					}
					RosterRoot.SwitchTopSetDeck();
					RosterRoot.InitSortValue();
					// subMenuBtnString[0] has three rows, and its last row is replaced with the
					// player-type labels for the current selection. Squads take the row from
					// rosterSceneSubCategoryStringArray and reserve or inventory from the archive
					// set. Position 2 picks the row, so it must be 0 to 2, since each set has
					// three rows. Example: second squad with pitchers picks
					// rosterSceneSubCategoryStringArray[1], the three SUB_5 labels.
					if (this.selectCategryIndex[1] < 3) {
						// 정규 선수 탭의 경우
						UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[this.selectCategryIndex[0]][UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[this.selectCategryIndex[0]].Length - 1] = UnitySingleton<TeamInfoManager>.Instance.rosterSceneSubCategoryStringArray[this.selectCategryIndex[2]];
					} else {
						// 아카이브(예비군, 인벤토리)의 경우
						UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[this.selectCategryIndex[0]][UnitySingleton<TeamInfoManager>.Instance.subMenuBtnString[this.selectCategryIndex[0]].Length - 1] = UnitySingleton<TeamInfoManager>.Instance.rosterSceneSubCategoryStringArrayArchive[this.selectCategryIndex[2]];
					}
					
					// Only real squads are saved as the user's deck number, which
					// InitSelectCategryIndex reads back when the roster scene is opened again.
					if (this.selectCategryIndex[1] < 3) {
						UnitySingleton<Session>.Instance.LoginUser.deckNo = (byte)this.selectCategryIndex[1];
					}
					// These calls come after the label row and deckNo are set, so any of them that
					// reads those values sees the new selection.
					RosterRoot.UpdateInfo();
					PlayerListPanel.ForceUpdatePanel = true;
					RosterRoot.SwitchHeaderUI();
					PlayerListPanel.ClickToggleCloseBtn(null);
					break;
				case 1:
					// The item scene only has its scroll view refreshed; the fusion case does
					// nothing.
					ItemRoot.RefreshScrollView();
					break;
				case 2:
					break;
			}
		}
	}
	/// <summary>
	/// Picks a color from cardAbilityColor by threshold. 90 and above use entry 3 (the 100 branch
	/// gives the same entry), 80 to 89 use entry 2, 70 to 79 use entry 1, and anything lower,
	/// negatives included, uses entry 0. Example: 85 fails the 100 and 90 tests and returns entry
	/// 2, set in Awake to 168,117,23. Entry 4 is never chosen here. The Color32 is rebuilt from the
	/// stored components and converted implicitly to Color on return.
	/// </summary>
	public Color GetAbilTextLabelColor(int value) {
		if (value >= 100) {
			return new Color32(this.cardAbilityColor[3].r, this.cardAbilityColor[3].g, this.cardAbilityColor[3].b, this.cardAbilityColor[3].a);
		}
		if (value >= 90) {
			return new Color32(this.cardAbilityColor[3].r, this.cardAbilityColor[3].g, this.cardAbilityColor[3].b, this.cardAbilityColor[3].a);
		}
		if (value >= 80) {
			return new Color32(this.cardAbilityColor[2].r, this.cardAbilityColor[2].g, this.cardAbilityColor[2].b, this.cardAbilityColor[2].a);
		}
		if (value >= 70) {
			return new Color32(this.cardAbilityColor[1].r, this.cardAbilityColor[1].g, this.cardAbilityColor[1].b, this.cardAbilityColor[1].a);
		}
		return new Color32(this.cardAbilityColor[0].r, this.cardAbilityColor[0].g, this.cardAbilityColor[0].b, this.cardAbilityColor[0].a);
	}
	/// <summary>
	/// Weather values not listed fall back to the same sprite as DontCare.
	/// </summary>
	public String GetWeatherSpriteName(Card.eWeather weather) {
		switch (weather) {
			case Card.eWeather.Cloudy:
				return "Card_W_Cloud";
			case Card.eWeather.DontCare:
				return "Card_W_None";
			case Card.eWeather.Rain:
				return "Card_W_Rain";
			case Card.eWeather.Snow:
				return "Card_W_Snow";
			case Card.eWeather.Sunny:
				return "Card_W_Sun";
		}
		return "Card_W_None";
	}
	/// <summary>
	/// Pitcher grade badges use the Pitcher_Grade_ prefix, and Prospect maps to the RisingStar
	/// sprite. A grade outside the listed cases yields an empty string rather than a sprite name.
	/// </summary>
	public String GetPitcherGradeSpriteName(Card.eGrade grade) {
		switch (grade) {
			case Card.eGrade.Normal:
				return "Pitcher_Grade_Normal";
			case Card.eGrade.Special:
				return "Pitcher_Grade_Special";
			case Card.eGrade.Rare:
				return "Pitcher_Grade_Rare";
			case Card.eGrade.Elite:
				return "Pitcher_Grade_Elite";
			case Card.eGrade.Legend:
				return "Pitcher_Grade_Legend";
			case Card.eGrade.Changeable:
				return "Pitcher_Grade_Changeable";
			case Card.eGrade.Prospect:
				return "Pitcher_Grade_RisingStar";
			case Card.eGrade.Black:
				return "Pitcher_Grade_Black";
		}
		return String.Empty;
	}
	/// <summary>
	/// Same grade mapping as the pitcher version but with the Table_List_Grade_ prefix; a new grade
	/// has to be added to both.
	/// </summary>
	public String GetBatterGradeSpriteName(Card.eGrade grade) {
		switch (grade) {
			case Card.eGrade.Normal:
				return "Table_List_Grade_Normal";
			case Card.eGrade.Special:
				return "Table_List_Grade_Special";
			case Card.eGrade.Rare:
				return "Table_List_Grade_Rare";
			case Card.eGrade.Elite:
				return "Table_List_Grade_Elite";
			case Card.eGrade.Legend:
				return "Table_List_Grade_Legend";
			case Card.eGrade.Changeable:
				return "Table_List_Grade_Changeable";
			case Card.eGrade.Prospect:
				return "Table_List_Grade_RisingStar";
			case Card.eGrade.Black:
				return "Table_List_Grade_Black";
		}
		return String.Empty;
	}
	/// <summary>
	/// Converts a row position in the roster scroll view into the slot number stored on a card.
	/// Squads use fixed tables: each player type has a regular band followed by sub bands, and each
	/// band maps to its own contiguous slot range. NONE in either category returns -1, and so does
	/// an index past the last band.
	/// </summary>
	public int GetSlotIndexFromScrollViewIndex(eRosterCategory1 category1, eRosterCategory2 category2, int scrollviewIndex) {
		if (category1 == eRosterCategory1.NONE) {
			// eRosterCategory1 = none 일때는 -1을 리턴
			return -1;
		}
		if (category2 == eRosterCategory2.NONE) {
			return -1;
		}
		// eRosterCategory1 = 덱 일때.
		if (category1 == eRosterCategory1.FIRSTDECK) {
			// 1군.
			if (category2 == eRosterCategory2.BATTER) {
				// First squad batters: scroll 0 to 35 map to slots 0 to 35 unchanged in all three
				// bands, since 9 + i - 9 is just i.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_BATTER_SCROLLVIEW_INDEX_MAX) {
					// 스크롤뷰 0~8까지는 1군 슬롯인덱스 0~8번째 슬롯을 의미
					return 0 + scrollviewIndex;
				}
				if (scrollviewIndex <= 26) {
					// 스크롤뷰 9~26까지는 서브 슬롯인덱스 첫번째 슬롯 9~26번째 슬롯을 의미
					return 9 + scrollviewIndex - 9;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_BATTER_SCROLLVIEW_INDEX_MAX) {
					// 27~35까지는 서브 슬롯 서브 인덱스 2번째 슬롯을 의미
					return 9 + scrollviewIndex - 9;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.PITCHER) {
				// First squad pitchers: 0 to 4 become slots 54 to 58, and 5 to 22 become 59 to 76.
				// The two sub bands share one formula; for example 14 gives 59 + 14 - 5 = 68.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 54 + scrollviewIndex;
				}
				if (scrollviewIndex <= 13) {
					return 59 + scrollviewIndex -5;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 59 + scrollviewIndex -5;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.STAFF) {
				// First squad staff: 0 to 6 become 119 to 125, and 7 to 15 jump to 209 to 217.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 119 + scrollviewIndex;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 209 + scrollviewIndex -7;
				}
				return -1;
			}
		} else if (category1 == eRosterCategory1.SECONDDECK) {
			//  2군
			if (category2 == eRosterCategory2.BATTER) {
				// Second squad batters: the regular band gives 36 to 44, and the first sub band
				// gives 126 + i - 9, which is 126 to 143. The expansion band gives 256 + i - 27,
				// which is 256 to 264; for example scroll 30 gives 256 + 30 - 18 - 8 - 1 = 259.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_BATTER_SCROLLVIEW_INDEX_MAX) {
					return 36 + scrollviewIndex;
				}
				if (scrollviewIndex <= 26) {
					return 126 + scrollviewIndex - REGULAR_BATTER_SCROLLVIEW_INDEX_MAX -1;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_BATTER_SCROLLVIEW_INDEX_MAX) {
					return 256 + scrollviewIndex - SUB_BATTER_DEFAULT_COUNT - REGULAR_BATTER_SCROLLVIEW_INDEX_MAX-1;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.PITCHER) {
				// Second squad pitchers: 49 to 53, then 144 to 152, then 274 + i - 14, which is
				// 274 to 282.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 49 + scrollviewIndex;
				}
				if (scrollviewIndex <= 13) {
					return 144 + scrollviewIndex - 5;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 274 + scrollviewIndex - 9 -5;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.STAFF) {
				// Second squad staff: 195 to 201, then 218 to 226.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 195 + scrollviewIndex;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 218 + scrollviewIndex - 7;
				}
				return -1;
			}
		} else if (category1 == eRosterCategory1.THIRDDECK) {
			// 3군.
			if (category2 == eRosterCategory2.BATTER) {
				// Third squad batters: 154 to 162, then 163 to 180, then 265 to 273.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_BATTER_SCROLLVIEW_INDEX_MAX) {
					return 154 + scrollviewIndex;
				}
				if (scrollviewIndex <= 26) {
					return 163 + scrollviewIndex - REGULAR_BATTER_SCROLLVIEW_INDEX_MAX-1;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_BATTER_SCROLLVIEW_INDEX_MAX) {
					return 265 + scrollviewIndex - SUB_BATTER_DEFAULT_COUNT - REGULAR_BATTER_SCROLLVIEW_INDEX_MAX-1;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.PITCHER) {
				// Third squad pitchers: 181 to 185, then 186 to 194, then 283 to 291.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 181 + scrollviewIndex;
				}
				if (scrollviewIndex <= 13) {
					return 186 + scrollviewIndex -5;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_PITCHER_SCROLLVIEW_INDEX_MAX) {
					return 283 + scrollviewIndex - 9 -5;
				}
				return -1;
			}
			if (category2 == eRosterCategory2.STAFF) {
				// Third squad staff: 202 to 208, then 227 to 235.
				if (scrollviewIndex <= TeamInfoManager.REGULAR_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 202 + scrollviewIndex;
				}
				if (scrollviewIndex <= TeamInfoManager.DECK_STAFF_SCROLLVIEW_INDEX_MAX) {
					return 227 + scrollviewIndex - 7;
				}
				return -1;
			}
		} else {
			// Archive lists have no fixed table. The index is a position in CardManager's reserve
			// or inventory list, and the card found there supplies its own slotIdx. When the
			// lookup returns null, the method falls through to -1.
			if (category1 == eRosterCategory1.RESERVE) {
				// 예비군 카드리스트 정렬인덱스에 맞는 카드가 저장된 슬롯번호 리턴
				if (category2 == eRosterCategory2.BATTER) {
					Card card = UnitySingleton<CardManager>.Instance.GetReserveBatterCardArrayIndex(scrollviewIndex);
					if (card != null) {
						return card.slotIdx;
					}
				}
				if (category2 == eRosterCategory2.PITCHER) {
					Card card2 = UnitySingleton<CardManager>.Instance.GetReservePitcherCardArrayIndex(scrollviewIndex);
					if (card2 != null) {
						return card2.slotIdx;
					}
				}
				if (category2 == eRosterCategory2.STAFF) {
					Card card3 = UnitySingleton<CardManager>.Instance.GetReserveStaffCardArrayIndex(scrollviewIndex);
					if (card3 != null) {
						return card3.slotIdx;
					}
				}
			} else {
				// 인벤토리 카드리스트 정렬인덱스에 맞는 카드가 저장된 슬롯번호 리턴
				if (category1 == eRosterCategory1.INVEN) {
					if (category2 == eRosterCategory2.BATTER) {
						Card card4 = UnitySingleton<CardManager>.Instance.GetInvenBatterCardArrayIndex(scrollviewIndex);
						if (card4 != null) {
							return card4.slotIdx;
						}
					}
					if (category2 == eRosterCategory2.PITCHER) {
						Card card5 = UnitySingleton<CardManager>.Instance.GetInvenPitcherCardArrayIndex(scrollviewIndex);
						if (card5 != null) {
							return card5.slotIdx;
						}
					}
					if (category2 == eRosterCategory2.STAFF) {
						Card card6 = UnitySingleton<CardManager>.Instance.GetInvenStaffCardArrayIndex(scrollviewIndex);
						if (card6 != null) {
							return card6.slotIdx;
						}
					}
				}
			}
			return -1; // 잘못된 상황일 경우 -1
		}
		return -1; // 잘못된 상황일 경우 -1
	}
	/// <summary>
	/// Turns a slot number into the label shown in the list's slot column, reading the same ranges
	/// that GetSlotIndexFromScrollViewIndex produces. Reserve and inventory get one shared string
	/// each, and every sub band gets the SUB string. Regular batters and pitchers get their 1-based
	/// position, regular staff get a localized string per position, and anything else gets an empty
	/// string.
	/// </summary>
	public String GetSlotNumberTextFromSlotIndex(int slotIndex) {
		// Values of 1000 and up count as reserve, and 512 to 711 as inventory; both are tested
		// before any squad range.
		if (slotIndex >= 1000) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_RESERVE", "Default");
		}
		if (slotIndex >= 512 && slotIndex < 712) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_INVEN", "Default");
		}
		// The exclusive upper bound 36 matters: slot 36 is the second squad's first regular
		// batter, which falls through to the numbering below and shows "1".
		if (slotIndex >= 9 && slotIndex < 36) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 126 && slotIndex <= 143) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 163 && slotIndex <= 180) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 256 && slotIndex <= 264) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 265 && slotIndex <= 273) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 59 && slotIndex <= 77) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 144 && slotIndex <= 152) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 186 && slotIndex <= 194) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 274 && slotIndex <= 282) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 283 && slotIndex <= 291) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 209 && slotIndex <= 217) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 218 && slotIndex <= 226) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		if (slotIndex >= 227 && slotIndex <= 235) {
			return UnitySingleton<StringManager>.Instance.Get("TEAMINFO_SCROLL_SUB", "Default");
		}
		// Regular slots are numbered from 1 within their squad; for example slot 40 gives 40 - 36
		// + 1 = 5 and slot 56 gives 3.
		if (slotIndex >= 0 && slotIndex <= 8) {
			return (slotIndex + 1).ToString();
		}
		if (slotIndex >= 36 && slotIndex <= 44) {
			return (slotIndex - 36 + 1).ToString();
		}
		if (slotIndex >= 154 && slotIndex <= 162) {
			return (slotIndex - 154 + 1).ToString();
		}
		if (slotIndex >= 54 && slotIndex <= 58) {
			return (slotIndex - 54 + 1).ToString();
		}
		if (slotIndex >= 49 && slotIndex <= 53) {
			return (slotIndex - 49 + 1).ToString();
		}
		if (slotIndex >= 181 && slotIndex <= 185) {
			return (slotIndex - 181 + 1).ToString();
		}
		// Staff positions are named rather than numbered; for example slot 121 builds the key
		// TEAMINFO_SCROLL_STAFF_3.
		if (slotIndex >= 119 && slotIndex <= 125) {
	        string key = "TEAMINFO_SCROLL_STAFF_" + (slotIndex - 119 + 1).ToString();
	        return UnitySingleton<StringManager>.Instance.Get(key,"Default");
		}
		if (slotIndex >= 195 && slotIndex <= 201) {
	        string key = "TEAMINFO_SCROLL_STAFF_" + (slotIndex - 195 + 1).ToString();
	        return UnitySingleton<StringManager>.Instance.Get(key,"Default");
		}
		if (slotIndex >= 202 && slotIndex <= 208) {
	        string key = "TEAMINFO_SCROLL_STAFF_" + (slotIndex - 202 + 1).ToString();
	        return UnitySingleton<StringManager>.Instance.Get(key,"Default");
		}
		return String.Empty;
	}
	/// <summary>
	/// Returns how many rows the roster scroll view needs for the current selection, or -1 when
	/// position 1 or 2 holds NONE. Squad counts are fixed and equal the matching DECK scroll
	/// maximum plus one: 36, 23 and 16 rows for batters, pitchers and staff. With isRegular they
	/// are 9, 5 and 7, the regular band only. Reserve and inventory counts are the current sizes of
	/// CardManager's lists.
	/// </summary>
	public int GetCurrentDeckScrollObjectCount(bool isRegular = false) {
		if (this.selectCategryIndex[1] == 5) {
			return -1;
		}
		if (this.selectCategryIndex[2] == 3) {
			return -1;
		}
		// 선택된 구단(1~3군,예비군,인벤토리)과 선수 종류에 해당하는 카드 개수 구하기
		int result;
		// Position 1 values outside 0 to 5 reach the default case and give 0.
		switch ((TeamInfoManager.eRosterCategory1)this.selectCategryIndex[1]) {
			case TeamInfoManager.eRosterCategory1.FIRSTDECK:
			case TeamInfoManager.eRosterCategory1.SECONDDECK:
			case TeamInfoManager.eRosterCategory1.THIRDDECK:
				if (this.selectCategryIndex[2] == 0) {
					if (isRegular) {
						result = 9;
					} else {
						result = 36;
					}
				} else if (this.selectCategryIndex[2] == 1) {
					if (isRegular) {
						result = 5;
					} else {
						result = 23;
					}
				} else if (this.selectCategryIndex[2] == 2) {
					if (isRegular) {
						result = 7;
					} else {
						result = 16;
					}
				} else {
					// Player type values above 3 give zero rows rather than -1.
					result = 0;
				}
				break;
			case TeamInfoManager.eRosterCategory1.RESERVE:
				if (this.selectCategryIndex[2] == 0) {
					result = UnitySingleton<CardManager>.Instance.GetReserveBatterCardList().Count;
				} else if (this.selectCategryIndex[2] == 1) {
					result = UnitySingleton<CardManager>.Instance.GetReservePitcherCardList().Count;
				} else if (this.selectCategryIndex[2] == 2) {
					result = UnitySingleton<CardManager>.Instance.GetReserveStaffCardList().Count;
				} else {
					result = 0;
				}
				break;
			case TeamInfoManager.eRosterCategory1.INVEN:
				if (this.selectCategryIndex[2] == 0) {
					result = UnitySingleton<CardManager>.Instance.GetInvenBatterCardList().Count;
				} else if (this.selectCategryIndex[2] == 1) {
					result = UnitySingleton<CardManager>.Instance.GetInvenPitcherCardList().Count;
				} else if (this.selectCategryIndex[2] == 2) {
					result = UnitySingleton<CardManager>.Instance.GetInvenStaffCardList().Count;
				} else {
					result = 0;
				}
				break;
			default:
				result = 0;
				break;
		}
		return result;
	}
	/// <summary>
	/// Resets every position to 0 and then sets the scene, so the player type starts at batter.
	/// Entering the roster scene restores the squad from the user's deckNo, which SwitchPanel
	/// writes.
	/// </summary>
	public void InitSelectCategryIndex(int sceneIndex) {
		for (int i = 0; i < this.selectCategryIndex.Length; i++) {
			this.selectCategryIndex[i] = 0;
		}
		this.selectCategryIndex[0] = sceneIndex;
		if (this.selectCategryIndex[0] == 0) {
			this.selectCategryIndex[1] = UnitySingleton<Session>.Instance.LoginUser.deckNo;
		}
	}
	// Properties
	public bool IsSubMenuActive {
		// Plain flag with no side effects; nothing in this class reads it.
		get {
			return this._isSubMenuActive;
		}
		set {
			this._isSubMenuActive = value;
		}
	}
	public bool IsBattingAnalyze {
		// True for the roster scene, first squad and player-type value 2, which eRosterCategory2
		// names STAFF.
		get {
			return this.selectCategryIndex[0] == 0 && this.selectCategryIndex[1] == 0 && this.selectCategryIndex[2] == 2;
		}
	}
	public bool IsDefenseAnalyze {
		// True for the roster scene, player-type 0 and sub-tab position 3 equal to 4, the value
		// eCategory3 gives TRAINING; the squad position is not checked.
		get {
			return this.selectCategryIndex[0] == 0 && this.selectCategryIndex[2] == 0 && this.selectCategryIndex[3] == 4;
		}
	}
	public TeamInfoPlayerListPanel PlayerListPanel {
		// Found with FindObjectOfType on first use and then cached. Unity's null check also
		// reports a destroyed object as null, so a panel destroyed with its scene is searched for
		// again. If none exists, the result is null and the search repeats on the next access.
		get {
			if (this._playerListPanel == null) {
				this._playerListPanel = (FindObjectOfType(typeof(TeamInfoPlayerListPanel)) as TeamInfoPlayerListPanel);
			}
			return this._playerListPanel;
		}
	}
	public TeamInfoRosterRoot RosterRoot {
		// Same lazy lookup; SwitchPanel calls into this root without a null check, so the roster
		// root must be loaded before an in-scene roster switch.
		get {
			if (this._rosterRoot == null) {
				this._rosterRoot = (FindObjectOfType(typeof(TeamInfoRosterRoot)) as TeamInfoRosterRoot);
			}
			return this._rosterRoot;
		}
	}
	public TeamInfoItemRoot ItemRoot {
		// Same lazy lookup; the item case of SwitchPanel uses it without a null check.
		get {
			if (this._itemRoot == null) {
				this._itemRoot = (FindObjectOfType(typeof(TeamInfoItemRoot)) as TeamInfoItemRoot);
			}
			return this._itemRoot;
		}
	}
	public TeamInfoFusionRoot FusionRoot {
		// Same lazy lookup for the fusion scene root.
		get {
			if (this._fusionRoot == null) {
				this._fusionRoot = (FindObjectOfType(typeof(TeamInfoFusionRoot)) as TeamInfoFusionRoot);
			}
			return this._fusionRoot;
		}
	}
	public void Awake() {
		base.Awake();
		// Fills all eight cardColor and five cardAbilityColor entries. The array sizes come from
		// the field initializers, so adding a color needs both a larger array and an assignment
		// here.
		this.cardColor[0] = new Color32(34, 112, 202, 255);
		this.cardColor[1] = new Color32(193, 109, 0, 255);
		this.cardColor[2] = new Color32(152, 0, 0, 255);
		this.cardColor[3] = new Color32(225, 200, 150, 255);
		this.cardColor[4] = new Color32(93, 0, 186, 255);
		this.cardColor[6] = new Color32(0, 105, 27, 255);
		this.cardColor[7] = new Color32(106, 128, 153, 255);
		this.cardColor[5] = new Color32(0, 0, 0, 255);
		this.cardAbilityColor[0] = new Color32(106, 106, 106, 255);
		this.cardAbilityColor[1] = new Color32(17, 95, 161, 255);
		this.cardAbilityColor[2] = new Color32(168, 117, 23, 255);
		this.cardAbilityColor[3] = new Color32(174, 0, 23, 255);
		this.cardAbilityColor[4] = new Color32(93, 0, 186, 255);
		// Labels are fetched from StringManager once, here. Apart from SwitchPanel replacing one
		// row of subMenuBtnString, nothing in this class rebuilds them.
		this.mainCategoryBtnString = new String[]{
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_MAIN_ROSTER", "Default"),
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_MAIN_ITEM", "Default"),
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_MAIN_FUSION", "Default")
		};
		// The outer index is the scene, position 0 of selectCategryIndex. The roster scene has
		// three rows: five squad and archive tabs, three player-type tabs, and a four-label row
		// that SwitchPanel overwrites with a row from the arrays below. The item scene has one row
		// of five, and the remaining four scene entries are empty.
		this.subMenuBtnString = new String[][][]{
			new String[][]{
				new String[]{
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_1_1", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_1_2", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_1_3", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_1_4", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_1_5", "Default")
				}, 
				new String[]{
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_2_1", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_2_2", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_2_3", "Default")
				}, 
				new String[]{
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_3_1", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_3_2", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_3_3", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_3_4", "Default")
				}
			}, 
			new String[][]{
				new String[]{
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ITEM_SUB_1_1", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ITEM_SUB_1_2", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ITEM_SUB_1_3", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ITEM_SUB_1_4", "Default"), 
					UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ITEM_SUB_1_5", "Default")
				}
			}, 
			new String[0][], 
			new String[0][], 
			new String[0][], 
			new String[0][]
		};
		// Third-row labels for squads, indexed by player type: five for batters, three for
		// pitchers and one for staff.
		this.rosterSceneSubCategoryStringArray = new String[][]{
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_4_1", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_4_2", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_4_3", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_4_4", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_4_5", "Default")
			}, 
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_5_1", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_5_2", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_5_3", "Default")
			}, 
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_6_1", "Default")
			}
		};
		// Third-row labels used instead when position 1 is reserve or inventory: three, three and
		// one.
		this.rosterSceneSubCategoryStringArrayArchive = new String[][]{
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_7_1", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_7_2", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_7_3", "Default")
			}, 
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_8_1", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_8_2", "Default"), 
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_8_3", "Default")
			}, 
			new String[]{
				UnitySingleton<StringManager>.Instance.Get("TEAMINFO_ROSTER_ROSTER_SUB_9_1", "Default")
			}
		};
	}
	/// <summary>
	/// Drops all four cached roots, so the next access to each property searches the current scene
	/// again.
	/// </summary>
	public void OnMoveScene() {
		this._playerListPanel = null;
		this._rosterRoot = null;
		this._itemRoot = null;
		this._fusionRoot = null;
	}
	// Nested Types
	public enum eCategory0 {
		ROSTER,									// 메인 카테고리 인덱스 0번째  로스터 sceneIndex
		ITEM,									// 메인 카테고리 인덱스 1번째  아이템 sceneIndex
		FUSION,									// 메인 카테고리 인덱스 2번째  피스 sceneIndex
		MAXCOUNT								// 메인 카테고리 개수
	}
	/// <summary>
	/// Stored as an int in position 1 of selectCategryIndex. SwitchPanel treats RESERVE and INVEN
	/// as values 3 and above, and GetCurrentDeckScrollObjectCount tests for NONE as 5.
	/// </summary>
	public enum eRosterCategory1 {
		FIRSTDECK,								// 서브 카테고리 1 로스터 : 1군
		SECONDDECK,								// 서브 카테고리 1 로스터 : 2군
		THIRDDECK,								// 서브 카테고리 1 로스터 : 3군
		RESERVE,								// 서브 카테고리 1 로스터 : 예비군
		INVEN,									// 서브 카테고리 1 로스터 : 인벤토리
		NONE									// 서브 카테고리 1 로스터 : 아무것도 없는 경우
	}
	/// <summary>
	/// Stored in position 2, where it also selects the row of the third-row label arrays;
	/// GetCurrentDeckScrollObjectCount tests for NONE as 3.
	/// </summary>
	public enum eRosterCategory2 {
		BATTER,									// 서브 카테고리 2 로스터 : 타자
		PITCHER,								// 서브 카테고리 2 로스터 : 투수
		STAFF,									// 서브 카테고리 2 로스터 : 스태프
		NONE									// 서브 카테고리 2 로스터 : 아무것도 없는 경우
	}
	public enum eCategoryDepth {				// selectCategryIndex 의 자리
		DEPTH_1_RosterCategory1 = 1,			// eRosterCategory1 (1군 ~ 인벤토리)
		DEPTH_2_RosterCategory2 = 2,			// eRosterCategory2 (타자, 투수, 스태프)
		DEPTH_3_TeamInfoCategory = 3			// eCategory3 (능력, 잠재, 훈련, 타순 ...)
	}
	public enum eCategory3 {
		BATTING_ORDER = 3,						// 타순
		TRAINING = 4							// 훈련: 목록 헤더 없음
	}
	public enum eItemCategory1 {
		ITEMCATEGORY_NONE,						// 선택 없음
		ITEMCATEGORY_ALL,						// 아이템씬 메인카테고리 하위 서브카테고리 "ALL" : 전체
		ITEMCATEGORY_EQUIP,						// 아이템씬 메인카테고리 하위 서브카테고리 "아이템"
		ITEMCATEGORY_PLAYERMANAGEMENT,			// 아이템씬 메인카테고리 하위 서브카테고리 "선수 육성"
		ITEMCATEGORY_TEAMMANAGEMENT,			// 아이템씬 메인카테고리 하위 서브카테고리 "관리 항목"
		ITEMCATEGORY_SPECIAL,					// 아이템씬 메인카테고리 하위 서브카테고리 "특수"
		ITEMCATEGORY_MAX						// 아이템씬에 서브카테고리 갯수
	}
	// Fields
	public String[][][] subMenuBtnIconSpriteName = new String[][][]{
		new String[][]{
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				"Roaster_Icon_Hold", 
				"Roaster_Icon_Store"
			}, 
			new String[]{
				"TopBtn_Icon_Batter", 
				"TopBtn_Icon_Bowler", 
				"TopBtn_Icon_Staff"
			}, 
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}
		}, 
		new String[][]{
			new String[]{
				"Etc_Item_Icon_all", 
				"Etc_Item_Icon_item", 
				"Etc_Item_Icon_player", 
				"Etc_Item_Icon_team", 
				"Etc_Item_Icon_special"
			}
		}, 
		new String[][]{
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}, 
			new String[]{
				"TopBtn_Icon_Batter", 
				"TopBtn_Icon_Bowler", 
				"TopBtn_Icon_Staff"
			}, 
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}
		}, 
		new String[][]{
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}, 
			new String[]{
				"TopBtn_Icon_Batter", 
				"TopBtn_Icon_Bowler", 
				"TopBtn_Icon_Staff"
			}, 
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}
		}, 
		new String[][]{
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}, 
			new String[]{
				"TopBtn_Icon_Batter", 
				"TopBtn_Icon_Bowler", 
				"TopBtn_Icon_Staff"
			}, 
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}
		}, 
		new String[][]{
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}, 
			new String[]{
				"TopBtn_Icon_Batter", 
				"TopBtn_Icon_Bowler", 
				"TopBtn_Icon_Staff"
			}, 
			new String[]{
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty, 
				String.Empty
			}
		}
	};
	/// <summary>
	/// One icon per main category, in eCategory0 order.
	/// </summary>
	public String[] mainCategoryBtnSpriteName = new String[]{
		"TopBtn_Icon_Roster", 
		"TopBtn_Icon_Item", 
		"TopBtn_Icon_Fusion"
	};
	/// <summary>
	/// Sized to 8 and 5 here, and Awake assigns every entry.
	/// </summary>
	public Color32[] cardColor = new Color32[8];
	public Color32[] cardAbilityColor = new Color32[5];
	/// <summary>
	/// Last scroll index of each regular band, giving 9 batters, 5 pitchers and 7 staff.
	/// </summary>
	public const int REGULAR_BATTER_SCROLLVIEW_INDEX_MAX = 8;
	public const int REGULAR_PITCHER_SCROLLVIEW_INDEX_MAX = 4;
	public const int REGULAR_STAFF_SCROLLVIEW_INDEX_MAX = 6;
	/// <summary>
	/// Sub band sizes. Batters have 18 default plus 9 expansion, covering scroll 9 to 35; pitchers
	/// have 9 plus 9, covering 5 to 22; staff have 9, covering 7 to 15. Of these, only
	/// SUB_BATTER_DEFAULT_COUNT appears in the slot formulas.
	/// </summary>
	public const int SUB_BATTER_DEFAULT_COUNT = 18;
	public const int SUB_PITCHER_DEFAULT_COUNT = 9;
	public const int SUB_STAFF_DEFAULT_COUNT = 9;
	public const int SUB_BATTER_EXPANSION_COUNT = 9;
	public const int SUB_PITCHER_EXPANSION_COUNT = 9;
	/// <summary>
	/// Last scroll index of a whole squad list; each plus one is the row count that
	/// GetCurrentDeckScrollObjectCount returns.
	/// </summary>
	public const int DECK_BATTER_SCROLLVIEW_INDEX_MAX = 35;
	public const int DECK_PITCHER_SCROLLVIEW_INDEX_MAX = 22;
	public const int DECK_STAFF_SCROLLVIEW_INDEX_MAX = 15;
	/// <summary>
	/// Same value as the literal -1 that the slot lookup returns when there is no slot.
	/// </summary>
	public const int INVALID_SLOT_INDEX = -1;
	/// <summary>
	/// Position 0 holds the scene (eCategory0), 1 the squad or archive (eRosterCategory1), 2 the
	/// player type (eRosterCategory2) and 3 the sub-tab (eCategory3). InitSelectCategryIndex resets
	/// all five positions.
	/// </summary>
	public int[] selectCategryIndex = new int[5];
	public String[][] rosterSceneSubCategoryStringArray;
	public String[][] rosterSceneSubCategoryStringArrayArchive;
	public String[][][] subMenuBtnString;
	public String[] mainCategoryBtnString;
	/// <summary>
	/// Cached scene objects, filled by the properties above and cleared by OnMoveScene.
	/// </summary>
	private TeamInfoPlayerListPanel _playerListPanel;
	private TeamInfoRosterRoot _rosterRoot;
	private TeamInfoItemRoot _itemRoot;
	private TeamInfoFusionRoot _fusionRoot;
	private bool _isSubMenuActive;
}
