/*
 * Runs a six-slot gift box screen. Slot widgets are filled from GiftManager.giftList, and the
 * active state of each checkbox sprite is the only record of which slots are selected. Slot i
 * shows giftList[i], so the checked indices that are copied into GiftManager's delete and receive
 * queues are list positions. Start clears every slot and asks GiftManager for gift info.
 * RefreshGiftPlate writes sender, message and content text for each slot and checks every filled
 * slot, and each selection change ends in CheckActiveBtn. Blocking reads sender names back from
 * the labels, not from the gift data.
 */
using MaGuPacketLib.Enum;
using PktStruct = MaGuPacketLib.PktStruct;
using System;
using UnityEngine;
using System.Collections.Generic;
using MaGuPacketLib;

public class GiftBoxRoot : UnityBehaviour
{
	/// <summary>
	/// Slot count used by the per-slot loops. They index the inspector arrays directly without a
	/// length check, so each array needs at least six entries.
	/// </summary>
	const int MAX_SLOT_COUNT = 6;

	/// <summary>
	/// Disabled for empty slots. ClickAllCheckBtn reads isEnabled to decide which slots it may
	/// check.
	/// </summary>
	public UIButton[]		   checkBoxBtn_;
	/// <summary>
	/// The active state of each object is that slot's selection flag. Other methods read activeSelf
	/// instead of keeping a separate bool per slot.
	/// </summary>
	public GameObject[]		   checkBoxSprite_;
    public UISprite[]          giftIcon_;
	
	public UIButton blockBtn_;
	
	public UIButton deleteBtn_;
	public UIButton refreshBtn_;

	public UIButton takeBtn_;
	
	public UIButton allSelectBtn_;
	public UIButton allClearBtn_;

	/// <summary>
	/// RefreshGiftPlate writes the sender names here, and MakeBlockTeamNameList later reads them
	/// back as the candidates for blocking.
	/// </summary>
	public UILabel[] fromNameLabel_  ;
	public UILabel[] messageLabel_   ;
	public UILabel[] contentLabel_   ;

	/// <summary>
	/// Set on the first OpenBlockPopup call and reused on later calls.
	/// </summary>
	private GiftBlockPopup  _giftBlockPopupInstance;

	/// <summary>
	/// Only meaningful inside ClickSelectDelete, which recomputes it on every call.
	/// </summary>
	private bool _isChecked = false;

	/// <summary>
	/// Scratch lookup results shared across the content-building steps of RefreshGiftPlate. They
	/// are reset to null for each filled slot.
	/// </summary>
	private PlayerCardInfo _tempPlayerCardInfo = null;
	private ItemCardBase _tempItemCardBase = null;
	
	public void Start()
	{
        // Clears all slots first. Passing null to ClickRefreshGiftBox skips the click sound, which
        // plays only when a real button object is passed.
        InitGiftBox();

        ClickRefreshGiftBox(null);
    }

    public void ClickCheckBox(GameObject callObj)
    {
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        // The checkbox object's name must be its slot number, e.g. "3". int.Parse throws on a
        // non-numeric name, and the number must fall inside the slot arrays.
        int index = int.Parse(callObj.transform.name);

        // Toggles the selection by flipping the sprite's active state, then refreshes which action
        // buttons are enabled.
        checkBoxSprite_[index].SetActive(!checkBoxSprite_[index].activeSelf);

		CheckActiveBtn();
    }

    public void ClickAllCheckBtn(GameObject callObj)
    {
		// A null caller, or a caller with any name other than "AllCheck", leaves this false, so
		// every slot is unchecked.
		bool allChecked = false;

		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

			allChecked = callObj.name == "AllCheck";
		}

		// Disabled slots are forced unchecked in both modes, so checking all never selects an
		// empty slot.
		for (int i = 0; i < checkBoxSprite_.Length; i++)
		{
			if (checkBoxBtn_[i].isEnabled)
			{
				checkBoxSprite_[i].SetActive(allChecked);
			}
			else 
			{
				checkBoxSprite_[i].SetActive(false);
			}
		}
		
		CheckActiveBtn();
    }

    public void ClickBlockBtn()
    {
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

		bool blockableExist = false;

		//차단목록을 만든다.
		MakeBlockTeamNameList();

		// MakeBlockTeamNameList already leaves out the operator and GameMaster names, so this scan
		// finds a blockable name whenever that list has an entry. With no third-party sender
		// checked, an error popup is shown instead.
		for (int i=0; i<UnitySingleton<GiftManager>.Instance.blockAvailableList.Count; i++)
		{
			if (UnitySingleton<GiftManager>.Instance.blockAvailableList[i].CompareTo(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_OPERATOR", "Default")) != 0
				&& UnitySingleton<GiftManager>.Instance.blockAvailableList[i].CompareTo("GameMaster") != 0)
			{
				blockableExist = true;
				break;
			}
		}


		if (blockableExist)
		{
			OpenBlockPopup();
		}
		else
		{
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_BLOCK_ERROR", "Default"), null, null, false);
		}
    }

	public void ClickSelectDelete()
    {
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

		
		// Any single checked slot is enough to ask for confirmation. DeleteGift collects the
		// actual slots only after the player agrees.
		_isChecked = false;
		for (int i=0; i<MAX_SLOT_COUNT; i++)
		{
			if (checkBoxSprite_[i].activeSelf)
			{
				_isChecked = true;
				break;
			}
		}

		// With nothing selected, the popup gets null callbacks, so neither answer reaches
		// DeleteGift.
		if (_isChecked)
		{
			//선택한 선물을 모두 삭제하시겠습니까?
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DELETE_GIFT", "Default"),
					new MessagePopup.PopupDelegate(DeleteGift), null, null, false, true);
		}
		else 
		{
			//삭제 할 선물을 선택해 주십시오.
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DELETE_GIFT_NO_SELECT", "Default"),
					null, null, null, false, true);
		}
    }

	/// <summary>
	/// Confirm delegate from ClickSelectDelete; obj is not used. The queue is cleared first, then
	/// the checked slot indices are queued in ascending order before GiftManager is asked to
	/// delete. For example, slots 0 and 3 checked gives [0, 3].
	/// </summary>
	public void DeleteGift(object obj)
	{
		UnitySingleton<GiftManager>.Instance.deleteCheckQueue.Clear();
		for (int i=0; i<MAX_SLOT_COUNT; i++)
		{
			if (checkBoxSprite_[i].activeSelf)
			{
				UnitySingleton<GiftManager>.Instance.deleteCheckQueue.Enqueue(i);
			}
		}
		
		UnitySingleton<GiftManager>.Instance.RequestGiftDelete();

	}

    /// <summary>
    /// callObj is null when called from Start, which keeps the click sound to real button presses.
    /// </summary>
    public void ClickRefreshGiftBox(GameObject callObj)
    {
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
		}

		UnitySingleton<GiftManager>.Instance.RequestGiftInfo();
    }

	private void OnConfirm(bool confirm)
	{
	
	}

    /// <summary>
    /// Guests only get an info popup, and nothing is queued for them.
    /// </summary>
    public void ClickSelectTake()
    {
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

		//손님 상태이면
		if (UnitySingleton<Session>.Instance.IsGuest)
		{
			// "확인", "손님 계정은 선물을 수령할 수 없습니다"
			SystemPopup.Create(SystemPopup.Type.OK, UnitySingleton<StringManager>.Instance.Get("OK", "Default"), 
									UnitySingleton<StringManager>.Instance.Get("GIFTBOX_DO_NOT_TAKE_GUEST", "Default"),
									OnConfirm);
			return;
		}

		// The receive list is rebuilt from scratch out of the checked slots, in ascending slot
		// order.
		UnitySingleton<GiftManager>.Instance.recieveCheckQueue.Clear();
		for (int i=0; i<MAX_SLOT_COUNT; i++)
		{
			if (checkBoxSprite_[i].activeSelf)
			{
				UnitySingleton<GiftManager>.Instance.recieveCheckQueue.Add(i);
			}
		}

		// Starts processing the list. PackCardOpenPopup passes this same method back as its popup
		// callback.
		UnitySingleton<GiftManager>.Instance.CheckNextReceiveGift(null);
		
    }

    /// <summary>
    /// Rebuilds all six slots from giftList. Filled slots are enabled and pre-checked, so after a
    /// refresh every gift is selected and the action buttons are on whenever at least one gift
    /// exists.
    /// </summary>
    public void RefreshGiftPlate()
    {
        string lAllGiftItems = string.Empty;

        if (UnitySingleton<GiftManager>.Instance.giftList.Count < 0)
            return;

        for (int i = 0; i < MAX_SLOT_COUNT; i++)
        {
			// Counts the parts already appended to this slot's content, so ", " goes before every
			// part except the first.
			int cardCount = 0;
            lAllGiftItems = string.Empty;

        	// Slots past the end of giftList are blanked and disabled. For example, with 4 gifts,
        	// slots 4 and 5 are emptied.
        	if (i >= UnitySingleton<GiftManager>.Instance.giftList.Count)
        	{
        		fromNameLabel_[i].text = string.Empty;
        		messageLabel_[i].text = string.Empty;
        		contentLabel_[i].text = string.Empty;
				
				checkBoxBtn_[i].isEnabled = false;
				checkBoxSprite_[i].SetActive(false);
				giftIcon_[i].gameObject.SetActive(false);
        	}
			else 
			{
				// Default sender. Only gifts that have no table message and are not the card-sale
				// type get their team name below, so slots left as GameMaster cannot be blocked.
				fromNameLabel_[i].text = "GameMaster";

				checkBoxBtn_[i].isEnabled = true;
				checkBoxSprite_[i].SetActive(true);
				giftIcon_[i].gameObject.SetActive(true);

				// Cleared so a lookup result from the previous slot does not carry over.
				_tempPlayerCardInfo = null;
				_tempItemCardBase = null;

				//게임얼 머니
				if (UnitySingleton<GiftManager>.Instance.giftList[i].GameMoney > 0)
				{
					// "n0" adds digit grouping for the current culture. For example, GameMoney
					// 1500 plus two batter cards gives "1,500 " plus the currency text, then ", "
					// and the batter card-set text formatted with 2.
					lAllGiftItems += UnitySingleton<GiftManager>.Instance.giftList[i].GameMoney.ToString("n0") + " " + UnitySingleton<StringManager>.Instance.Get("GUNY", "Default");
					cardCount++;
				}

				if (UnitySingleton<GiftManager>.Instance.giftList[i].GemMoney > 0)
				{
					if (cardCount > 0)
						lAllGiftItems += ", ";

					lAllGiftItems += UnitySingleton<GiftManager>.Instance.giftList[i].GemMoney.ToString("n0") + " " + UnitySingleton<StringManager>.Instance.Get("GUNY", "Default");
					cardCount++;
				}

				//타자카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].batterCards.Count > 0)
				{
					if (cardCount > 0)
						lAllGiftItems += ", ";

					// A single card is shown by its table name, and several cards are summarized
					// by count through a format string. A card missing from the table adds one
					// space, so the separator is still written and cardCount still advances.
					if (UnitySingleton<GiftManager>.Instance.giftList[i].batterCards.Count == 1)
					{
						_tempPlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)UnitySingleton<GiftManager>.Instance.giftList[i].batterCards[0].m_cardInfo.m_index);
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempPlayerCardInfo != null)
						{
							lAllGiftItems += _tempPlayerCardInfo.basic.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].batterCards[0].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}
					}
					else
					{
						lAllGiftItems += string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_BATTER_CARDSET", "Default"), UnitySingleton<GiftManager>.Instance.giftList[i].batterCards.Count);
					}

					cardCount++;
				}
				

				//투수카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].pitcherCards.Count > 0)
				{
					if (cardCount > 0)
						lAllGiftItems += ", ";

					if (UnitySingleton<GiftManager>.Instance.giftList[i].pitcherCards.Count == 1)
					{
						_tempPlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo((int)UnitySingleton<GiftManager>.Instance.giftList[i].pitcherCards[0].m_cardInfo.m_index);
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempPlayerCardInfo != null)
						{
							lAllGiftItems += _tempPlayerCardInfo.basic.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].pitcherCards[0].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}
					}
					else
					{
						lAllGiftItems += string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_PITCHER_CARDSET", "Default"), UnitySingleton<GiftManager>.Instance.giftList[i].pitcherCards.Count);
					}

					cardCount++;
				}

				//감독카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].coachCards.Count > 0)
				{
					if (cardCount > 0)
						lAllGiftItems += ", ";

					if (UnitySingleton<GiftManager>.Instance.giftList[i].coachCards.Count == 1)
					{
						// Coach cards are looked up with GetCoachCardInfo, and cheer cards below
						// with GetCheerCardInfo, instead of GetCardInfo.
						_tempPlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCoachCardInfo((int)UnitySingleton<GiftManager>.Instance.giftList[i].coachCards[0].m_cardInfo.m_index);
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempPlayerCardInfo != null)
						{
							lAllGiftItems += _tempPlayerCardInfo.basic.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].coachCards[0].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}
					}
					else
					{
						lAllGiftItems += string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_MANAGER_CARDSET", "Default"), UnitySingleton<GiftManager>.Instance.giftList[i].coachCards.Count);
					}

					cardCount++;
				}

				//응원단카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].cheerCards.Count > 0)
				{
					if (cardCount > 0)
						lAllGiftItems += ", ";

					if (UnitySingleton<GiftManager>.Instance.giftList[i].cheerCards.Count == 1)
					{
						_tempPlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCheerCardInfo((int)UnitySingleton<GiftManager>.Instance.giftList[i].cheerCards[0].m_cardInfo.m_index);
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempPlayerCardInfo != null)
						{
							lAllGiftItems += _tempPlayerCardInfo.basic.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].cheerCards[0].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}
					}
					else
					{
						lAllGiftItems += string.Format(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_CHEER_CARDSET", "Default"), UnitySingleton<GiftManager>.Instance.giftList[i].cheerCards.Count);
					}

					cardCount++;
				}
				
				if (UnitySingleton<GiftManager>.Instance.giftList[i].cashCards.Count > 0)
				{
					// Cash, pack and item cards are never summarized by count. Each card is looked
					// up with GetItemCardInfoAll and listed by name, so three item cards add three
					// comma-separated names.
					for (int k = 0; k < UnitySingleton<GiftManager>.Instance.giftList[i].cashCards.Count; k++)
					{
						if (cardCount > 0)
							lAllGiftItems += ", ";
	
						_tempItemCardBase = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)UnitySingleton<GiftManager>.Instance.giftList[i].cashCards[k].m_cardInfo.m_index);

						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempItemCardBase != null)
						{
							lAllGiftItems += _tempItemCardBase.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].cashCards[k].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}
						
						cardCount++;
					}
				}

				//팩 카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].packCards.Count > 0)
				{
					for (int k = 0; k < UnitySingleton<GiftManager>.Instance.giftList[i].packCards.Count; k++)
					{
						if (cardCount > 0)
							lAllGiftItems += ", ";
						
						_tempItemCardBase = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)UnitySingleton<GiftManager>.Instance.giftList[i].packCards[k].m_cardInfo.m_index);
						
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempItemCardBase != null)
						{
							lAllGiftItems += _tempItemCardBase.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].packCards[k].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}

						cardCount++;
					}
				}
				
				//아이템 카드 
				if (UnitySingleton<GiftManager>.Instance.giftList[i].itemCards.Count > 0)
				{
					for (int k = 0; k < UnitySingleton<GiftManager>.Instance.giftList[i].itemCards.Count; k++)
					{
						if (cardCount > 0)
							lAllGiftItems += ", ";
						
						_tempItemCardBase = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll((int)UnitySingleton<GiftManager>.Instance.giftList[i].itemCards[k].m_cardInfo.m_index);
						
						// 디버그 서버 또는 PC방 상점에서 없는 카드 또는 테이블에 정보 누락이 있는 카드는 선물 보상 팝업에 출력하지 않습니다
						if (_tempItemCardBase != null)
						{
							lAllGiftItems += _tempItemCardBase.name;
						}
						else
						{
							FindFailGiftIndexForTable((int)UnitySingleton<GiftManager>.Instance.giftList[i].itemCards[k].m_cardInfo.m_index);
							lAllGiftItems += " ";
						}

						cardCount++;
					}
				}

   				// GiftManager picks the icon from the whole gift.
   				giftIcon_[i].spriteName = UnitySingleton<GiftManager>.Instance.GetSlotIconSpriteName(UnitySingleton<GiftManager>.Instance.giftList[i]);

				//GiftType에 있는 것은 Table에 넣어놓고, 참조만 하여 값을 가져온다.
				GiftBoxTextInfo lGiftTextInfo = UnitySingleton<TableManager>.Instance.GetGiftBoxTextInfo(UnitySingleton<GiftManager>.Instance.giftList[i].Type.ToString());
				// Gift types with an entry in the text table use it, keyed by the enum name, in
				// the Taiwan or the Korean column; these keep GameMaster as the sender.
				if (lGiftTextInfo != null)
				{
					if (!AppManager.IsTaiwan)
					{
						messageLabel_[i].text = lGiftTextInfo.kor;
					}
					else
					{
						messageLabel_[i].text = lGiftTextInfo.tw;
					}
					
					// Removes the literal two-character sequence backslash-n from the table text,
					// so the message stays on one line.
					messageLabel_[i].text = messageLabel_[i].text.Replace("\\n", string.Empty);

					// Tournament prize text uses a %s placeholder. It is turned into {0} so that
					// string.Format can insert FromMasterName.
					if (UnitySingleton<GiftManager>.Instance.giftList[i].Type == eGiftType.GiftType_TOURNAMENT_PRIZE)
					{
						messageLabel_[i].text = messageLabel_[i].text.Replace("%s", "{0}");

						messageLabel_[i].text = string.Format(messageLabel_[i].text, UnitySingleton<GiftManager>.Instance.giftList[i].FromMasterName);
					}
				}
				else if (UnitySingleton<GiftManager>.Instance.giftList[i].Type == eGiftType.GiftType_CARDAQ_INCOME)
        		{
        			//판매 된 선물
        			if (UnitySingleton<GiftManager>.Instance.giftList[i].GameMoney > 0)
        			{
						// For card-sale income, GameMoney above zero shows the card name with the
						// sale-price text. Otherwise the message puts the content string built
						// above in front of the sell-fail text.
						string _playerName = string.Empty;
        				// Here FromMasterName holds a numeric card index, not a name.
        				// Convert.ToInt32 throws on non-numeric text, and an index not in the
        				// table leaves the player name empty.
        				int _cardIndex = Convert.ToInt32(UnitySingleton<GiftManager>.Instance.giftList[i].FromMasterName);
        				_tempPlayerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(_cardIndex);
        				if (_tempPlayerCardInfo != null)
        				{
        					_playerName = _tempPlayerCardInfo.basic.name;
        				}
						messageLabel_[i].text = string.Format("{0} : " + UnitySingleton<StringManager>.Instance.Get("GIFTBOX_SALE_PRICE", "Default"), _playerName);
        			}
        			//구매 실패
        			else
        			{
						messageLabel_[i].text = string.Format("{0} " + UnitySingleton<StringManager>.Instance.Get("GIFTBOX_SELL_FAIL", "Default"), lAllGiftItems);
        			}
        		}
				else 
				{
					// All other gift types show the sending team, plus the sender name or a
					// default message when that name is empty.
					fromNameLabel_[i].text = UnitySingleton<GiftManager>.Instance.giftList[i].FromTeamName;
					if (UnitySingleton<GiftManager>.Instance.giftList[i].FromMasterName == string.Empty)
					{
						messageLabel_[i].text = UnitySingleton<StringManager>.Instance.Get("GIFTBOX_GIFT_TO_U", "Default"); //대표님이 보내신 선물입니다.
					}
					else 
					{
						messageLabel_[i].text = UnitySingleton<GiftManager>.Instance.giftList[i].FromMasterName;
					}
				}

				
				contentLabel_[i].text = lAllGiftItems;

				// Resizes each label to fit its new text.
				fromNameLabel_[i].MakePixelPerfect();
        		messageLabel_[i].MakePixelPerfect();
        		contentLabel_[i].MakePixelPerfect();
			}
		}
		
		//선택한 상태에 따라 달라진다.
		CheckActiveBtn();
    }

    /// <summary>
    /// Gathers the slot index of every card in the received gift, in the order pitcher, batter,
    /// coach, cheer, item, pack, cash. Only slotList is passed to the card pack popup, whose
    /// callback is GiftManager.CheckNextReceiveGift, the call ClickSelectTake uses to start
    /// receiving.
    /// </summary>
    public void PackCardOpenPopup(MaGuPacketLib.WebResReceiveGift receiveGift)
    {
        List<MaGuPacketLib.PktStruct.CARD_INFO> _cardInfoList = new List<MaGuPacketLib.PktStruct.CARD_INFO>();
        _cardInfoList.Clear();

        List<int> indexList = new List<int>();
        indexList.Clear();

        List<int> slotList = new List<int>();
        slotList.Clear();

        //투수카드 
        for (int i = 0; i < receiveGift.m_pitcherCards.Count; i++)
        {
            _cardInfoList.Add(receiveGift.m_pitcherCards[i].m_cardInfo);
            indexList.Add((int)receiveGift.m_pitcherCards[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.m_pitcherCards[i].m_cardInfo.m_slotIdx);
        }

        //타자카드
        for (int i = 0; i < receiveGift.m_batterCards.Count; i++)
        {
            _cardInfoList.Add(receiveGift.m_batterCards[i].m_cardInfo);
            indexList.Add((int)receiveGift.m_batterCards[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.m_batterCards[i].m_cardInfo.m_slotIdx);
        }

        //감독카드 
        for (int i = 0; i < receiveGift.m_coachCards.Count; i++)
        {
            _cardInfoList.Add(receiveGift.m_coachCards[i].m_cardInfo);
            indexList.Add((int)receiveGift.m_coachCards[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.m_coachCards[i].m_cardInfo.m_slotIdx);
           
        }

        //응원단카드 
        for (int i = 0; i < receiveGift.m_cheerCards.Count; i++)
        {
            _cardInfoList.Add(receiveGift.m_cheerCards[i].m_cardInfo);
            indexList.Add((int)receiveGift.m_cheerCards[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.m_cheerCards[i].m_cardInfo.m_slotIdx);
        }

        //아이템카드 
        for (int i = 0; i < receiveGift.m_itemCards.Count; i++)
        {
            _cardInfoList.Add(receiveGift.m_itemCards[i].m_cardInfo);
            indexList.Add((int)receiveGift.m_itemCards[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.m_itemCards[i].m_cardInfo.m_slotIdx);
        }

        //카드팩 
        for (int i = 0; i < receiveGift.packs.Count; i++)
        {
            _cardInfoList.Add(receiveGift.packs[i].m_cardInfo);
            indexList.Add((int)receiveGift.packs[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.packs[i].m_cardInfo.m_slotIdx);
        }

        //캐쉬카드 
        for (int i = 0; i < receiveGift.cashs.Count; i++)
        {
            _cardInfoList.Add(receiveGift.cashs[i].m_cardInfo);
            indexList.Add((int)receiveGift.cashs[i].m_cardInfo.m_index);
            slotList.Add((int)receiveGift.cashs[i].m_cardInfo.m_slotIdx);
        }

        UnitySingleton<MessagePopup>.Instance.OpenPopupCardPack(string.Empty, slotList, new MessagePopup.PopupDelegate(UnitySingleton<GiftManager>.Instance.CheckNextReceiveGift), null, false);
    }

	public void InitGiftBox()
	{
		SetAllEmptySlot();
	}

	//----------------Block팝업 시작--------------------//
	private void OpenBlockPopup()
	{
		IPopupWindow popup;
		// The popup is opened through PopupControl only once. Later calls reuse the cached
		// instance and just reload its sender list.
		if (_giftBlockPopupInstance == null)
		{
			popup = UnitySingleton<PopupControl>.Instance.Open<GiftBlockPopup>("GiftBlockPopup");
			_giftBlockPopupInstance = popup as GiftBlockPopup;
		}
		// Receives the list that MakeBlockTeamNameList just rebuilt.
		_giftBlockPopupInstance.SetFromListLabels(UnitySingleton<GiftManager>.Instance.blockAvailableList);
	}
	//----------------Block팝업 끝--------------------//

	private void MakeBlockTeamNameList()
	{
		//비우고 시작
		UnitySingleton<GiftManager>.Instance.blockAvailableList.Clear();

		// Candidates are the sender labels of checked slots. Operator and GameMaster names and
		// duplicates are skipped, so two checked gifts from one team give a single entry.
		for (int i = 0; i < MAX_SLOT_COUNT; i++)
		{
			//검색 조건
			//활성화가 되어있고
			//gameMaster, "운영자"가 아닐것이고,
			//중복되지 않은 것이면,
			if (checkBoxSprite_[i].activeSelf == false)
				continue;

			if (fromNameLabel_[i].text.CompareTo(UnitySingleton<StringManager>.Instance.Get("GIFTBOX_OPERATOR", "Default")) == 0
					|| fromNameLabel_[i].text.CompareTo("GameMaster") == 0)
					continue;

			if (UnitySingleton<GiftManager>.Instance.blockAvailableList.Contains(fromNameLabel_[i].text) == true)
					continue;

			//넣어주기
			UnitySingleton<GiftManager>.Instance.blockAvailableList.Add(fromNameLabel_[i].text);
		}
	}

	/// <summary>
	/// Blanks and disables every slot. With nothing checked, CheckActiveBtn then turns the action
	/// buttons off.
	/// </summary>
	private void SetAllEmptySlot()
	{
		for (int i = 0; i < MAX_SLOT_COUNT; i++)
		{
			checkBoxBtn_[i].isEnabled = false;
			checkBoxSprite_[i].SetActive(false);
			giftIcon_[i].gameObject.SetActive(false);

			fromNameLabel_[i].text = string.Empty;
			messageLabel_[i].text = string.Empty;
			contentLabel_[i].text = string.Empty;
		}

		CheckActiveBtn();
	}

	public void SetEmptySlot(int objIndex)
	{
		// Out-of-range indices such as -1 or 6 return without any change.
		if (objIndex < 0 || MAX_SLOT_COUNT <= objIndex)
			return;

		checkBoxBtn_[objIndex].isEnabled = false;
		checkBoxSprite_[objIndex].SetActive(false);
		giftIcon_[objIndex].gameObject.SetActive(false);
		
		fromNameLabel_[objIndex].text = string.Empty;
		messageLabel_[objIndex].text = string.Empty;
		contentLabel_[objIndex].text = string.Empty;

		CheckActiveBtn();
	}
	
	/// <summary>
	/// Enables block, delete and take only while at least one checkbox sprite is active. The
	/// select-all and clear-all buttons are not touched.
	/// </summary>
	private void CheckActiveBtn()
	{
		bool enableChecked = false;
		foreach (var checkSprite in checkBoxSprite_)
		{
			if (checkSprite.activeSelf)
			{
				enableChecked = true;
				break;
			}
		}

		//enableChecked를 보고 활성화를 시킨다.
		blockBtn_.isEnabled = enableChecked;
		deleteBtn_.isEnabled = enableChecked;
		takeBtn_.isEnabled = enableChecked;
	}

	private void FindFailGiftIndexForTable(int index)
	{
	}
}
