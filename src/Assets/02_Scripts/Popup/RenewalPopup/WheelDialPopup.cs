/*
 * Shows a list of strings as a vertical wheel in a scroll view, lets the user pick one row, and
 * reports the choice through a callback. SetWheelDialPopupInfo stores the strings, sizes the
 * scroll content, builds or reuses one row object per string, and scrolls to the input index. Each
 * frame, Update clamps the scroll position and turns it into the highlighted index. Clicking a row
 * springs the view to that row. OK reports the highlighted index, while Cancel or the back key
 * report the original input index, and each of these closes the popup through PopupControl.
 */
using System.Collections.Generic;
using UnityEngine;

public class WheelDialPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	//------------------------------------------------------------
	//	InspectorControl
	//------------------------------------------------------------
	public GameObject baseListObject_;
	public GameObject scrollViewObj_;

	public Transform scrollViewParent_;
	public Transform viewGrid_;

	public UIPanel scrollViewPanel_;
	public UISprite dummySprite_;

	//------------------------------------------------------------
	//	Delegate
	//------------------------------------------------------------
	public delegate void Delegate_ConfirmBtn(int orderBy, int outputIndex);
	/// <summary>
	/// Receives the orderBy value passed through unchanged, plus either the chosen or the original
	/// index.
	/// </summary>
	private Delegate_ConfirmBtn _delConfirmBtn;

	private string[] _listString;
	/// <summary>
	/// Row pool that only grows; rows beyond the current list are deactivated, and wheelListLabel
	/// holds each row's label at the same index.
	/// </summary>
	private List<GameObject> wheelListObject = new List<GameObject>(); 
	private List<UILabel> 	 wheelListLabel  = new List<UILabel>();

	/// <summary>
	/// Vertical distance between rows and also the scroll distance for one selection step.
	/// </summary>
	private float _listObjectGapY = 68.0f;
	private int _selectIndex;
	private int _curPassCount;
	private int _prePassCount;

	private float _listObjectStartY;
	private float _scrollMaxY;

	private int _orderByIndex;
	private int _inputIndex;

	private Color32 whiteColor	= new Color32(255, 255, 255, 255);
	private Color32 grayColor 	= new Color32(255, 255, 255, 125);
	//------------------------------------------------------------
	//	Method of IBackEventListener
	//------------------------------------------------------------
	public void OnOpenedPopup(GameObject popup)
	{
		// Registers for the back key while the popup is open; OnClosedPopup unregisters it.
		BackEventManager.Instance.Register(this);
	}

	public bool OnClosedPopup()	// true : 닫는다, false : 닫지 않는다
	{
		BackEventManager.Instance.UnRegister(this);

		return true;
	}

	public void OnBackEvent()
	{
		ClickCancelBtn ();
	}

	public void Update()
	{
		// Frames that needed clamping skip the index update.
		if (CheckScrollRange() == false) return;

		// Rounds the scroll offset to the nearest row: y = 100 gives (100 + 34) / 68 = 1.97,
		// truncated to 1, while y = 102 gives exactly 2.
		_curPassCount = (int)((scrollViewParent_.localPosition.y + _listObjectGapY * 0.5f) / _listObjectGapY);

		if (_prePassCount != _curPassCount)
		{
			SwitchActiveLabel(_curPassCount);

			_prePassCount = _curPassCount;
			_selectIndex  = _curPassCount;
		}
	}

	//------------------------------------------------------------
	//	Set control
	//------------------------------------------------------------
	public void SetWheelDialPopupInfo(string[] tempStr, int orderBy, int inputIndex, Delegate_ConfirmBtn fct)
	{
		_listString  = tempStr;
		_inputIndex  = inputIndex;
		_orderByIndex = orderBy;
		_selectIndex = inputIndex;

		// e.g. five strings allow scrolling from 0 to 4 * 68 = 272, so the last row can reach the
		// center.
		_scrollMaxY = (_listString.Length - 1) * _listObjectGapY;

		scrollViewParent_.localPosition = Vector3.zero;
		scrollViewPanel_.clipOffset		= Vector2.zero;

		dummySprite_.height = (int)(_listObjectGapY * (_listString.Length - 1) + scrollViewPanel_.GetViewSize().y);	// 밑에 여유분이 조금 있기 때문에 넉넉히 계산

		SetListObjectInfo();

		_delConfirmBtn = fct;
	}

	//------------------------------------------------------------
	//	Click control
	//------------------------------------------------------------
	public void ClickListObject(GameObject callObj)
	{
		// Each row's name is its pool index, set when the row is instantiated, so parsing the name
		// recovers the list index.
		int index = int.Parse(callObj.name);

		if (index == _selectIndex) return;

		_selectIndex = index;
		// Rows sit at y = _listObjectStartY - 68 * index, so springing to the negated position
		// brings that row to the center, and Update moves the highlight as the view travels.
		SpringPanel.Begin(scrollViewObj_, -wheelListObject[index].transform.localPosition, 10f);
	}

	public void ClickOKBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		if (_delConfirmBtn != null)
		{
			// 선택한 값이 있을 경우
			if (_selectIndex < _listString.Length)
			{
				_delConfirmBtn (_orderByIndex, _selectIndex);
			}
		}

		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	public void ClickCancelBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		if (_delConfirmBtn != null)
		{
			// Cancel reports the index the popup was opened with, whatever row is currently
			// highlighted.
			if (_selectIndex < _listString.Length)
			{
				_delConfirmBtn (_orderByIndex, _inputIndex);
			}
		}

		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	//------------------------------------------------------------
	//	Private
	//------------------------------------------------------------
	private void SetListObjectInfo()
	{
		// Creates only the rows the pool lacks; e.g. three pooled rows and five strings
		// instantiate rows 3 and 4.
		if (wheelListObject.Count < _listString.Length)
		{
			GameObject baseObj = null;
			UILabel    baseObjLabel = null;
			for (int i = wheelListObject.Count; i < _listString.Length; i++)
			{
				baseObj = Instantiate(baseListObject_) as GameObject;
				baseObj.transform.parent = viewGrid_;
				
				baseObj.transform.localRotation = Quaternion.identity;
				baseObj.transform.localScale    = Vector3.one;
				baseObj.name = i.ToString();

				baseObjLabel = baseObj.transform.FindChild("Label").GetComponent<UILabel>();
				wheelListLabel.Add(baseObjLabel);
				wheelListObject.Add(baseObj);
			}
		}


		for (int i = 0; i < wheelListObject.Count; i++)
		{
			if (i < _listString.Length)
			{
				wheelListObject[i].SetActive(true);
				wheelListObject[i].transform.localPosition = new Vector3(0.0f, _listObjectStartY + (_listObjectGapY * -i), 0.0f);
				wheelListLabel[i].text = _listString[i];
				wheelListLabel[i].MakePixelPerfect();
			}
			else
			{
				wheelListObject[i].SetActive(false);
			}
		}

		// Centers the initially selected row and moves the clip offset by the opposite amount, so
		// the panel's visible area follows the content.
		float posY = _selectIndex * _listObjectGapY;

		scrollViewParent_.localPosition = new Vector3(0.0f, posY, 0.0f);
		scrollViewPanel_.clipOffset   = new Vector2(0.0f, -posY);
		SwitchActiveLabel(_selectIndex);
	}

	private void SwitchActiveLabel(int index)
	{
		// The selected row's label is opaque white, and every other row's label is
		// half-transparent at alpha 125.
		for (int i = 0; i < wheelListLabel.Count; i++)
		{
			if (i == index) wheelListLabel[i].color = whiteColor;
			else		wheelListLabel[i].color = grayColor;
		}
	}

	////////////////////////////////////////////////////////////////
	// 범위 체크 컨트롤

	private bool CheckScrollRange()
	{
		// Keeps the scroll position between 0 and _scrollMaxY, resets the clip offset to match,
		// and returns false whenever it had to clamp.
		if (scrollViewParent_.localPosition.y < 0.0f)
		{
			scrollViewParent_.localPosition = Vector3.zero;
			scrollViewPanel_.clipOffset     = Vector2.zero;
			return false;
		}
		else if (scrollViewParent_.localPosition.y > _scrollMaxY)
		{
			scrollViewParent_.localPosition = new Vector3(0.0f, _scrollMaxY, 0.0f);
			scrollViewPanel_.clipOffset     = new Vector2(0.0f, -_scrollMaxY);
			return false;
		}		
		return true;
	}
}
