/*
 * Drives a card-fusion screen with two panels: a fusion panel of nine slots and a selection panel
 * listing the reserve cards that can be fused. Cards are picked either by toggling rows in the
 * selection list, which edits a working copy that replaces the fused list only on Okay, or by
 * auto-fill, which takes cards by per-grade quotas. The fusion button walks a chain of
 * confirmation popups for rare cards, tradeable upper cards, preservation items, gem-paid lucky
 * fusion and lucky items, and that chain ends in a RECYCLE_CARD request. The response updates
 * jewels, removes the consumed cards, adds the new card, opens the result popup and then empties
 * the slots. Nearly every change ends in RefreshFusionPanel, which redraws slots, buttons, counts
 * and gem-cost digits from _cardList.
 */
using MaGuPacketLib;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamInfoFusionRoot : UnityBehaviour, IResponseReceiver
{
	public UIListView listView;

	public CardFusionPopup fusionRoulettePopup;

	public Transform fusionSlotRootParent_;

	public GameObject baseCardParent_;

	/// <summary>
	/// Index 0 is the fusion panel and index 1 is the selection panel, matching ePanel;
	/// ClickSelectOKCancel and OpenCardSelectPopup swap which one is active.
	/// </summary>
	public GameObject[] panel_;

	/// <summary>
	/// Backgrounds of the two sort buttons: index 0 is the batter/pitcher sort and index 1 is the
	/// second sort. ChangeSortBtnBGState indexes sortBtnLabel_ in step with this array.
	/// </summary>
	public UISprite[] sortBtnBG_;

	public UILabel[] sortBtnLabel_;

	public GameObject mainButtonEffect;

	public UIButton mainFusionBtn_;

	public GameObject tabPlease_;

	public UILabel fPanelEmptySlotBtnLabel_;

	public UILabel fPanelAutoPackBtnLabel_;

	public UISprite fPanelEmptySlotBtnBG_;

	public UISprite fPanelAutoPackBtnBG_;

	public UILabel autoPackNormalLabel_;

	public UILabel autoPackSpecialLabel_;

	public UILabel autoPackRareLabel_;

	public UILabel fusionGuideLabel_;

	public UISprite fusionGuideSprite_;

	public UILabel cashItemNameLbl_;

	public UILabel cashItemCountLbl_;

	public UISprite cashItemIconLbl_;

	public UILabel jewelReserveCountLbl_;

	public Transform luckyFusionSlot_;

	public GameObject luckyFusionCheckBox_;

	/// <summary>
	/// Digit sprites for the gem cost of lucky fusion: index 0 is units, 1 is tens and 2 is
	/// hundreds, filled by UpdateLuckyFusionNeedJewel.
	/// </summary>
	public UISprite[] needJewelCountSpr_;

	private const int FUSION_CARD_COUNT_MIN = 3;

	/// <summary>
	/// Auto-fill quotas per grade. They start at nine normal cards and no special or rare cards,
	/// and they change only through UpdateAutoPackInfoLabel.
	/// </summary>
	private int _autoPackNormalCount = 9;

	private int _autoPackRareCount;

	private int _autoPackSpecialCount;

	/// <summary>
	/// Rows shown in the selection list view, rebuilt by RefreshScrollView; OnUpdateItem and
	/// OnGetItemCount read it by row index.
	/// </summary>
	private List<PlayerCard> _refCardList = new List<PlayerCard>();

	/// <summary>
	/// These three arrays hold the nine fusion slot parents, the card objects inside them and their
	/// CardObjectBase components, all built by CreateFusionSlot and indexed by slot position.
	/// </summary>
	private Transform[] _fusionSlotParent;

	private GameObject[] _fusionSlotCard;

	private CardObjectBase[] _fusionSlotCardClass;

	private GameObject _wheelDialPopupObj;

	private WheelDialPopup _wheelDialPopupClass;

	private ToolTipPopup _toolTip;

	private FusionAutoPackOptionPopup _autoPackOptionPopup;

	/// <summary>
	/// The cards actually queued for fusion; the request, slot display, costs and result are all
	/// built from this list.
	/// </summary>
	private FusionCardList _cardList;

	/// <summary>
	/// Working copy edited while the selection panel is open; it is cloned from _cardList on open
	/// and copied back only when Okay is pressed.
	/// </summary>
	private FusionCardList _cardListForSelect;

	/// <summary>
	/// Set by OnFusion from the chosen use type and handed to the result popup in ShowFusionResult,
	/// so it must survive until the response arrives.
	/// </summary>
	private FusionUtil.eFusionPreservationType _preservationType;

	private TeamInfoCommonMenuR _teamInfoCommonMenuR;

	private eFusionSort0 _sortFirst;

	private CardSortUtil.eSortType _sortSecond;

	private int _wheelDialPopupIndex;

	private bool _isInit;

	private string[] _firstSortStrArr;

	private string[] _secondSortStrArr;

	private Color32 _colorBlack = new Color32(37, 40, 43, byte.MaxValue);

	private Color32 _colorWhite = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);

	private Dictionary<int, int> _backupFixedCard = new Dictionary<int, int>();

	/// <summary>
	/// True while the list shows batters; it picks the card type for sorting, for the second sort's
	/// string list and for the fusion-enable list.
	/// </summary>
	private bool _isBatter = true;

	private GameObject _luckyFusionCheckEff;

	public void Awake()
	{
		// The order must match eFusionSort0 (BATTER is 0, PITCHER is 1), because _sortFirst is
		// used directly as an index into this array.
		_firstSortStrArr = new string[2]
		{
			UnitySingleton<StringManager>.Instance.Get("TEXT_BATTER"),
			UnitySingleton<StringManager>.Instance.Get("TEXT_PITHCER")
		};
	}

	public void OnDestroy()
	{
		// Skipped during application quit, when the singletons may already be torn down.
		if (!AppManager.IsQuit)
		{
			UnitySingleton<IndigatorManager>.Instance.UnRegister(RequestType.RECYCLE_CARD);
			UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
		}
	}

	public void Start()
	{
		// Registration must come before any request is sent, or the RECYCLE_CARD response would
		// not reach OnResponse.
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECYCLE_CARD);
		SceneInit();
		// A null caller means no sound and no copy-back: this just shows the fusion panel and does
		// the first RefreshFusionPanel.
		ClickSelectOKCancel(null);
	}

	public void OnResponse(ResponsePacket resPacket)
	{
		// Set for every response before the type filter, so the sliding user info redraws even for
		// other requests.
		Singleton<SlidingUserInfo>.Instance.NeedPanelUpdate = true;
		if (resPacket.reqType != RequestType.RECYCLE_CARD)
		{
			return;
		}
		WebResRecycleCard webResRecycleCard = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecycleCard>(resPacket);
		if (webResRecycleCard != null)
		{
			// Zero means success. Codes 1 to 6 each have their own message, and any other code
			// falls back to the generic 255 message; no cards are removed on failure.
			if (webResRecycleCard.nResultCode != 0)
			{
				switch (webResRecycleCard.nResultCode)
				{
				case 1:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_1"));
					break;
				case 2:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_2"));
					break;
				case 3:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_3"));
					break;
				case 4:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_4"));
					break;
				case 5:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_5"));
					break;
				case 6:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_6"));
					break;
				default:
					UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("RECYCLECARD_RESULTCODE_255"));
					break;
				}
			}
			else
			{
				// The server's remaining gem count replaces the local value before
				// ShowFusionResult, so the jewel label refreshed afterwards shows the spent
				// amount.
				UnitySingleton<Session>.Instance.LoginUser.jewel = webResRecycleCard.gemLeft;
				ShowFusionResult(webResRecycleCard);
			}
		}
	}

	/// <summary>
	/// Called by the list view for each row object it creates; it makes the row clickable,
	/// draggable for scrolling, and sizes the collider from the given size and offset.
	/// </summary>
	public void OnMakeBtnObj(GameObject callObj, Vector3 colSize, Vector3 center)
	{
		UIButton uIButton = callObj.GetComponent<UIButton>();
		if (uIButton == null)
		{
			uIButton = callObj.AddComponent<UIButton>();
		}
		// The handler is bound by method name, so renaming ClickReserveCard silently breaks row
		// clicks; the row object itself is passed as the single parameter.
		EventDelegate item = new EventDelegate(this, "ClickReserveCard");
		item.parameters[0].obj = callObj;
		uIButton.onClick.Add(item);
		if (callObj.GetComponent<UIDragScrollView>() == null)
		{
			callObj.AddComponent<UIDragScrollView>();
		}
		BoxCollider boxCollider = callObj.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			boxCollider = callObj.AddComponent<BoxCollider>();
		}
		boxCollider.size = colSize;
		// The offset is negated so the collider lines up with the row's visual instead of being
		// shifted by it.
		boxCollider.center = -center;
	}

	/// <summary>
	/// Rows are reused, so each refresh rebinds the card by slot index and resets the overlay from
	/// the current selection copy rather than trusting the old state.
	/// </summary>
	public void OnUpdateItem(int index, GameObject go)
	{
		CardObjectBase component = go.GetComponent<CardObjectBase>();
		component.CheckFreeEliteSpr = true;
		component.SlotIndex = _refCardList[index].slotIdx;
		if (_cardListForSelect.IsInList(component.SlotIndex, component.CardIndex))
		{
			component.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_SELECT);
		}
		else
		{
			component.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_BASIC);
		}
	}

	public int OnGetItemCount()
	{
		return _refCardList.Count;
	}

	public void ClickEmptyFusionSlot(GameObject callObj = null)
	{
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}
		// Only the fused list is cleared; the selection copy is rebuilt from it the next time the
		// selection panel opens.
		_cardList.Clear();
		RefreshFusionPanel();
	}

	public void ClickPackOption()
	{
		_toolTip.ForceQuit();
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		CloseTopCommonSubMenu();
		_autoPackOptionPopup = (UnitySingleton<PopupControl>.Instance.Open<FusionAutoPackOptionPopup>("FusionAutoPackOptionPopup") as FusionAutoPackOptionPopup);
		// The popup opens with the current quotas; the values come back into this class through
		// UpdateAutoPackInfoLabel.
		_autoPackOptionPopup.SetOptionValue(_autoPackNormalCount, _autoPackSpecialCount, _autoPackRareCount);
	}

	public void ClickAutoPackButton(GameObject callObj)
	{
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}
		// The button's object name chooses batters or pitchers; any other name only refreshes the
		// panel.
		if (callObj.name == "BatterAuto")
		{
			AutoFillFusionCard(true);
		}
		else if (callObj.name == "PitcherAuto")
		{
			AutoFillFusionCard(false);
		}
		RefreshFusionPanel();
	}

	/// <summary>
	/// The first step of the fusion chain: at least three cards are required, a user whose age
	/// field is under 12 gets a shutdown message, and two or more rare cards ask for confirmation
	/// before OnFusionMessage1.
	/// </summary>
	public void ClickMainFusionButton()
	{
		_toolTip.ForceQuit();
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		CloseTopCommonSubMenu();
		if (_cardList.Count < 3)
		{
			return;
		}
		if (UnitySingleton<Session>.Instance.LoginUser.age < 12)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_SHUTDOWN"));
		}
		else if (_cardList.GetRareCardCount() >= 2)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_0"), OnFusionMessage1);
		}
		else
		{
			OnFusionMessage1();
		}
	}

	/// <summary>
	/// Slot objects are named by their index in CreateFusionSlot, which is what int.Parse reads. An
	/// occupied slot asks to unregister its card, while an empty slot opens the selection panel.
	/// </summary>
	public void ClickFusionSlot(GameObject callObj)
	{
		_toolTip.ForceQuit();
		CloseTopCommonSubMenu();
		int num = int.Parse(callObj.name);
		if (_fusionSlotCard[num].activeSelf)
		{
			PlayerCard playerCard = _cardList.Get(num);
			if (playerCard != null)
			{
				string popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_POPUP_CARD_UNREGISTER");
				// The card is passed as the popup's parameter so OnButtonFusionSlotUnregister
				// receives the exact instance to delete.
				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(popupMsg, playerCard.basicInfo.index, OnButtonFusionSlotUnregister, null, playerCard);
			}
		}
		else
		{
			StartCoroutine(OpenCardSelectPopup());
		}
	}

	/// <summary>
	/// Toggles a reserve row in the selection copy, keyed by slot index and card index. New picks
	/// are refused once nine are selected, matching the nine fusion slots.
	/// </summary>
	public void ClickReserveCard(GameObject callObj)
	{
		CloseTopCommonSubMenu();
		int num = int.Parse(callObj.name);
		CardObjectBase component = callObj.GetComponent<CardObjectBase>();
		if (_cardListForSelect.IsInList(component.SlotIndex, component.CardIndex))
		{
			component.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_BASIC);
			_cardListForSelect.DeleteCard(component.SlotIndex, component.CardIndex);
		}
		else if (_cardListForSelect.Count < 9)
		{
			_cardListForSelect.AddCard(UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(component.SlotIndex) as PlayerCard);
			component.SetOverlayImage(CardObjectUtil.eOverlayImage.CARDPROP_SELECT);
		}
	}

	/// <summary>
	/// Okay copies the selection into _cardList; any other caller, including null from Start and
	/// CloseSelectPopup, discards the selection edits and only returns to the fusion panel.
	/// </summary>
	public void ClickSelectOKCancel(GameObject callObj)
	{
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}
		panel_[0].SetActive(true);
		panel_[1].SetActive(false);
		if (callObj != null && callObj.name == "Okay")
		{
			if (_cardListForSelect.Count > 9)
			{
				return;
			}
			_cardList.Clone(_cardListForSelect);
		}
		RefreshFusionPanel();
	}

	/// <summary>
	/// The button's object name is the sort index (0 for batter/pitcher, 1 for the second sort).
	/// The wheel popup reports back through OnDel_SortComplete with that index as orderBy.
	/// </summary>
	public void ClickSortBtn(GameObject callObj)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		_wheelDialPopupIndex = int.Parse(callObj.name);
		CloseTopCommonSubMenu();
		ChangeSortBtnBGState(eSortBtnState.ONPRESS, _wheelDialPopupIndex);
		IPopupWindow popupWindow = UnitySingleton<PopupControl>.Instance.Open<WheelDialPopup>("WheelDialPopup");
		_wheelDialPopupClass = (popupWindow as WheelDialPopup);
		_wheelDialPopupObj = _wheelDialPopupClass.gameObject;
		if (_wheelDialPopupIndex == 0)
		{
			_wheelDialPopupClass.SetWheelDialPopupInfo(_firstSortStrArr, _wheelDialPopupIndex, (int)_sortFirst, OnDel_SortComplete);
			return;
		}
		// The second sort's options differ for batters and pitchers. The popup starts on the entry
		// whose text matches the current label, or on entry 0 if none matches.
		if (_isBatter)
		{
			_secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
		}
		else
		{
			_secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
		}
		int scrollIndexFromSortValue = GetScrollIndexFromSortValue(sortBtnLabel_[1].text);
		_wheelDialPopupClass.SetWheelDialPopupInfo(_secondSortStrArr, _wheelDialPopupIndex, scrollIndexFromSortValue, OnDel_SortComplete);
	}

	/// <summary>
	/// Gem-paid lucky fusion cannot be turned on while the user owns lucky fusion items. In that
	/// case the box stays off and a message explains why; otherwise the box toggles and the cost
	/// digits update.
	/// </summary>
	public void ClickLuckyFusionCheckBox(GameObject go)
	{
		if (!luckyFusionCheckBox_.activeSelf && UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.FUSION_LUCKY) > 0)
		{
			luckyFusionCheckBox_.SetActive(false);
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_NOT_USE_ON_LUCKY_FUSION"), null, null, true);
		}
		else
		{
			luckyFusionCheckBox_.SetActive(!luckyFusionCheckBox_.activeSelf);
			if (luckyFusionCheckBox_.activeSelf)
			{
				ForceCloseLuckyFusionCheckEffect();
				// Started by name so ForceCloseLuckyFusionCheckEffect can stop it with
				// StopCoroutine(string); a running effect is stopped first so the two-second timer
				// restarts.
				StartCoroutine("ShowLuckyFusionCheckEffect");
			}
			UpdateLuckyFusionNeedJewel(GetLuckyFusionNeedJewel());
		}
	}

	public void ClickLuckyFusionToolTip(GameObject go)
	{
		string basicText = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_TOOLTIP_JEWEL");
		_toolTip.ShowBasicText(go.transform, basicText);
	}

	/// <summary>
	/// Second step of the chain: if the list holds a tradeable card above rare, the user confirms
	/// before OnFusionMessage2. The count is checked again because the list may have changed while
	/// a popup was open.
	/// </summary>
	public void OnFusionMessage1(object data = null)
	{
		if (_cardList.Count < 3)
		{
			return;
		}
		if (_cardList.HasTradeableUpperRareCard)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_1"), OnFusionMessage2);
		}
		else
		{
			OnFusionMessage2();
		}
	}

	/// <summary>
	/// Third step: finds which preservation item type applies to the list. With none (type 0) or
	/// none owned, it goes straight on to OnFusionMessage3; otherwise it shows a popup naming the
	/// item for that type.
	/// </summary>
	public void OnFusionMessage2(object data = null)
	{
		if (_cardList.Count < 3)
		{
			return;
		}
		int preservationCardUseType = _cardList.GetPreservationCardUseType();
		if (preservationCardUseType == 0 || FusionUtil.GetRemainCountPreservation(preservationCardUseType) == 0)
		{
			OnFusionMessage3(preservationCardUseType);
			return;
		}
		int num = 0;
		string popupMsg = string.Empty;
		// Item card indices shown on the popup. When AppManager.IsTaiwan is set, they are replaced
		// by table lookups by item feature.
		int itemCardIndex = 611331;
		int itemCardIndex2 = 611336;
		int itemCardIndex3 = 611338;
		int itemCardIndex4 = 624005;
		int itemCardIndex5 = 0;
		if (AppManager.IsTaiwan)
		{
			itemCardIndex = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.FUSION_PRESERVATION_RARE);
			itemCardIndex2 = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.FUSION_PRESERVATION_LEGEND);
			itemCardIndex4 = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.FUSION_PRESERVATION_BLACK);
			itemCardIndex3 = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.FUSION_PRESERVATION_ELITE);
			itemCardIndex5 = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.FUSION_PRESERVATION_ELITEPOINT);
		}
		if (preservationCardUseType == 2)
		{
			num = itemCardIndex;
			popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_RARE");
		}
		else if (preservationCardUseType == 3)
		{
			num = itemCardIndex2;
			popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_LEGEND");
		}
		else if (preservationCardUseType == 4)
		{
			num = itemCardIndex3;
			popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_ELITE");
		}
		else if (preservationCardUseType == 5)
		{
			num = itemCardIndex5;
			popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_ELITE_EP");
		}
		else if (preservationCardUseType == 6)
		{
			num = itemCardIndex4;
			popupMsg = UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_BLACK");
		}
		// When the type is not mandatory, No continues without the item through OnFusionMessage3.
		// When it is mandatory, No has no callback, so the fusion stops there.
		if (!FusionUtil.IsMustUsePreservationType(preservationCardUseType))
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(popupMsg, num, OnFusionMessage3UsePreservation, OnFusionMessage3, preservationCardUseType, preservationCardUseType);
		}
		else
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(popupMsg, num, OnFusionMessage3UsePreservation, null, preservationCardUseType);
		}
	}

	/// <summary>
	/// Called when the user accepts the preservation item; data is the preservation use type. With
	/// gem lucky fusion checked, one more confirmation is needed, otherwise the request goes out at
	/// once.
	/// </summary>
	public void OnFusionMessage3UsePreservation(object data)
	{
		int num = (int)data;
		string popupMsg = string.Empty;
		if (luckyFusionCheckBox_.activeSelf)
		{
			switch ((MaGuPacketLib.Enum.eRecycleUseType)num)
			{
			case MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_BLACK:
			{
				popupMsg = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_USE_BLACK");
				// For the black type, the Yes path goes through OnFusionMessage5, which unticks
				// the gem box before fusing, so this request is sent without gems.
				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(popupMsg, OnFusionMessage5, null, num);
				break;
			}
			case MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_KEEP:
			case MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_LEGEND_KEEP:
			case MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_ELITE_KEEP:
			case MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_EPELITE_KEEP:
			{
				// For the keep types, the message quotes the gem cost and the request keeps the
				// preservation type with useGem taken from the still-ticked box.
				int luckyFusionNeedJewel = GetLuckyFusionNeedJewel();
				popupMsg = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_USE_JEWEL_FUSION"), luckyFusionNeedJewel);
				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(popupMsg, OnFusion, null, num);
				break;
			}
			}
		}
		else
		{
			OnFusion(num);
		}
	}

	/// <summary>
	/// Path without a preservation item. With gem lucky fusion checked, it checks the jewel balance
	/// against the cost and asks for confirmation with use type NONE; otherwise OnFusionMessage4
	/// decides between a lucky item and a plain fusion.
	/// </summary>
	public void OnFusionMessage3(object data = null)
	{
		if (luckyFusionCheckBox_.activeSelf)
		{
			int num = (int)UnitySingleton<Session>.Instance.LoginUser.jewel;
			int luckyFusionNeedJewel = GetLuckyFusionNeedJewel();
			if (num < luckyFusionNeedJewel)
			{
				string popupMsg = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_NEED_JEWEL");
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(popupMsg, null, null, true);
			}
			else
			{
				string popupMsg2 = string.Empty;
				Card.eGrade highstGradeOfCardList = _cardList.GetHighstGradeOfCardList();
				// Lists whose highest grade is Elite or above get the black-worded message; both
				// messages quote the same cost from GetLuckyFusionNeedJewel.
				if (highstGradeOfCardList >= Card.eGrade.Elite)
				{
					popupMsg2 = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_LUCKY_BLACK"), GetLuckyFusionNeedJewel());
				}
				else
				{
					popupMsg2 = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_LUCKY_JEWEL"), GetLuckyFusionNeedJewel());
				}
				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(popupMsg2, OnFusion, null, MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_NONE);
			}
		}
		else
		{
			OnFusionMessage4(data);
		}
	}

	public void OnFusionMessage4(object data = null)
	{
		// Owning lucky fusion items makes the request use type LUCKY; otherwise it is NONE.
		if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.FUSION_LUCKY) > 0)
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_3_0"), OnFusion, null, MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_LUCKY);
		}
		else
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("FUSION_MESSAGE_3_1"), OnFusion, null, MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_NONE);
		}
	}

	public void OnFusionMessage5(object data)
	{
		// The box is ticked here, so this call turns it off before OnFusion reads it for useGem.
		ClickLuckyFusionCheckBox(null);
		OnFusion(data);
	}

	/// <summary>
	/// Last step: data is the recycle use type, which is mapped to the preservation type kept for
	/// the result popup. It then sends the slot and card indices of every queued card; the guard
	/// repeats the three-card minimum.
	/// </summary>
	public void OnFusion(object data)
	{
		if (_cardList.Count >= 3)
		{
			MaGuPacketLib.Enum.eRecycleUseType eRecycleUseType = (MaGuPacketLib.Enum.eRecycleUseType)(int)data;
			_preservationType = FusionUtil.eFusionPreservationType.PreservationType_NONE;
			if (eRecycleUseType == MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_KEEP)
			{
				_preservationType = FusionUtil.eFusionPreservationType.PreservationType_RARE;
			}
			else if (eRecycleUseType == MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_LEGEND_KEEP)
			{
				_preservationType = FusionUtil.eFusionPreservationType.PreservationType_LEGEND;
			}
			else if (eRecycleUseType == MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_ELITE_KEEP)
			{
				_preservationType = FusionUtil.eFusionPreservationType.PreservationType_ELITE;
			}
			else if (eRecycleUseType == MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_EPELITE_KEEP)
			{
				// Both elite keep variants map to the same elite preservation type.
				_preservationType = FusionUtil.eFusionPreservationType.PreservationType_ELITE;
			}
			else if (eRecycleUseType == MaGuPacketLib.Enum.eRecycleUseType.RecycleUseType_BLACK)
			{
				_preservationType = FusionUtil.eFusionPreservationType.PreservationType_BLACK;
			}
			WebReqRecycleCard webReqRecycleCard = new WebReqRecycleCard();
			webReqRecycleCard.m_Content.nUseType = eRecycleUseType;
			webReqRecycleCard.m_Content.SlotIdxs = new ushort[_cardList.Count];
			webReqRecycleCard.m_Content.CardIdxs = new uint[_cardList.Count];
			webReqRecycleCard.m_Content.useGem = luckyFusionCheckBox_.activeSelf;
			for (int i = 0; i < _cardList.Count; i++)
			{
				PlayerCard playerCard = _cardList.Get(i);
				if (playerCard == null)
				{
					// The arrays are sized to the list count, so a null entry leaves the remaining
					// elements at zero.
					break;
				}
				webReqRecycleCard.m_Content.SlotIdxs[i] = playerCard.slotIdx;
				webReqRecycleCard.m_Content.CardIdxs[i] = playerCard.index;
			}
			UnitySingleton<Session>.Instance.Request(RequestType.RECYCLE_CARD, webReqRecycleCard);
		}
	}

	public void OnButtonFusionSlotUnregister(object param)
	{
		PlayerCard card = (PlayerCard)param;
		_cardList.DeleteCard(card);
		RefreshFusionPanel();
	}

	/// <summary>
	/// Runs as a coroutine so the loading indicator can show for a frame before the heavier setup
	/// (atlas preload, sort, list rebuild) and hide a frame after it.
	/// </summary>
	public IEnumerator OpenCardSelectPopup()
	{
		UnitySingleton<IndigatorManager>.Instance.Show(false);
		yield return null;
		ForceCloseLuckyFusionCheckEffect();
		CardObjectUtil.PreloadPlayerCardImageAtlasReserve();
		_backupFixedCard.Clear();
		// The selection starts as a copy of the cards already queued, so they appear selected and
		// can be deselected.
		_cardListForSelect.Clone(_cardList);
		panel_[0].SetActive(false);
		panel_[1].SetActive(true);
		ChangeSortBtnBGState(eSortBtnState.NORMAL);
		sortBtnLabel_[0].text = _firstSortStrArr[(int)_sortFirst];
		sortBtnLabel_[0].MakePixelPerfect();
		if (_sortFirst == eFusionSort0.BATTER)
		{
			_secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
		}
		else
		{
			_secondSortStrArr = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT).ToArray();
		}
		// Looks up the stored second sort by its localized string; an unknown value falls back to
		// entry 0.
		int sortIndex = GetScrollIndexFromSortValue(_sortSecond);
		sortBtnLabel_[1].text = _secondSortStrArr[sortIndex];
		sortBtnLabel_[1].MakePixelPerfect();
		RefreshScrollView();
		yield return null;
		UnitySingleton<IndigatorManager>.Instance.Hide(false);
	}

	/// <summary>
	/// Sorts the reserve storage first, because the fusion-enable list is read from it afterwards
	/// and keeps that order; listView.Reset then rebuilds rows through OnGetItemCount and
	/// OnUpdateItem.
	/// </summary>
	public void RefreshScrollView()
	{
		if (_isBatter)
		{
			Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.BATTER, _sortSecond);
		}
		else
		{
			Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, CardSortUtil.CardType.PITCHER, _sortSecond);
		}
		_refCardList = FusionUtil.GetFusionEnableCardList(_isBatter);
		listView.Reset();
	}

	/// <summary>
	/// Both displays and stores the auto-fill quotas, so it is the only place the quotas change;
	/// RefreshFusionPanel passes the stored values back in only to redraw.
	/// </summary>
	public void UpdateAutoPackInfoLabel(int nVal, int sVal, int rVal)
	{
		autoPackNormalLabel_.text = nVal.ToString();
		autoPackSpecialLabel_.text = sVal.ToString();
		autoPackRareLabel_.text = rVal.ToString();
		autoPackNormalLabel_.MakePixelPerfect();
		autoPackSpecialLabel_.MakePixelPerfect();
		autoPackRareLabel_.MakePixelPerfect();
		_autoPackNormalCount = nVal;
		_autoPackSpecialCount = sVal;
		_autoPackRareCount = rVal;
	}

	/// <summary>
	/// Returns true when the selection panel was open and has been closed with its edits discarded,
	/// and false when nothing was closed.
	/// </summary>
	public bool CloseSelectPopup()
	{
		if (panel_[1].activeInHierarchy)
		{
			ClickSelectOKCancel(null);
			return true;
		}
		return false;
	}

	public void CloseTopCommonSubMenu()
	{
		if (UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive && _teamInfoCommonMenuR != null)
		{
			_teamInfoCommonMenuR.CloseSubMenu();
		}
	}

	private void RefreshSelectPanel()
	{
	}

	/// <summary>
	/// Order matters: UpdateMainFusionButton runs after UpdateFusionSlotBtn, so its count-based
	/// enabling overrides the unconditional enable there.
	/// </summary>
	private void RefreshFusionPanel()
	{
		CloseTopCommonSubMenu();
		UpdateFusionSlot();
		UpdateFusionSlotBtn();
		UpdateMainFusionButton();
		UpdateAutoPackInfoLabel(_autoPackNormalCount, _autoPackSpecialCount, _autoPackRareCount);
		UpdateFusionGuide();
		UpdateCashItemCount();
		UpdateJewelReserveCount();
		UpdateLuckyFusionSlot();
	}

	/// <summary>
	/// The first Count of the nine slots are shown and bound to the queued cards' slot indices; the
	/// rest are hidden.
	/// </summary>
	private void UpdateFusionSlot()
	{
		for (int i = 0; i < 9; i++)
		{
			if (i < _cardList.Count)
			{
				_fusionSlotCard[i].gameObject.SetActive(true);
			}
			else
			{
				_fusionSlotCard[i].gameObject.SetActive(false);
			}
		}
		for (int j = 0; j < _cardList.Count; j++)
		{
			_fusionSlotCardClass[j].SlotIndex = _cardList.Get(j).slotIdx;
		}
	}

	private void UpdateMainFusionButton()
	{
		// The effect is created once under the fusion button and then only toggled; it shows only
		// when three or more cards are queued.
		if (mainButtonEffect == null)
		{
			mainButtonEffect = (UnityEngine.Object.Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/Lobby_TeamInfoFusion_Combine_EF")) as GameObject);
			mainButtonEffect.transform.parent = mainFusionBtn_.transform;
			mainButtonEffect.transform.localPosition = Vector3.zero;
			mainButtonEffect.transform.localRotation = Quaternion.identity;
			mainButtonEffect.transform.localScale = Vector3.one;
			GameObjectUtil.SetLayerRecursively(mainButtonEffect, "UI_Effect_1");
		}
		if (_cardList.Count < 3)
		{
			mainFusionBtn_.isEnabled = false;
			mainButtonEffect.SetActive(false);
		}
		else
		{
			mainFusionBtn_.isEnabled = true;
			mainButtonEffect.SetActive(true);
			mainButtonEffect.GetComponent<Animator>().enabled = true;
		}
	}

	/// <summary>
	/// Fills empty slots from the fusion-enable list up to nine, using the per-grade quotas. If the
	/// user owns fewer tradeable rare or special cards than the quotas ask for, it shows a warning
	/// listing required and owned counts and adds nothing.
	/// </summary>
	private void AutoFillFusionCard(bool isBatter)
	{
		if (_cardList.Count >= 9)
		{
			return;
		}
		List<PlayerCard> fusionEnableCardList = FusionUtil.GetFusionEnableCardList(isBatter);
		FusionCardList fusionCardList = new FusionCardList();
		for (int i = 0; i < fusionEnableCardList.Count; i++)
		{
			if (fusionEnableCardList[i].IsTradeableCard())
			{
				fusionCardList.AddCard(fusionEnableCardList[i]);
			}
		}
		// These counts cover all tradeable fusion-enable cards, including ones already queued, not
		// what is left to add.
		int rareCardCount = fusionCardList.GetRareCardCount();
		int specialCardCount = fusionCardList.GetSpecialCardCount();
		if (rareCardCount < _autoPackRareCount || specialCardCount < _autoPackSpecialCount)
		{
			string text = UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING");
			text = text + "\n\n" + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_CONDITION") + " : ";
			if (rareCardCount < _autoPackRareCount)
			{
				text = text + (UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_RARE") + " " + _autoPackRareCount + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_COUNT") + " ");
			}
			if (specialCardCount < _autoPackSpecialCount)
			{
				text = text + (UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_SPECIAL") + " " + _autoPackSpecialCount + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_COUNT"));
			}
			text = text + "\n" + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_OWN") + " : ";
			if (rareCardCount < _autoPackRareCount)
			{
				text = text + (UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_RARE") + " " + rareCardCount + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_COUNT") + " ");
			}
			if (specialCardCount < _autoPackSpecialCount)
			{
				text = text + (UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_SPECIAL") + " " + specialCardCount + UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_COUNT"));
			}
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK(text, null, null, true);
			return;
		}
		// Takes cards in list order and skips nulls, non-tradeable cards, grades other than
		// normal, special and rare, and any grade whose quota is already met in _cardList. With
		// the default quotas 9/0/0, only normal cards are added, up to nine in total.
		for (int j = 0; j < fusionEnableCardList.Count && _cardList.Count < 9; j++)
		{
			if (fusionEnableCardList[j] == null || 
                !fusionEnableCardList[j].IsTradeableCard() ||
                (!TableManager.IsRareCard(fusionEnableCardList[j].basicInfo.lv) && 
                 !TableManager.IsSpecialCard(fusionEnableCardList[j].basicInfo.lv) && 
                 !TableManager.IsNormalCard(fusionEnableCardList[j].basicInfo.lv)) || 
                (TableManager.IsNormalCard(fusionEnableCardList[j].basicInfo.lv) && 
                 _cardList.GetNormalCardCount() >= _autoPackNormalCount) || 
                 (TableManager.IsSpecialCard(fusionEnableCardList[j].basicInfo.lv) && 
                  _cardList.GetSpecialCardCount() >= _autoPackSpecialCount) || 
                  (TableManager.IsRareCard(fusionEnableCardList[j].basicInfo.lv) && 
                   _cardList.GetRareCardCount() >= _autoPackRareCount))
			{
				continue;
			}
			_cardList.AddCard(fusionEnableCardList[j]);
		}
	}

	/// <summary>
	/// Callback from the wheel popup. orderBy 0 changes batter/pitcher and resets the second sort
	/// to SORT_NONE; any other orderBy maps the chosen string back to a sort type. Choosing the
	/// current value returns early without re-sorting.
	/// </summary>
	private void OnDel_SortComplete(int orderBy, int outputIndex)
	{
		ChangeSortBtnBGState(eSortBtnState.NORMAL);
		if (orderBy == 0)
		{
			if ((int)_sortFirst == outputIndex)
			{
				return;
			}
			_sortFirst = (eFusionSort0)outputIndex;
			_sortSecond = CardSortUtil.eSortType.SORT_NONE;
			_isBatter = (_sortFirst == eFusionSort0.BATTER);
			RefreshScrollView();
			sortBtnLabel_[0].text = _firstSortStrArr[(int)_sortFirst];
			sortBtnLabel_[0].MakePixelPerfect();
			sortBtnLabel_[1].text = _secondSortStrArr[0];
			sortBtnLabel_[1].MakePixelPerfect();
		}
		else
		{
			if ((int)_sortSecond == outputIndex)
			{
				return;
			}
			_sortSecond = Singleton<CardSortUtil>.Instance.GetSortType(_secondSortStrArr[outputIndex]);
			RefreshScrollView();
			sortBtnLabel_[1].text = _secondSortStrArr[outputIndex];
			sortBtnLabel_[1].MakePixelPerfect();
		}
	}

	private int GetScrollIndexFromSortValue(CardSortUtil.eSortType type)
	{
		// Converts the sort type to its localized string, using the enum name as the string key,
		// and then finds that string's position.
		int scrollIndexFromSortValue = GetScrollIndexFromSortValue(UnitySingleton<StringManager>.Instance.Get(type.ToString()));
		return scrollIndexFromSortValue;
	}

	/// <summary>
	/// Returns 0 when the value is not in the current second-sort list, so the popup starts at the
	/// first entry.
	/// </summary>
	private int GetScrollIndexFromSortValue(string value)
	{
		for (int i = 0; i < _secondSortStrArr.Length; i++)
		{
			if (_secondSortStrArr[i].Equals(value))
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Hides both guide widgets and then shows the logo sprite for the league the guide returns, if
	/// it is one of the three handled. The position text is shown only for a nonzero posType and is
	/// looked up by the enum's name.
	/// </summary>
	private void UpdateFusionGuide()
	{
		fusionGuideLabel_.gameObject.SetActive(false);
		fusionGuideSprite_.gameObject.SetActive(false);
		FusionGuide fusionGuide = FusionUtil.GetFusionGuide(_cardList.GetList());
		switch (fusionGuide.league)
		{
		case MaGuPacketLib.Enum.eCardLeague.CardLeague_KBO:
			fusionGuideSprite_.gameObject.SetActive(true);
			fusionGuideSprite_.spriteName = "cardinfo_small_logo_kbo";
			break;
		case MaGuPacketLib.Enum.eCardLeague.CardLeague_MLB:
			fusionGuideSprite_.gameObject.SetActive(true);
			fusionGuideSprite_.spriteName = "cardinfo_small_logo_mlb";
			break;
		case MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL:
			fusionGuideSprite_.gameObject.SetActive(true);
			fusionGuideSprite_.spriteName = "cardinfo_small_logo_cpbl";
			break;
		}
		if (fusionGuide.posType != 0)
		{
			fusionGuideLabel_.gameObject.SetActive(true);
			fusionGuideLabel_.text = UnitySingleton<StringManager>.Instance.Get(fusionGuide.posType.ToString());
		}
	}

	private void UpdateFusionSlotBtn()
	{
		fPanelEmptySlotBtnLabel_.color = _colorBlack;
		fPanelAutoPackBtnLabel_.color = _colorBlack;
		// The hint object shows only while no card is queued.
		if (_cardList.Count == 0)
		{
			tabPlease_.SetActive(true);
		}
		else
		{
			tabPlease_.SetActive(false);
		}
		mainFusionBtn_.isEnabled = true;
	}

	private void ShowFusionResult(WebResRecycleCard resRecycle)
	{
		// Captured before the cards are removed, because the result popup needs to know whether
		// any consumed card was above rare.
		bool flag = (_cardList.UpperRareCount > 0) ? true : false;
		for (int i = 0; i < _cardList.Count; i++)
		{
			UnitySingleton<CardManager>.Instance.RemoveCard(_cardList.GetList()[i].slotIdx);
		}
		UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(resRecycle.recyclerSlot, resRecycle.recyclerRemains);
		int param = 0;
		int param2 = 0;
		// nPlayer 1 takes the new card from the pitcher array and 2 from the batter array. Any
		// other value returns early, before the popup opens and before the list is cleared.
		if (resRecycle.nPlayer == 1)
		{
			param = (int)resRecycle.m_pitcherCards[0].m_cardInfo.m_slotIdx;
			param2 = (int)resRecycle.m_pitcherCards[0].m_cardInfo.m_index;
			UnitySingleton<CardManager>.Instance.AddReserveCard(resRecycle.m_pitcherCards[0]);
		}
		else if (resRecycle.nPlayer == 2)
		{
			param = (int)resRecycle.m_batterCards[0].m_cardInfo.m_slotIdx;
			param2 = (int)resRecycle.m_batterCards[0].m_cardInfo.m_index;
			UnitySingleton<CardManager>.Instance.AddReserveCard(resRecycle.m_batterCards[0]);
		}
		else
		{
			return;
		}
		// The result popup is opened only once and then reused for later fusions.
		if (fusionRoulettePopup == null)
		{
			IPopupWindow popupWindow = UnitySingleton<PopupControl>.Instance.Open<CardFusionPopup>("CardFusionPopup");
			fusionRoulettePopup = (popupWindow as CardFusionPopup);
		}
		FusionRouletteParameter fusionRouletteParameter = new FusionRouletteParameter();
		fusionRouletteParameter.preType = _preservationType;
		fusionRouletteParameter.posType = FusionUtil.GetFusionPositionType(_cardList.GetList());
		fusionRouletteParameter.slotIndex = param;
		fusionRouletteParameter.cardIndex = param2;
		fusionRouletteParameter.league = resRecycle.nLeague;
		fusionRouletteParameter.staff = 0;
		fusionRouletteParameter.playerType = resRecycle.nPlayer;
		fusionRouletteParameter.isLuckyFusion = luckyFusionCheckBox_.activeSelf;
		fusionRouletteParameter.isUpperRare = flag;
		fusionRouletteParameter.fusionMessage = true;
		fusionRouletteParameter.league2 = MaGuClientEnums.eCardLeague2.CARD_LEAGUE2_NONE;
		fusionRouletteParameter.recvTreasureBox = resRecycle.nRecvGift;
		fusionRouletteParameter.useGem = luckyFusionCheckBox_.activeSelf;
		// Read from _cardList before it is cleared just below, so the value reflects the cards
		// that were fused.
		fusionRouletteParameter.gemBonusCardGrade = _cardList.GetPreservationCardUseType();
		fusionRoulettePopup.OpenPopup(fusionRouletteParameter);
		_cardList.Clear();
		// Called with no object so no sound plays; it clears again and redraws the now-empty
		// panel.
		ClickEmptyFusionSlot();
	}

	/// <summary>
	/// Shows the lucky fusion item count unless three or more cards are queued, the preservation
	/// type is 2 through 5, and items of that type remain. Otherwise it shows that preservation
	/// item's table name, icon and remaining count.
	/// </summary>
	private void UpdateCashItemCount()
	{
		int preservationCardUseType = _cardList.GetPreservationCardUseType();
		int remainCountPreservation = FusionUtil.GetRemainCountPreservation(preservationCardUseType);
		if (_cardList.Count < 3 || preservationCardUseType <= 1 || preservationCardUseType >= 6 || remainCountPreservation == 0)
		{
			int itemRemainCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.FUSION_LUCKY);
			cashItemNameLbl_.text = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_LUCKY_ITEM");
			// D2 pads to two digits, so a count of 3 reads "x03".
			cashItemCountLbl_.text = $"x{itemRemainCount:D2}";
			cashItemIconLbl_.spriteName = "conbine_Lucky_Lucky";
		}
		else
		{
			string a = string.Empty;
			string b = string.Empty;
			if (preservationCardUseType == 2)
			{
				b = "conbine_Lucky_Rare";
				ItemCardInfo itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfo(611331);
				if (itemCardInfo != null)
				{
					a = itemCardInfo.displayName;
				}
			}
			else if (preservationCardUseType == 3)
			{
				b = "conbine_Lucky_Legend";
				ItemCardInfo itemCardInfo2 = UnitySingleton<TableManager>.Instance.GetItemCardInfo(611336);
				if (itemCardInfo2 != null)
				{
					a = itemCardInfo2.displayName;
				}
			}
			else if (preservationCardUseType == 4)
			{
				b = "conbine_Lucky_Elite";
				ItemCardInfo itemCardInfo3 = UnitySingleton<TableManager>.Instance.GetItemCardInfo(611338);
				if (itemCardInfo3 != null)
				{
					a = itemCardInfo3.displayName;
				}
			}
			else if (preservationCardUseType == 5)
			{
				b = "conbine_Lucky_Black";
				ItemCardInfo itemCardInfo4 = UnitySingleton<TableManager>.Instance.GetItemCardInfo(624005);
				if (itemCardInfo4 != null)
				{
					a = itemCardInfo4.displayName;
				}
			}
			cashItemNameLbl_.text = a;
			cashItemCountLbl_.text = $"x{remainCountPreservation:D2}";
			cashItemIconLbl_.spriteName = b;
			cashItemIconLbl_.MakePixelPerfect();
		}
	}

	private void UpdateJewelReserveCount()
	{
		// The "n0" format adds the current culture's group separators with no decimals, e.g. 12345
		// shows as "x12,345" under an English culture.
		jewelReserveCountLbl_.text = $"x{UnitySingleton<Session>.Instance.LoginUser.jewel.ToString("n0")}";
		jewelReserveCountLbl_.MakePixelPerfect();
	}

	private void UpdateLuckyFusionSlot()
	{
		// Owning lucky fusion items forces gem lucky fusion off, the same rule
		// ClickLuckyFusionCheckBox enforces when the box is ticked.
		if (UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.FUSION_LUCKY) > 0)
		{
			luckyFusionCheckBox_.SetActive(false);
		}
		UpdateLuckyFusionNeedJewel(GetLuckyFusionNeedJewel());
	}

	/// <summary>
	/// Draws the cost as up to three digit sprites with no leading zeros. For example, 205 gives
	/// hundreds 2, tens 0 and units 5; tens shows because hundreds is shown. A value of 7 shows
	/// only the units digit, and 0 shows nothing.
	/// </summary>
	private void UpdateLuckyFusionNeedJewel(int needCount)
	{
		// The clamp keeps the value within the three available digit sprites.
		needCount = Mathf.Clamp(needCount, 0, 999);
		for (int i = 0; i < needJewelCountSpr_.Length; i++)
		{
			needJewelCountSpr_[i].gameObject.SetActive(false);
		}
		int num = needCount / 100;
		int num2 = (needCount - num * 100) / 10;
		int num3 = needCount % 100 % 10;
		if (num > 0)
		{
			needJewelCountSpr_[2].gameObject.SetActive(true);
		}
		if (needJewelCountSpr_[2].gameObject.activeSelf || num2 > 0)
		{
			needJewelCountSpr_[1].gameObject.SetActive(true);
		}
		if (needJewelCountSpr_[1].gameObject.activeSelf || num3 > 0)
		{
			needJewelCountSpr_[0].gameObject.SetActive(true);
		}
		needJewelCountSpr_[2].spriteName = $"combine_bottom_lucky_number_0{num}";
		needJewelCountSpr_[1].spriteName = $"combine_bottom_lucky_number_0{num2}";
		needJewelCountSpr_[0].spriteName = $"combine_bottom_lucky_number_0{num3}";
		for (int j = 0; j < needJewelCountSpr_.Length; j++)
		{
			needJewelCountSpr_[j].MakePixelPerfect();
		}
	}

	/// <summary>
	/// Returns 0 when no card is queued or the gem box is off. Otherwise the cost comes from the
	/// gem cost table entry chosen by the highest grade in the list, and grades not in the switch
	/// keep the entry fetched first.
	/// </summary>
	private int GetLuckyFusionNeedJewel()
	{
		if (_cardList.Count <= 0 || !luckyFusionCheckBox_.activeSelf)
		{
			return 0;
		}
		Card.eGrade highstGradeOfCardList = _cardList.GetHighstGradeOfCardList();
		GemCostInfo gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(0);
		switch (highstGradeOfCardList)
		{
		case Card.eGrade.Normal:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(16);
			break;
		case Card.eGrade.Special:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(17);
			break;
		case Card.eGrade.Rare:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(12);
			break;
		case Card.eGrade.Legend:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(13);
			break;
		case Card.eGrade.Elite:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(14);
			break;
		case Card.eGrade.Black:
			gemCostInfo = UnitySingleton<TableManager>.Instance.GetGemCostInfo(15);
			break;
		}
		return (int)gemCostInfo.cost;
	}

	/// <summary>
	/// NORMAL resets every sort button to its plain look. ONPRESS highlights only btnIndex and
	/// resets the others; the label array is indexed in step with the background array.
	/// </summary>
	private void ChangeSortBtnBGState(eSortBtnState state, int btnIndex = 0)
	{
		switch (state)
		{
		case eSortBtnState.NORMAL:
			for (int j = 0; j < sortBtnBG_.Length; j++)
			{
				sortBtnBG_[j].spriteName = "Etc_Tab_SortBtn_nomal";
				sortBtnLabel_[j].color = _colorBlack;
			}
			break;
		case eSortBtnState.ONPRESS:
			for (int i = 0; i < sortBtnBG_.Length; i++)
			{
				if (i == btnIndex)
				{
					sortBtnBG_[i].spriteName = "Etc_Tab_SortBtn_select";
					sortBtnLabel_[i].color = _colorWhite;
				}
				else
				{
					sortBtnBG_[i].spriteName = "Etc_Tab_SortBtn_nomal";
					sortBtnLabel_[i].color = _colorBlack;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Creates the shared team info menu once, as a sibling of this object under the same parent,
	/// and keeps its component so CloseTopCommonSubMenu can close its sub-menu.
	/// </summary>
	private void CreateTeamInfoCommonMenu()
	{
		GameObject gameObject = null;
		if (_teamInfoCommonMenuR == null)
		{
			gameObject = ResourceLoader.Load<GameObject>("Prefab/TeamInfo/TeamInfoCommonMenuR");
			gameObject = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
			gameObject.transform.parent = base.transform.parent;
			gameObject.transform.localPosition = new Vector3(0f, 480f, 0f);
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;
			gameObject.SetActive(true);
			_teamInfoCommonMenuR = gameObject.GetComponent<TeamInfoCommonMenuR>();
		}
	}

	/// <summary>
	/// Builds a 3x3 grid of slots from a clone of baseCardParent_. Index i goes to column i % 3 and
	/// row i / 3; e.g. i = 4 sits at (-193 + 193, 237 - 197) = (0, 40).
	/// </summary>
	private void CreateFusionSlot()
	{
		float num = -193f;
		float num2 = 237f;
		float num3 = 193f;
		float num4 = 197f;
		_fusionSlotParent = new Transform[9];
		_fusionSlotCard = new GameObject[9];
		_fusionSlotCardClass = new CardObjectBase[9];
		GameObject gameObject = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		if (gameObject == null)
		{
			return;
		}
		Vector3 pos = new Vector3(26f, -5f, 0f);
		Vector3 vector = new Vector3(1.33f, 1.33f, 0f);
		for (int i = 0; i < 9; i++)
		{
			_fusionSlotParent[i] = (UnityEngine.Object.Instantiate(baseCardParent_) as GameObject).transform;
			_fusionSlotParent[i].parent = fusionSlotRootParent_;
			_fusionSlotParent[i].localPosition = new Vector3(num + num3 * (float)(int)((float)i % 3f), num2 - num4 * (float)(int)((float)i / 3f), 0f);
			_fusionSlotParent[i].localRotation = Quaternion.identity;
			_fusionSlotParent[i].localScale = Vector3.one;
			// Parent and card are named by index because ClickFusionSlot and the slot buttons
			// parse the name back into the slot position.
			_fusionSlotParent[i].name = i.ToString();
			_fusionSlotCard[i] = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
			_fusionSlotCard[i].transform.parent = _fusionSlotParent[i];
			_fusionSlotCard[i].transform.localPosition = pos;
			_fusionSlotCard[i].transform.localRotation = Quaternion.identity;
			_fusionSlotCard[i].transform.localScale = vector;
			_fusionSlotCard[i].name = i.ToString();
			_fusionSlotCardClass[i] = _fusionSlotCard[i].GetComponent<CardObjectBase>();
			_fusionSlotCardClass[i].CheckFreeEliteSpr = true;
		}
		// The template is destroyed once the nine clones exist, so CreateFusionSlot can only run
		// once; SceneInit's _isInit guard ensures that.
		UnityEngine.Object.DestroyObject(baseCardParent_);
	}

	private void CreateLuckyFusionCheckEffect()
	{
		// Placed at the lucky fusion slot's world position, on the UI effect layer, and left
		// hidden until ShowLuckyFusionCheckEffect turns it on.
		_luckyFusionCheckEff = (UnityEngine.Object.Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/TeamInfo_Card_Fusion_LuckyMix_Check_EF")) as GameObject);
		_luckyFusionCheckEff.transform.parent = base.transform;
		_luckyFusionCheckEff.transform.position = luckyFusionSlot_.position;
		_luckyFusionCheckEff.transform.localRotation = Quaternion.identity;
		_luckyFusionCheckEff.transform.localScale = Vector3.one;
		GameObjectUtil.SetLayerRecursively(_luckyFusionCheckEff, "UI_Effect_1");
		_luckyFusionCheckEff.SetActive(false);
	}

	private IEnumerator ShowLuckyFusionCheckEffect()
	{
		_luckyFusionCheckEff.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		_luckyFusionCheckEff.SetActive(false);
	}

	private void ForceCloseLuckyFusionCheckEffect()
	{
		StopCoroutine("ShowLuckyFusionCheckEffect");
		_luckyFusionCheckEff.SetActive(false);
	}

	/// <summary>
	/// Creates the tooltip once, parented under this object and hidden; several click handlers call
	/// ForceQuit on it, so it must exist before any of them can run.
	/// </summary>
	private void CreateToolTip()
	{
		if (_toolTip == null)
		{
			GameObject original = ResourceLoader.Load<GameObject>("Prefab/Popup/ToolTipPopup");
			original = (UnityEngine.Object.Instantiate(original) as GameObject);
			original.transform.parent = base.transform;
			_toolTip = original.GetComponent<ToolTipPopup>();
			original.SetActive(false);
		}
	}

	/// <summary>
	/// One-time setup run from Start: both card lists must exist before the list view's callbacks
	/// are attached and Init is called, since those callbacks read them.
	/// </summary>
	private void SceneInit()
	{
		if (!_isInit)
		{
			UnitySingleton<TeamInfoManager>.Instance.InitSelectCategryIndex(2);
			_preservationType = FusionUtil.eFusionPreservationType.PreservationType_NONE;
			_cardList = new FusionCardList();
			_cardListForSelect = new FusionCardList();
			_sortFirst = eFusionSort0.BATTER;
			_sortSecond = CardSortUtil.eSortType.SORT_NONE;
			_cardList.Clear();
			listView.scrollGapY = 0f;
			listView.OnUpdateItem = OnUpdateItem;
			listView.OnGetItemCount = OnGetItemCount;
			listView.OnMakeBtnObj = OnMakeBtnObj;
			listView.Init();
			listView.ScrollView.scrollWheelFactor = 0.7f;
			listView.ScrollView.onDragStarted = CloseTopCommonSubMenu;
			CreateTeamInfoCommonMenu();
			CreateFusionSlot();
			CreateToolTip();
			CreateLuckyFusionCheckEffect();
			luckyFusionCheckBox_.SetActive(false);
			_isInit = true;
		}
	}

	public enum eFusionSort0
	{
		BATTER,
		PITCHER,
		MAX
	}

	private enum ePanel
	{
		FUSION,
		SELECT
	}

	private enum eSortBtnState
	{
		NORMAL,
		ONPRESS
	}
}
