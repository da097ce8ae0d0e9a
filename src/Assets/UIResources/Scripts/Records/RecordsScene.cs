/*
 * Scene for the records screen; it attaches the shared main UI, frees record data when destroyed,
 * and on back goes through SceneManager.Prev, which returns to the top scene.
 */
using UnityEngine;

public class RecordsScene : PortraitScene
{
	public RecordsScene()
	{
	}

	public override void OnAwakeScene()
	{
		CommonMainUI.Instance.Attach();
		CommonMainUI.Instance.SetButtonDelegate(this.OnButtonSlidingMenu);
	}

	public override void OnDestroyScene()
	{
		// 데이터가 너무 커서 삭제
		RecordsManager.Instance.OnMoveScene();
		RecordDataManger.Instance.OnMoveScene();
	}

	public override void OnBackEvent()
	{
		SceneManager.Instance.Prev(); // 이전씬
	}

	public void OnButtonSlidingMenu()
	{
		// 공통 슬라이드 메뉴 화면에서 서브 메뉴 닫기
		UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
		if (uiRoot != null)
		{
			// Lets the shared sliding menu button close the records screen's open sub-menu.
			RecordsRoot recordsRoot = uiRoot.transform.GetComponentInChildren<RecordsRoot>();
			recordsRoot.CloseTopCommonSubMenu();
		}
	}
}
