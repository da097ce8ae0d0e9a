using System.Collections.Generic;
using UnityEngine;

// 팝업 UIPanel 깊이: 열릴 때 먼저 열린 팝업들 위로 올리고, 닫을 때 제 자리를 내놓는다
public class DepthControl : UnityBehaviour
{
	const int DEPTH_STEP = 10;

	static List<DepthControl> _openedList = new List<DepthControl>();

	public void Awake()
	{
		_openedList.Add(this);

		// The third popup opened adds 30 to every one of its panels.
		foreach (UIPanel panel in GetComponentsInChildren<UIPanel>(true))
			panel.depth += _openedList.Count * DEPTH_STEP;
	}

	public void CloseDescendingOrderPanel()
	{
		foreach (UIPanel panel in GetComponentsInChildren<UIPanel>(true))
			panel.depth -= (_openedList.IndexOf(this) + 1) * DEPTH_STEP;

		_openedList.Remove(this);
	}
}
