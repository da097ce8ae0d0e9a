/*
 * Plain data for a transfer panel: source slot indices (null until set), point values and the
 * transfer button state.
 */
using UnityEngine;
using System.Collections.Generic;

public class VeteranTransferPanelInfo {
	public List<int> sourceCardSlotIndexList = null;

	public uint curPoint = 0;
	public uint maxPoint = 0;
	public uint addPoint = 0;
	public uint resultPoint = 0;

	public bool isTransferBtnEnable = false;
}
