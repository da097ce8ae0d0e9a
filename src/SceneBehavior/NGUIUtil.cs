/*
 * Attaches NGUI EventDelegates, named by target method, to buttons, checkboxes, toggles and
 * inputs, and MakeDelegate builds every one of them. The Set methods clear the widget's list first
 * and so replace earlier handlers. The Add methods append, so calling one twice makes a single
 * event run the method twice. Array overloads apply the same target, method and parameters to each
 * widget. The remaining helpers turn buttons on and off and pick the lit tab sprite.
 */
using System.Collections.Generic;
using UnityEngine;

// NGUI 이벤트 도우미: 메서드가 인자를 받으면 넘긴 Object 들, 없으면 위젯의 GameObject 를 넘긴다
public static class NGUIUtil
{
	static EventDelegate MakeDelegate(MonoBehaviour target, string methodName, Component widget, Object[] parameters)
	{
		EventDelegate ed = new EventDelegate(target, methodName);
		EventDelegate.Parameter[] slots = ed.parameters;
		// Fills one slot per parameter that EventDelegate found on the method; a method without
		// parameters leaves nothing to fill. Example: a method taking two Objects, called with
		// one, gets that Object first and the widget's GameObject second.
		for (int i = 0; slots != null && i < slots.Length; i++)
		{
			slots[i] = new EventDelegate.Parameter();
			slots[i].obj = (parameters != null && i < parameters.Length) ? parameters[i] : widget.gameObject;
		}
		return ed;
	}

	public static void SetEventOnClick(MonoBehaviour target, string methodName, UIButton button, params Object[] parameters)
	{
		button.onClick.Clear();
		AddEventOnClick(target, methodName, button, parameters);
	}

	/// <summary>
	/// Every button gets the same parameters array; with none passed, each button hands over its
	/// own GameObject.
	/// </summary>
	public static void SetEventOnClick(MonoBehaviour target, string methodName, UIButton[] buttons, params Object[] parameters)
	{
		foreach (UIButton button in buttons)
			SetEventOnClick(target, methodName, button, parameters);
	}

	public static void SetEventOnClick(MonoBehaviour target, string methodName, UICheckbox checkbox, params Object[] parameters)
	{
		checkbox.onClick.Clear();
		checkbox.onClick.Add(MakeDelegate(target, methodName, checkbox, parameters));
	}

	public static void AddEventOnClick(MonoBehaviour target, string methodName, UIButton button, params Object[] parameters)
	{
		button.onClick.Add(MakeDelegate(target, methodName, button, parameters));
	}

	public static void AddEventOnClick(MonoBehaviour target, string methodName, UIButton[] buttons, params Object[] parameters)
	{
		foreach (UIButton button in buttons)
			AddEventOnClick(target, methodName, button, parameters);
	}

	public static void SetEventOnChange(MonoBehaviour target, string methodName, UIToggle toggle, params Object[] parameters)
	{
		toggle.onChange.Clear();
		toggle.onChange.Add(MakeDelegate(target, methodName, toggle, parameters));
	}

	public static void SetEventOnChange(MonoBehaviour target, string methodName, UIToggle[] toggles, params Object[] parameters)
	{
		foreach (UIToggle toggle in toggles)
			SetEventOnChange(target, methodName, toggle, parameters);
	}

	public static void SetEventOnChange(MonoBehaviour target, string methodName, UICheckbox checkbox, params Object[] parameters)
	{
		checkbox.onChange.Clear();
		checkbox.onChange.Add(MakeDelegate(target, methodName, checkbox, parameters));
	}

	public static void AddEventOnChange(MonoBehaviour target, string methodName, UIInput input, params Object[] parameters)
	{
		input.onChange.Add(MakeDelegate(target, methodName, input, parameters));
	}

	public static void AddEventOnSubmit(MonoBehaviour target, string methodName, UIInput input, params Object[] parameters)
	{
		input.onSubmit.Add(MakeDelegate(target, methodName, input, parameters));
	}

	// 버튼 누름 처리: 끄면 누를 수 없고 회색
	public static void SetUIButtonEnable(UIButton button, bool enable)
	{
		button.isEnabled = enable;
	}

	public static void SetUIButtonEnable(Transform button, bool enable)
	{
		SetUIButtonEnable(button.GetComponent<UIButton>(), enable);
	}

	// 버튼 글자색: 켜면 enableColor, 끄면 회색
	public static void SetUIButtonEnable(Transform button, bool enable, Color32 enableColor)
	{
		SetUIButtonEnable(button, enable);
		UILabel label = button.GetComponentInChildren<UILabel>();
		// The first UILabel that GetComponentInChildren finds, on the button or below it; a button
		// without a label only changes its enabled state.
		if (label != null)
			label.color = enable ? (Color)enableColor : Color.grey;
	}

	// 탭 배경: 고른 것만 켜진 스프라이트
	public static void SetSwitchOfButtons(UISprite[] sprites, int selected, string onSprite, string offSprite)
	{
		// A selected index outside the array, such as -1, turns every sprite off.
		for (int i = 0; i < sprites.Length; i++)
			sprites[i].spriteName = (i == selected) ? onSprite : offSprite;
	}
}
