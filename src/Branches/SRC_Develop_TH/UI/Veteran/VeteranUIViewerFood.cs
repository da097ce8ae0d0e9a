/*
 * Drives the food panel of the veteran screen: the list view takes its item callbacks from the
 * controller, and the sort tabs and bottom count and point labels are redrawn from info structs
 * the caller passes in.
 */
using UnityEngine;

public class VeteranUIViewerFood : UnityBehaviour
{
	public UISprite[] sortBtnSpr_;

	public UILabel[] sortBtnLbl_;

	public UILabel foodCountLbl_;

	public UILabel foodPointLbl_;

	public UIListView listView_;

	private VeteranUIController _uiController;

	private readonly Color32 onOverCountColor32 = new Color32(154, 0, 0, 255);

	private readonly Color32 offOverCountColor32 = new Color32(38, 125, 180, 255);

	private readonly Color32 onOverPointColor32 = new Color32(154, 0, 0, 255);

	private readonly Color32 offOverPointColor32 = new Color32(223, 172, 48, 255);

	public void InitVeteranUIViewerFood(VeteranUIController uiController)
	{
		_uiController = uiController;
		// Set before Init, so the list view then asks the controller for its item count, button
		// objects and item contents.
		listView_.OnMakeBtnObj = uiController.OnMakeBtnObj;
		listView_.OnUpdateItem = uiController.OnUpdateItem;
		listView_.OnGetItemCount = uiController.OnGetItemCount;
		listView_.Init();
	}

	public void UpdateFoodScrollViewPanel()
	{
		listView_.Reset();
	}

	public void UpdateSortBtn(VeteranFoodPanelSortInfo info)
	{
		// An empty name leaves that label's text unchanged, so a caller can change only the tab
		// states; only labels that get new text are re-laid out.
		if (!info.foodName.Equals(string.Empty))
		{
			sortBtnLbl_[0].text = info.foodName;
			sortBtnLbl_[0].MakePixelPerfect();
		}
		if (!info.sortName.Equals(string.Empty))
		{
			sortBtnLbl_[1].text = info.sortName;
			sortBtnLbl_[1].MakePixelPerfect();
		}
		// The selected tab gets the select sprite with white text and an unselected one the normal
		// sprite with black text, for each tab on its own.
		if (info.isFoodOn)
		{
			sortBtnSpr_[0].spriteName = "Tab_SortTab_Select";
			sortBtnLbl_[0].color = Color.white;
		}
		else
		{
			sortBtnSpr_[0].spriteName = "Tab_SortTab_normal";
			sortBtnLbl_[0].color = Color.black;
		}
		if (info.isSortOn)
		{
			sortBtnSpr_[1].spriteName = "Tab_SortTab_Select";
			sortBtnLbl_[1].color = Color.white;
		}
		else
		{
			sortBtnSpr_[1].spriteName = "Tab_SortTab_normal";
			sortBtnLbl_[1].color = Color.black;
		}
	}

	public void UpdateBottomInfo(VeteranFoodPanelBottomInfo info)
	{
		// Both labels turn the same dark red when over their limit; otherwise the count is blue
		// and the point gold.
		if (info.isOverCount)
		{
			foodCountLbl_.color = onOverCountColor32;
		}
		else
		{
			foodCountLbl_.color = offOverCountColor32;
		}
		if (info.isOverPoint)
		{
			foodPointLbl_.color = onOverPointColor32;
		}
		else
		{
			foodPointLbl_.color = offOverPointColor32;
		}
		foodCountLbl_.text = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_FOOD_COUNT", "Default"), info.curCount);
		foodPointLbl_.text = info.addPoint.ToString();
		foodCountLbl_.MakePixelPerfect();
		foodPointLbl_.MakePixelPerfect();
	}
}
