/*
 * Plain data for a veteran panel: reserve and completion flags, button enable flags, current and
 * maximum points, and a transfer message.
 */
using UnityEngine;

public class VeteranBasicPanelInfo {
	public bool isReserveCard = false;
	public bool isVeteranComplete = false;
	public bool isVeteranPossible = false;
	public bool isItemUseBtnEnable = false;
	public bool isShowFoodPanelBtnEnable = false;
	public bool isVeteranGrowthBtnEnable = false;
		
	public uint curPoint = 0;
	public uint maxPoint = 0;
	
	public string transferMessage = string.Empty;
}
