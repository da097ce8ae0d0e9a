/*
 * Shows a vertical list of selectable items, one button per ListPopupDataInfo entry, and reports
 * the chosen row through a callback. SetItemUsePopup does the work in a fixed order. It sizes the
 * background, allocates the per-row component arrays, clones the row template once per entry and
 * caches each clone's button, sprites and labels. It then fills in text and colors and hooks each
 * button's click. A click is matched back to its row index and passed, with that row's itemIndex,
 * to the stored DelItemSlot, and the back key acts like the cancel button while the popup is open.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Display data for one list row; isEnable decides whether the row's button can be clicked and
/// whether the given colors or plain grey are used.
/// </summary>
public class ListPopupDataInfo
{
	public string	itemName	= string.Empty;
	public int		itemIndex	= 0;

	public int		itemCount	= 0;

	public bool		isEnable	= false;

	public Color	nameColor	= Color.white;
	public Color	countColor	= Color.white;

	public ListPopupDataInfo()
	{
		itemName	= string.Empty;
		itemIndex	= 0;

		itemCount	= 0;

		isEnable	= false;

		nameColor	= Color.white;
		countColor	= Color.white;
	}
}

public class ItemUseListPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	// ui
	public UISprite sprPanelBG_ = null;
	public Transform trnTitleLbl_ = null;

	public Transform trnCancelBtn_ = null;
	public Transform trnListParent_ = null;
	public GameObject baseListObject_ = null;

	private UIButton[] _btnList;

	private UISprite[] _sprList;
	private UISprite[] _sprCount;

	private UILabel[] _lblListName;
	private UILabel[] _lblListcount;

	/// <summary>
	/// Kept from SetItemUsePopup so that a click can look up the itemIndex of the chosen row.
	/// </summary>
	private ListPopupDataInfo[] _listData;

	/// <summary>
	/// Layout sizes shared by ResizePopup and SetPopupButton; each row takes LIST_GAP units of
	/// height.
	/// </summary>
	private const float TOP_BG_HEIGH = 57f;
	private const float BOTTOM_BLANK = 100f;
	private const float LIST_GAP = 95f;

	//callBack
	private DelItemSlot _delItemSlot;
	public delegate void DelItemSlot(int itemIndex, int selectItemListIndex);

	#region E--->>> Popup Window Method
	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);
	}

	public bool OnClosedPopup()
	{
		Singleton<BackEventManager>.Instance.UnRegister(this);
		return true;
	}

	public void OnBackEvent()
	{
		// Passing null skips the button sound that a real cancel click plays.
		OnClickCancleBtn(null);
	}
	#endregion

	public void OnClickCancleBtn(GameObject callObj)
	{
		if(null != callObj)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}

		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	/// <summary>
	/// 아이템 사용 시 팝업 출력
	/// </summary>
	/// <param name="del"></param>
	/// <param name="playerCard"></param>
	public void SetItemUsePopup(DelItemSlot del, PlayerCard playerCard, ListPopupDataInfo[] infoList)
	{		
		_listData = infoList;

		// The order matters: the arrays must exist before SetPopupButton fills them, and
		// UpdateListUI writes into the components cached by SetPopupButton.
		ResizePopup(infoList.Length);
		AllocationVariable(infoList.Length);
		SetPopupButton(infoList.Length);

		UpdateListUI(infoList);
		_delItemSlot = del;
		
		for(int i = 0; i < _btnList.Length; i++)
		{
			// The handler is named by a string here, so renaming OnClickItemSlot means changing
			// this string as well.
			NGUIUtil.SetEventOnClick(this, "OnClickItemSlot", _btnList[i]);
		}
	}

	#region E--->>> Del_EventOnClick
	private void OnClickItemSlot(GameObject go)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		// 슬롯은 소팅이 바뀔일이 없기 때문에 안전하다고 판단함
		int selectIndex = 0;
		// Finds which cloned button was clicked. The index is zero-based, and EnchantUIController
		// adds one to it after the confirm popup.
		for(int i = 0; i < _btnList.Length; i++)
		{
			if(_btnList[i].gameObject == go)
			{
				selectIndex = i;
				break;
			}
		}
		_delItemSlot(_listData[selectIndex].itemIndex, selectIndex);
	}
	#endregion

	private void UpdateListUI(ListPopupDataInfo[] infoList)
	{
		string countText = string.Empty;

		for(int i = 0; i < infoList.Length; i++)
		{
			_lblListName[i].text = infoList[i].itemName;
			
			// Counts above 99 show a localized text instead of the number.
			if(infoList[i].itemCount > 99)	// 99개 초과
			{
				countText = UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_OWN");
			}
			else
			{
				countText = infoList[i].itemCount.ToString();
			}
			_lblListcount[i].text = countText;

			UpdateButtonEnable(i, infoList[i].isEnable, infoList[i].nameColor, infoList[i].countColor);
		}
	}

	/// <summary>
	/// 팝업 리스트 카운트만큼 팝업 찍기
	/// </summary>
	/// <param name="listCount"></param>
	private void SetPopupButton(int listCount)
	{
		GameObject go = null;
		for(int i = 0; i < listCount; i++)
		{
			// Each row sits LIST_GAP below the previous one, so with 3 rows they land at y = 0,
			// -95 and -190, and the cancel button below them at -285.
			go = Instantiate(baseListObject_) as GameObject;
			go.transform.parent = trnListParent_;
			go.transform.localPosition = new Vector3(0f, -LIST_GAP * i, 0f);
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;

			SetButtonVarialbe(go, i);
		}

		// The template is destroyed once it has been cloned, so only the clones remain under the
		// list parent.
		DestroyObject(baseListObject_);

		Vector3 dist = new Vector3(0f, -LIST_GAP * listCount, 0f);
		trnCancelBtn_.localPosition = dist;
	}

	/// <summary>
	/// 붙여서 팝업 찍어낸 부분에 대한 Transform 값 세팅
	/// </summary>
	/// <param name="obj"></param>
	private void SetButtonVarialbe(GameObject obj, int index)
	{
		Transform trnButton = null;
		Transform trnMain = null;
		Transform trnCount = null;

		// Each row clone must have the child path Button/Main with SpriteMain and LabelMain, and
		// Button/Count with SpriteCount and LabelCount.
		trnButton = obj.transform.FindChild("Button").transform;
		trnMain = trnButton.FindChild("Main").transform;
		trnCount = trnButton.FindChild("Count").transform;

		// Button
		_btnList[index] = trnButton.GetComponent<UIButton>();

		// Main
		_sprList[index] = trnMain.FindChild("SpriteMain").GetComponent<UISprite>();
		_sprCount[index] = trnCount.FindChild("SpriteCount").GetComponent<UISprite>();

		_lblListName[index] = trnMain.FindChild("LabelMain").GetComponent<UILabel>();
		_lblListcount[index] = trnCount.FindChild("LabelCount").GetComponent<UILabel>();
	}

	/// <summary>
	/// 배열 메모리 확보
	/// </summary>
	/// <param name="size"></param>
	private void AllocationVariable(int size)
	{
		_btnList = new UIButton[size];
		
		_sprList = new UISprite[size];
		_sprCount = new UISprite[size];

		_lblListcount = new UILabel[size];
		_lblListName = new UILabel[size];
	}



	/// <summary>
	/// 동적으로 팝업 변경
	/// 기본 리스트 팝업 5 일 때 기준으로 찍힌다
	/// </summary>
	/// <param name="listCount"></param>
	private void ResizePopup(int listCount)
	{
		// Popup Background
		int bgHeight = 0;
		// For 5 rows, listHeight is 475 and bgHeight is 57 + 475 + 100 = 632. The title is placed
		// 316 - 28.5 = 287.5 up, the middle of the 57-high top band. The list starts at 316 - 57 -
		// 47.5 = 211.5, the middle of the first 95-high row slot.
		float listHeight = LIST_GAP * listCount;
		bgHeight = (int)(TOP_BG_HEIGH + listHeight + BOTTOM_BLANK);
		sprPanelBG_.height = bgHeight;

		// Title
		float titleOffset= (bgHeight * 0.5f) - 28.5f;
		trnTitleLbl_.transform.localPosition = new Vector3(0f, titleOffset, 0f);

		// List Start
		float listOffset = (bgHeight * 0.5f) - TOP_BG_HEIGH - 47.5f;
		trnListParent_.transform.localPosition = new Vector3(0f, listOffset, 0f);
	}

	/// <summary>
	/// 버튼 상황별로 색상 처리
	/// </summary>
	/// <param name="buttonIndex"></param>
	/// <param name="isEnable"></param>
	/// <param name="nameColor"></param>
	/// <param name="countColor"></param>
	private void UpdateButtonEnable(int buttonIndex, bool isEnable, Color nameColor, Color countColor)
	{
		// A disabled row turns all of its sprites and labels grey, ignoring the row's own colors.
		_btnList[buttonIndex].isEnabled = isEnable;

		if(isEnable)
		{
			_sprCount[buttonIndex].color = Color.white;
			_sprList[buttonIndex].color = Color.white;

			_lblListName[buttonIndex].color = nameColor;
			_lblListcount[buttonIndex].color = countColor;
		}
		else
		{
			_sprCount[buttonIndex].color = Color.grey;
			_sprList[buttonIndex].color = Color.grey;

			_lblListName[buttonIndex].color = Color.grey;
			_lblListcount[buttonIndex].color = Color.grey;
		}
	}
}
