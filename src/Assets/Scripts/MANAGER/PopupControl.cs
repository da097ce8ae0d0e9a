/*
 * Instantiates popup prefabs under the scene's UIRoot, keeps a list of the open ones, and lets an
 * IPopupWindow component react when its popup opens and closes.
 */
using System.Collections.Generic;
using UnityEngine;

// 팝업 열기/닫기: Prefab/Popup/{이름} 을 UI Root 아래에 만든다
public class PopupControl : UnitySingleton<PopupControl>
{
	private List<Component> _popups = new List<Component>();

	public T Open<T>(string name) where T : Component
	{
		GameObject go = Instantiate(ResourceLoader.Load<GameObject>("Prefab/Popup/" + name)) as GameObject;
		UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
		// Without a UIRoot the popup stays at the scene root, but its local position and scale are
		// still reset.
		if (uiRoot != null)
			go.transform.parent = uiRoot.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.SetActive(true);

		// GetComponent returns null if the prefab has no T, and that null is still added to the
		// list.
		T popup = go.GetComponent<T>();
		_popups.Add(popup);

		IPopupWindow window = go.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
		if (window != null)
			window.OnOpenedPopup(go);
		return popup;
	}

	// OnClosedPopup 이 false 면 팝업이 스스로 닫는다. IPopupWindow 로 들고 있던 팝업도 받는다
	public void Close(object popup)
	{
		Component component = popup as Component;
		if (component == null)
			return;

		_popups.Remove(component);
		IPopupWindow window = component.GetComponent(typeof(IPopupWindow)) as IPopupWindow;
		// A popup without IPopupWindow is destroyed immediately.
		if (window == null || window.OnClosedPopup())
			Destroy(component.gameObject);
	}
}
