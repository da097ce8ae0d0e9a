/*
 * Keeps the client's card collection in eleven lists: batter, pitcher, coach and item lists for
 * the active set and for the reserve set, plus batter, pitcher and coach lists for the inventory,
 * which has no item list. The Request* methods send a packet through Session. The reply arrives at
 * OnResponse, the IResponseReceiver entry point that Awake adds to NetManager. OnResponse parses
 * the reply by request type, checks its result code and fills the matching lists. Lookups by slot
 * index or by card index search the lists in a fixed order and return the first hit, or null. The
 * Enter* methods read the shared isReceivedCardPacket flag to choose between requesting the card
 * data and switching scenes.
 */
using UnityEngine;
using System.Collections.Generic;
//using MaGuClientEnums = IxlaDor.GameData.Info.MaGuClientEnums;
//using MaGuPacketLib = IxlaDor.GameData.Packet.MaGuPacketLib;

public class CardManager : UnitySingleton<CardManager>, IResponseReceiver
{
    /// <summary>
    /// Set to true once a CARD_INFO, RESERVE_LIST or INVEN_INFO reply parses and has been stored.
    /// The Enter* methods read it, and Clear leaves it unchanged.
    /// </summary>
    private bool isReceivedCardPacket = false;
	/** 선수 카드 타겟 리스트 */
	private BatterCardList _batterCardList = new BatterCardList();

	/** 투수 카드 타겟 리스트 */
	private PitcherCardList _pitcherCardList = new PitcherCardList();

	/** 코치 카드 타겟 리스트 */
	private CoachCardList _coachCardList = new CoachCardList();

	/** 아이템 카드 타겟 리스트 */
	private ItemCardList _itemCards = new ItemCardList();

	/** 예비참가 선수 카드 타겟 리스트 */
	private BatterCardList _reserveBatterCards = new BatterCardList();

	/** 예비참가 투수 카드 타겟 리스트 */
	private PitcherCardList _reservePitcherCards = new PitcherCardList();

	/** 예비참가 코치 카드 타겟 리스트 */
	private CoachCardList _reserveStaffCards = new CoachCardList();

	/** 예비참가 아이템 카드 타겟 리스트 */
	private ItemCardList _reserveItemCards = new ItemCardList();

	/** 창고 선수 카드 타겟 리스트 */
	private BatterCardList _invenBatterCards = new BatterCardList();

	/** 창고 투수 카드 타겟 리스트 */
	private PitcherCardList _invenPitcherCards = new PitcherCardList();

	/** 창고 코치 카드 타겟 리스트 */
	private CoachCardList _invenStaffCards = new CoachCardList();

	/// <summary>
	/// Empties all eleven lists. The received flag keeps its value, so after a Clear the Enter*
	/// methods can still switch scenes directly instead of requesting the data again.
	/// </summary>
	public void Clear()
	{
		_batterCardList.Clear();
		_pitcherCardList.Clear();
		_coachCardList.Clear();
		_itemCards.Clear();

		_reserveBatterCards.Clear();
		_reservePitcherCards.Clear();
		_reserveStaffCards.Clear();
		_reserveItemCards.Clear();

		_invenBatterCards.Clear();
		_invenPitcherCards.Clear();
		_invenStaffCards.Clear();
	}

	public string UpdateItemCardRemain(int slotIndex, int remainCount)
	{
		// Only the reserve item list is updated; active item cards are not touched. The returned
		// string comes from ItemCardList.
		return _reserveItemCards.UpdateItemCardRemain(slotIndex, remainCount);
	}

	/**
	 * Description: 활성 카드 정보를 요청한다.
	 * @param deckIdx 덱 인덱스
	 */
	public void RequestCardInfo(byte deckIdx)
	{
		var packet = new MaGuPacketLib.WebReqCardInfo();
		// OnResponse picks up the reply by matching RequestType.CARD_INFO.
		UnitySingleton<Session>.Instance.Request(RequestType.CARD_INFO, packet);
	}

	/**
	 * Description: 예비참가 카드 정보를 요청한다.
	 * @param page 예비참가 카드 페이지
	 */
	public void RequestReserveInfo(byte page = 0)
	{
		var packet = new MaGuPacketLib.WebReqReserveInfo();
		// The page number travels in the packet's reservoirPage field.
		packet.m_Content.reservoirPage = page;
		UnitySingleton<Session>.Instance.Request(RequestType.RESERVE_LIST, packet);
	}

	/**
	 * Description: 창고 카드 정보를 요청한다.
	 */
	public void RequestInvenInfo()
	{
		var packet = new MaGuPacketLib.WebReqInvenInfo();
		UnitySingleton<Session>.Instance.Request(RequestType.INVEN_INFO, packet);
	}

	/**
	 * Summmary: 카드 정보 응답 패킷 처리.
	 * Description: 응답 받은 패킷을 이용해서 카드 정보를 K/V 형태로 변환한다.
	 * @param resCardInfo 카드 정보 응답 패킷
	 */
	private void OnResponseCardInfo(MaGuPacketLib.WebResCardInfo resCardInfo)
	{
		// Each Fill call gets two lists from the same reply, regular and prospect cards here, so
		// both kinds end up in one list per role.
		_batterCardList.FillBatterCardList(ref resCardInfo.m_batterCards, ref resCardInfo.m_prospectBatterCards);

		_pitcherCardList.FillPitcherCardList(ref resCardInfo.m_pitcherCards, ref resCardInfo.m_prospectPitcherCards);

		// CoachCardList adds to the cards it already holds and replaces a card whose slot index
		// repeats, so a second reply merges into the staff list rather than rebuilding it.
		_coachCardList.FillCoachCardList(ref resCardInfo.m_coachCards, ref resCardInfo.m_cheerCards);

		// The active-set reply carries only plain item cards, so null references stand in for the
		// pack and cash lists.
		List<MaGuPacketLib.PktStruct.PACK_CARD> packCards = null;
		List<MaGuPacketLib.PktStruct.CASH_CARD> cashCards = null;
		_itemCards.FillItemCardList(ref resCardInfo.items, ref packCards, ref cashCards);
	}

	/**
	 * Description: 예비 참가 카드 정보 응답 패킷 처리.
	 * @param resReserveInfo 예비참가 카드 정보 응답 패킷
	 */
	private void OnResponseReserveInfo(MaGuPacketLib.WebResReserveInfo resReserveInfo)
	{
		_reserveBatterCards.FillBatterCardList(ref resReserveInfo.m_batterCards, ref resReserveInfo.m_prospectBatterCards);

		_reservePitcherCards.FillPitcherCardList(ref resReserveInfo.m_pitcherCards, ref resReserveInfo.m_prospectPitcherCards);

		_reserveStaffCards.FillCoachCardList(ref resReserveInfo.m_coachCards, ref resReserveInfo.m_cheerCards);

		// Unlike the active set, the reserve reply supplies items, packs and cash cards, and all
		// three go into the one reserve item list.
		_reserveItemCards.FillItemCardList(ref resReserveInfo.m_itemCards, ref resReserveInfo.packs, ref resReserveInfo.cashs);
	}

	/**
	 * Description: 받은 카드들을 예비참가 카드 목록에 추가한다.
	 */
	public void AddReserveCardList(
		ref List<MaGuPacketLib.PktStruct.BATTER_CARD> batterCards,
		ref List<MaGuPacketLib.PktStruct.PITCHER_CARD> pitcherCards,
		ref List<MaGuPacketLib.PktStruct.COACH_CARD> coachCards,
		ref List<MaGuPacketLib.PktStruct.CHEER_CARD> cheerCards,
		ref List<MaGuPacketLib.PktStruct.ITEM_CARD> itemCard,
		ref List<MaGuPacketLib.PktStruct.PACK_CARD> packCards,
		ref List<MaGuPacketLib.PktStruct.CASH_CARD> cashCards
		)
	{
		// Cards added this way come without prospect lists, so null is passed for both.
		List<MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD> prospectBatterCards = null;
		List<MaGuPacketLib.PktStruct.PROSPECT_PITCHER_CARD> prospectPitcherCards = null;

		_reserveBatterCards.FillBatterCardList(ref batterCards, ref prospectBatterCards);

		_reservePitcherCards.FillPitcherCardList(ref pitcherCards, ref prospectPitcherCards);

		_reserveStaffCards.FillCoachCardList(ref coachCards, ref cheerCards);

		_reserveItemCards.FillItemCardList(ref itemCard, ref packCards, ref cashCards);
	}

	/**
	 * Description: 창고 카드 정보 패킷이 왔을 경우 처리한다.
	 * @param resInvenInfo 창고 카드 정보 응답 패킷
	 */
	private void OnResponseInvenInfo(MaGuPacketLib.WebResInvenInfo resInvenInfo)
	{
		// The inventory reply fills only batter, pitcher and staff lists; no inventory item list
		// exists here.
		_invenBatterCards.FillBatterCardList(ref resInvenInfo.m_batterCards, ref resInvenInfo.m_prospectBatterCards);

		_invenPitcherCards.FillPitcherCardList(ref resInvenInfo.m_pitcherCards, ref resInvenInfo.m_prospectPitcherCards);

		_invenStaffCards.FillCoachCardList(ref resInvenInfo.m_coachCards, ref resInvenInfo.m_cheerCards);
	}

	/**
	 * Description: CardManager가 요청한 패킷의 응답에 대한 처리를 한다.
	 * @param resPacket 서버에 보낸 요청에 대한 응답 패킷
	 */
	public void OnResponse(MaGuPacketLib.ResponsePacket resPacket)
	{
		// Dispatches on the request type, and replies of any other type fall through untouched. In
		// each branch, a null parse result returns before any list or the flag changes.
		if(resPacket.reqType == RequestType.CARD_INFO)
		{
			MaGuPacketLib.WebResCardInfo resCardInfo = UnitySingleton<NetManager>.Instance.ParsePacket<MaGuPacketLib.WebResCardInfo>(resPacket);
			if (resCardInfo == null)
			{
				return;
			}
			// Nothing below depends on its return value, so the lists are filled and the flag is
			// set even when the duplicate-connection popup is shown.
			CheckResultCode(resCardInfo.nResultCode);
			OnResponseCardInfo(resCardInfo);
            isReceivedCardPacket = true;
        }
		else if(resPacket.reqType == RequestType.RESERVE_LIST)
		{
			MaGuPacketLib.WebResReserveInfo resReserveInfo = UnitySingleton<NetManager>.Instance.ParsePacket<MaGuPacketLib.WebResReserveInfo>(resPacket);
			if (resReserveInfo == null)
			{
				return;
			}
			CheckResultCode(resReserveInfo.nResultCode);
			OnResponseReserveInfo(resReserveInfo);
            isReceivedCardPacket = true;
        }
		else if(resPacket.reqType == RequestType.INVEN_INFO)
		{
			MaGuPacketLib.WebResInvenInfo resInvenInfo = UnitySingleton<NetManager>.Instance.ParsePacket<MaGuPacketLib.WebResInvenInfo>(resPacket);
			if (resInvenInfo == null)
			{
				return;
			}
			CheckResultCode(resInvenInfo.nResultCode);
			OnResponseInvenInfo(resInvenInfo);
            isReceivedCardPacket = true;
        }
	}

    /**
	 * Description: 로스터화면으로 넘어가며 요청한적이 없으면 카드정보를 요청한다.
	 */	        
    public void EnterRosterScene()
    {
        // When no reply has been stored yet, this call only sends the active, inventory and
        // reserve requests and stays on the current scene. A later call, made after a reply has
        // arrived, moves to TeamInfoRoster.
        if (!isReceivedCardPacket)
        {
            UnitySingleton<CardManager>.Instance.RequestCardInfo(0);
            UnitySingleton<CardManager>.Instance.RequestInvenInfo();
            UnitySingleton<CardManager>.Instance.RequestReserveInfo(0);
        }
        else
        {
            UnitySingleton<SceneManager>.Instance.Next("TeamInfoRoster");
        }
    }

    /**
	 * Description: 아이템 화면으로 넘어가며 요청한적이 없으면 카드정보를 요청한다.
	 */	        
    public void EnterItemScene()        
    { 
        // Same rule as EnterRosterScene, with TeamInfoItem as the target scene.
        if (!isReceivedCardPacket)
        {
            UnitySingleton<CardManager>.Instance.RequestCardInfo(0);
            UnitySingleton<CardManager>.Instance.RequestInvenInfo();
            UnitySingleton<CardManager>.Instance.RequestReserveInfo(0);
        }
        else
        {
            UnitySingleton<SceneManager>.Instance.Next("TeamInfoItem");      
        }
    }

    /**
	 * Description: 합성 화면으로 넘어가며 요청한적이 없으면 카드정보를 요청한다.
	 */	        
    public void EnterFusionScene()        
    { 
        // Same rule as EnterRosterScene, with TeamInfoFusion as the target scene.
        if (!isReceivedCardPacket)
        {
            UnitySingleton<CardManager>.Instance.RequestCardInfo(0);
            UnitySingleton<CardManager>.Instance.RequestInvenInfo();
            UnitySingleton<CardManager>.Instance.RequestReserveInfo(0);
        }
        else
        {
            UnitySingleton<SceneManager>.Instance.Next("TeamInfoFusion");      
        }
    }

	/**
	 * Description: 인디게이터 매니저에 요청을 추가하고, NetManager에 응답 수신자로 등록한다.
	 */
	public void Awake()
	{
		base.Awake();
		// The three request types registered here are the ones this class sends. The NetManager
		// call adds this object as the receiver whose OnResponse handles their replies.
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.CARD_INFO);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.INVEN_INFO);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RESERVE_LIST);
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
	}

	private bool CheckResultCode(int resultCode)
	{
		// ERR_DUPLICATE_CONNECTION is the only code handled: it shows an OK popup whose text
		// depends on AppManager.IsTaiwan, hands OnConfirm as the callback and returns false. Every
		// other code returns true with no popup.
		switch ((MaGuClientEnums.CardInfoResultCode)resultCode)
		{
			case MaGuClientEnums.CardInfoResultCode.ERR_DUPLICATE_CONNECTION:
			{
				if (!AppManager.IsTaiwan)
				{
					SystemPopup.Create(SystemPopup.Type.OK, "오류", "PC 마구마구에 접속 한 후\n\n연결을 끊고 다시 로그인해 주십시오.", OnConfirm);
				}
				else
				{
					SystemPopup.Create(SystemPopup.Type.OK, "錯誤", "請登入到PC 全民打棒球2\n\n結束連線後再重新登入.", OnConfirm);
				}
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Closing the duplicate-connection popup logs the session out through Session.
	/// </summary>
	private void OnConfirm(bool confirm)
	{
		UnitySingleton<Session>.Instance.Logout();
	}

	/**
	 * Description: 활성카드리스트에 있는 타자 카드 목록을 반환한다.
	 */
	public List<Card> GetBatterCardList(byte deckIdx = 0)
	{
		// Only the active batter list is returned; reserve and inventory batters have their own
		// getters.
		return _batterCardList.ToList();
	}

	/**
	 * Description: 활성카드리스트에 있는 투수 카드 목록을 반환한다.
	 */
	public List<Card> GetPitcherCardList(byte deckIdx = 0)
	{
		return _pitcherCardList.ToList();
	}

	/**
	 * Description: 활성카드리스트에 있는 코치 카드 목록을 반환한다.
	 */
	public List<Card> GetStaffCardList(byte deckIdx)
	{
		// For staff cards, CoachCardList.ToList returns its own backing list. The caller therefore
		// sees later fills, and any edit the caller makes changes the manager's store.
		return _coachCardList.ToList();
	}

	/**
	 * Description: 활성카드리스트에 있는 아이템 카드 목록을 반환한다.
	 */
	public List<Card> GetItemCardList()
	{
		return _itemCards.ToList();
	}

	public Card GetCardFromCardIndex(int index)
	{
		// TableManager classifies the card index, and the first category that matches decides
		// which finder runs. An index in none of the four categories yields null.
		if(TableManager.IsBatterCard(index))
		{
			return GetBatterCardFromCardIndex(index);
		}
		else if(TableManager.IsPitcherCard(index))
		{
			return GetPitcherCardFromCardIndex(index);
		}
		else if(TableManager.IsStaffCard(index))
		{
			return GetStaffCardFromCardIndex(index);
		}
		else if(TableManager.IsItemCard(index))
		{
			return GetItemCardFromCardIndex(index);
		}
		return null;
	}

	public Card GetCardFromSlotIndex(int slotIndex)
	{
		// Searches batter, pitcher, staff and item cards in that order, each across its own lists,
		// and returns the first non-null hit. If two lists hold the same slot index, the one
		// earlier in this order wins.
		Card card = GetBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetPitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetItemCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	public BatterCard GetBatterCardFromSlotIndex(int slotIndex)
	{
		// Searches the active list, then the reserve list, then the inventory list.
		BatterCard card = GetStartingBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReserveBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetInvenBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	public PitcherCard GetPitcherCardFromSlotIndex(int slotIndex)
	{
		PitcherCard card = GetStartingPitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReservePitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetInvenPitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	public StaffCard GetStaffCardFromSlotIndex(int slotIndex)
	{
		StaffCard card = GetStartingStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReserveStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetInvenStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	public ItemCard GetItemCardFromSlotIndex(int slotIndex)
	{
		// No inventory item list exists, so only active and reserve item cards are searched.
		ItemCard card = GetStartingItemCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReserveItemCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	/**
	 * Description: 예비참가카드리스트에 있는 타자 카드 목록을 반환한다.
	 */
	public List<Card> GetReserveBatterCardList()
	{
		return _reserveBatterCards.ToList();
	}

	/**
	 * Description: 예비참가카드리스트에 있는 투수 카드 목록을 반환한다.
	 */
	public List<Card> GetReservePitcherCardList()
	{
		return _reservePitcherCards.ToList();
	}

	/**
	 * Description: 예비참가카드리스트에 있는 코치 카드 목록을 반환한다.
	 */
	public List<Card> GetReserveStaffCardList()
	{
		return _reserveStaffCards.ToList();
	}

	/**
	 * Description: 예비참가카드리스트에 있는 아이템 카드 목록을 반환한다.
	 */
	public List<Card> GetReserveItemCardList()
	{
		return _reserveItemCards.ToList();
	}

	/**
	 * Description: 창고카드리스트에 있는 타자 카드 목록을 반환한다.
	 */
	public List<Card> GetInvenBatterCardList()
	{
		return _invenBatterCards.ToList();
	}

	/**
	 * Description: 창고카드리스트에 있는 투수 카드 목록을 반환한다.
	 */
	public List<Card> GetInvenPitcherCardList()
	{
		return _invenPitcherCards.ToList();
	}

	/**
	 * Description: 창고카드리스트에 있는 코치 카드 목록을 반환한다.
	 */
	public List<Card> GetInvenStaffCardList()
	{
		return _invenStaffCards.ToList();
	}

	public Card GetReserveCardFromSlotIndex(int slotIndex)
	{
		// Searches the reserve set only, in the same batter, pitcher, staff, item order.
		Card card = GetReserveBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReservePitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReserveStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetReserveItemCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	public BatterCard GetReserveBatterCardArrayIndex(int arrayIndex)
	{
		// The array index is a position in the reserve batter list, not a slot index; the
		// FromSlotIndex methods look up by slot.
		return _reserveBatterCards.GetCardArrayIndex(arrayIndex);
	}

	public BatterCard GetReserveBatterCardFromSlotIndex(int slotIndex)
	{
		return _reserveBatterCards.GetCardSlotIndex(slotIndex);
	}

	public PitcherCard GetReservePitcherCardArrayIndex(int arrayIndex)
	{
		return _reservePitcherCards.GetCardArrayIndex(arrayIndex);
	}

	public PitcherCard GetReservePitcherCardFromSlotIndex(int slotIndex)
	{
		return _reservePitcherCards.GetCardSlotIndex(slotIndex);
	}

	public CoachCard GetReserveStaffCardArrayIndex(int arrayIndex)
	{
		// CoachCardList returns null for a position at or past its Count.
		return _reserveStaffCards.GetCardArrayIndex(arrayIndex);
	}

	public CoachCard GetReserveStaffCardFromSlotIndex(int slotIndex)
	{
		return _reserveStaffCards.GetCardSlotIndex(slotIndex);
	}

	public ItemCard GetReserveItemCardArrayIndex(int arrayIndex)
	{
		return _reserveItemCards.GetCardArrayIndex(arrayIndex);
	}

	public ItemCard GetReserveItemCardFromSlotIndex(int slotIndex)
	{
		return _reserveItemCards.GetCardSlotIndex(slotIndex);
	}

	public BatterCard GetInvenBatterCardArrayIndex(int arrayIndex)
	{
		return _invenBatterCards.GetCardArrayIndex(arrayIndex);
	}

	public BatterCard GetInvenBatterCardFromSlotIndex(int slotIndex)
	{
		return _invenBatterCards.GetCardSlotIndex(slotIndex);
	}

	public PitcherCard GetInvenPitcherCardArrayIndex(int arrayIndex)
	{
		return _invenPitcherCards.GetCardArrayIndex(arrayIndex);
	}

	public PitcherCard GetInvenPitcherCardFromSlotIndex(int slotIndex)
	{
		return _invenPitcherCards.GetCardSlotIndex(slotIndex);
	}

	public CoachCard GetInvenStaffCardArrayIndex(int arrayIndex)
	{
		return _invenStaffCards.GetCardArrayIndex(arrayIndex);
	}

	public CoachCard GetInvenStaffCardFromSlotIndex(int slotIndex)
	{
		return _invenStaffCards.GetCardSlotIndex(slotIndex);
	}

	public Card GetStartingCardFromSlotIndex(int slotIndex)
	{
		// Covers the active set without item cards; GetStartingItemCardFromSlotIndex covers those.
		Card card = GetStartingBatterCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetStartingPitcherCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		card = GetStartingStaffCardFromSlotIndex(slotIndex);
		if(card != null)
		{
			return card;
		}

		return null;
	}

	/**
	 * Description: 타자카드리스트에 있는 카드 정보를 반환한다.
	 * @param slotIndex 슬롯 인덱스 번호
	 */
	public BatterCard GetStartingBatterCardFromSlotIndex(int slotIndex)
	{
		return _batterCardList.GetCardSlotIndex(slotIndex);
	}

	/**
	 * Description: 투수카드리스트에 있는 카드 정보를 반환한다.
	 * @param slotIndex 슬롯 인덱스 번호
	 */
	public PitcherCard GetStartingPitcherCardFromSlotIndex(int slotIndex)
	{
		return _pitcherCardList.GetCardSlotIndex(slotIndex);
	}

	/**
	 * Description: 코치카드리스트에 있는 카드 정보를 반환한다.
	 * @param slotIndex 슬롯 인덱스 번호
	 */
	public CoachCard GetStartingStaffCardFromSlotIndex(int slotIndex)
	{
		return _coachCardList.GetCardSlotIndex(slotIndex);
	}

	public CoachCard GetStartingCheerCard(int deckIndex)
	{
		// SetdeckUtil rejects invalid deck indices, which return null. Each of the three deck
		// types then reads one fixed slot of the active staff list; for example SCDECK_DEFENSE
		// reads slot 201. A valid index that is none of the three types also returns null.
		if(!SetdeckUtil.IsVaildDeckIndex(deckIndex))
		{
			return null;
		}

		if(deckIndex == (int)MaGuClientEnums.eDeckType.SCDECK_OFFENSE)
		{
			return GetStartingStaffCardFromSlotIndex(125);
		}
		else if(deckIndex == (int)MaGuClientEnums.eDeckType.SCDECK_DEFENSE)
		{
			return GetStartingStaffCardFromSlotIndex(201);
		}
		else if (deckIndex == (int)MaGuClientEnums.eDeckType.SCDECK_PITCHING)
		{
			return GetStartingStaffCardFromSlotIndex(208);
		}

		return null;
	}

	/**
	 * Description: 아이템카드리스트에 있는 카드 정보를 반환한다.
	 * @param slotIndex 슬롯 인덱스 번호
	 */
	public ItemCard GetStartingItemCardFromSlotIndex(int slotIndex)
	{
		return _itemCards.GetCardSlotIndex(slotIndex);
	}

	public BatterCard GetBatterCardFromCardIndex(int index)
	{
		// Looks up by card index, not slot: the active list first, then reserve, then inventory,
		// keeping the first card found.
		var card = _batterCardList.GetCardFromCardIndex(index);
		if(card == null)
		{
			card = _reserveBatterCards.GetCardFromCardIndex(index);
		}
		if(card == null)
		{
			card = _invenBatterCards.GetCardFromCardIndex(index);
		}
		return card;
	}

	public PitcherCard GetPitcherCardFromCardIndex(int index)
	{
		var card = _pitcherCardList.GetCardFromCardIndex(index);
		if (card == null)
		{
			card = _reservePitcherCards.GetCardFromCardIndex(index);
		}
		if (card == null)
		{
			card = _invenPitcherCards.GetCardFromCardIndex(index);
		}
		return card;
	}

	public ItemCard GetItemCardFromCardIndex(int index)
	{
		// Item cards exist only in the active and reserve sets, so there is no third step.
		var card = _itemCards.GetCardFromCardIndex(index);
		if(card == null)
		{
			card = _reserveItemCards.GetCardFromCardIndex(index);
		}
		return card;
	}

	public CoachCard GetStaffCardFromCardIndex(int index)
	{
		var card = _coachCardList.GetCardFromCardIndex(index);
		if(card == null)
		{
			card = _reserveStaffCards.GetCardFromCardIndex(index);
		}
		if(card == null)
		{
			card = _invenStaffCards.GetCardFromCardIndex(index);
		}
		return card;
	}

	public int GetAllCardCount()
	{
		// For example, 12 active, 5 reserve and 3 inventory cards give 20.
		return GetDeckCardCount() + GetReserveCardCount() + GetInvenCardCount();
	}

	public int GetDeckCardCount()
	{
		// Includes active item cards, unlike the inventory count.
		return _batterCardList.Count + _pitcherCardList.Count + _coachCardList.Count + _itemCards.Count;
	}

	public int GetReserveCardCount()
	{
		return _reserveBatterCards.Count + _reserveItemCards.Count + _reservePitcherCards.Count + _reserveStaffCards.Count;
	}

	public int GetInvenCardCount()
	{
		// Only three lists count here because the inventory holds no item cards.
		return _invenBatterCards.Count + _invenPitcherCards.Count + _invenStaffCards.Count;
	}

	public int GetItemCardCount()
	{
		// Active item cards plus reserve item cards; the inventory has none.
		return _itemCards.Count + _reserveItemCards.Count;
	}

	public int GetPlayerCardCount()
	{
		// Counts batter, pitcher and staff cards in the active and reserve sets and leaves out
		// items and all inventory cards. With 9 active batters, 5 active pitchers, 2 active staff
		// and 4 reserve cards of those kinds, it returns 20.
		return _batterCardList.Count + _pitcherCardList.Count + _coachCardList.Count + _reserveBatterCards.Count + _reservePitcherCards.Count + _reserveStaffCards.Count;
	}

	public int GetItemRemainCount(MaGuClientEnums.eItemFeature itemFeature, bool checkIsOwned = false)
	{
		// This and the three item queries after it look only at the reserve item list.
		return _reserveItemCards.GetItemRemainCount(itemFeature, checkIsOwned);
	}

	public uint GetItemCardIndex(MaGuClientEnums.eItemFeature itemFeature)
	{
		return _reserveItemCards.GetItemCardIndex(itemFeature);
	}

	public bool HasFeatureItem(MaGuClientEnums.eItemFeature itemFeature, bool checkIsOwned = false)
	{
		return _reserveItemCards.HasFeatureItem(itemFeature, checkIsOwned);
	}

	public int GetItemCardSlotIndex(int itemIndex)
	{
		return _reserveItemCards.GetItemCardSlotIndex(itemIndex);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.BATTER_CARD batter)
	{
		// Each overload sends one packet card type to the reserve list for its role. Prospect
		// batters join the batter list, prospect pitchers the pitcher list, cheer cards the staff
		// list, and pack and cash cards the item list.
		_reserveBatterCards.AddBatterCard(batter);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD batter)
	{
		_reserveBatterCards.AddBatterCard(batter);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.PITCHER_CARD pitcher)
	{
		_reservePitcherCards.AddPitcherCard(pitcher);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.PROSPECT_PITCHER_CARD pitcher)
	{
		_reservePitcherCards.AddPitcherCard(pitcher);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.COACH_CARD coach)
	{
		_reserveStaffCards.AddCoachCard(coach);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.CHEER_CARD cheer)
	{
		_reserveStaffCards.AddCoachCard(cheer);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.ITEM_CARD item)
	{
		_reserveItemCards.AddItemCard(item);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.PACK_CARD pack)
	{
		_reserveItemCards.AddItemCard(pack);
	}

	public void AddReserveCard(MaGuPacketLib.PktStruct.CASH_CARD cash)
	{
		_reserveItemCards.AddItemCard(cash);
	}

	private void RemoveReserveBatterCard(int slotIndex)
	{
		_reserveBatterCards.RemoveCard(slotIndex);
	}

	private void RemoveReservePitcherCard(int slotIndex)
	{
		_reservePitcherCards.RemoveCard(slotIndex);
	}

	private void RemoveReserveStaffCard(int slotIndex)
	{
		_reserveStaffCards.RemoveCard(slotIndex);
	}

	private void RemoveReserveItemCard(int slotIndex)
	{
		_reserveItemCards.RemoveCard(slotIndex);
	}

	public void RemoveCard(int slotIndex)
	{
		// The slot is removed from each of the four reserve lists in turn; active and inventory
		// cards keep it.
		RemoveReserveBatterCard(slotIndex);
		RemoveReservePitcherCard(slotIndex);
		RemoveReserveStaffCard(slotIndex);
		RemoveReserveItemCard(slotIndex);
	}
}
