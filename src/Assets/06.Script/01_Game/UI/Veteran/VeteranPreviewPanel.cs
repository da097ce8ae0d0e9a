/*
 * Two plain data holders: food and sort toggle states with their names, and a bottom summary of
 * added points, count and over-limit flags.
 */
using UnityEngine;

public class VeteranFoodPanelSortInfo {
	public bool isFoodOn = false;
	public bool isSortOn = false;

	public string foodName = string.Empty;
	public string sortName = string.Empty;
}

public class VeteranFoodPanelBottomInfo {
	public uint addPoint = 0;

	public int curCount = 0;

	public bool isOverCount = false;
	public bool isOverPoint = false;
}
