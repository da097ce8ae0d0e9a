/*
 * Drives the home run derby lobby screen. It shows a batter card chosen by deck tab and arrow
 * buttons, and lets the player toggle paid buff items. It then starts a derby either locally as a
 * free play or through a start request to the server. Start builds the card view and effects and
 * takes a snapshot of ticket count and game money. That snapshot then decides free play, pricing
 * and the start checks. A successful server reply and a free play both store the game setup in
 * DerbyDataManager and run a four-second countdown before loading the HomerunDerby scene, and
 * during the countdown the lobby scene ignores the back button.
 */
using MaGuClientEnums;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuPacketLib;
using System;

public class DerbyLobbyRoot : UnityBehaviour, IResponseReceiver
{
	/// <summary>
	/// Free play is offered only to guests holding less than this amount (see IsAbleToFreePlay).
	/// </summary>
	private const int HOMERUNDERBY_ENTER_GUNY = 50000;		// 홈런더비를 하기 위해서 필요한 구니의 양
	private const int BUFF_ITEM_COUNT = 4;
	/// <summary>
	/// Inclusive upper bound of the card position, so the arrows cycle through nine positions, 0 to
	/// 8.
	/// </summary>
	private const int _maxCardIndex = 8;
	
	public HomerunDerbyLobbyScene		derbyLobbyScene_ = null;
	public UnityEngine.GameObject		effectParent_ = null;
	public UnityEngine.GameObject		loadingBlack_ = null;
	public UnityEngine.Transform		batterCardParent_ = null;
	public UnityEngine.GameObject[]		itemCheckObj_ = null;
	public UnityEngine.GameObject[]		itemSpriteObj_ = null;
	public UIButton[]					itemButton_ = null;
	public UISprite[]					itemSprite_ = null;
	public UISprite[]					deckSprite_ = null;
	public UISprite[]					seasonDigit_ = null;
	public UISprite						stadiumSprite_ = null;
	public UILabel						stadiumLabel_ = null;
	public UILabel						priceLabel_ = null;
	public UILabel						priceGunyLabel_ = null;
	public UILabel						powerTitleLabel_ = null;
	public UILabel						contactTitleLabel_ = null;
	public UILabel						powerValueLabel_ = null;
	public UILabel						contactValueLabel_ = null;
	public UILabel						reserveTicketLabel_ = null;
	public UIButton						derbyStartBtn_ = null;
	public UnityEngine.GameObject		countDownEffParent_ = null;
	public UnityEngine.GameObject		costTicketObject_ = null;

	private ToolTipPopup				_toolTip = null;
	private BatterCard					_selectCardInfo = null;
	private CardObjectBase				_cardObjectBase = null;
	/// <summary>
	/// Scroll position inside the chosen deck; it is reset to 3 whenever a deck tab is picked.
	/// </summary>
	private int							_curCardIndex = 3;
	private int							_selectStadiumIndex = 0;
	private int							_curDeckIndex = 0;
	private int							_preClickBuffIndex = -1;
	private bool						_isStartEnable = false;
	/// <summary>
	/// Guny cost compared with money when starting. SetStadiumInfo writes the map fee here and
	/// RefreshNeedGunyLabel writes the sum of checked items, so it holds whichever ran last.
	/// </summary>
	private int							_needGuny = 0;
	private string[]					stadiumSpriteName = new string[] { "hrd_bg_stadium_00", "hrd_bg_stadium_01" };

	private BatterStatus				_tempBatterStatus = null;
	private int							_tempSlotIndex = 0;
	private int							_tempClickIndex = 0;
	/// <summary>
	/// Both are read once in Start and nothing in this class rereads them, so free play, the price
	/// label and the start checks all use that snapshot.
	/// </summary>
	private int							_ownDerbyTickets = 0;
	private long						_ownGameMoney = 0;

	/// <summary>
	/// Cached so each countdown reuses the same four-second wait object.
	/// </summary>
	WaitForSeconds _countDownEffTime = new WaitForSeconds(4.0f);

	public void Awake()
	{
		// Registering here lets OnResponse receive the HOMERUN_DERBY_START reply; the indicator is
		// registered for the same request type.
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.HOMERUN_DERBY_START);
	}

	public void OnDestroy()
	{
		// While the application is quitting, the removal is skipped.
		if (false == AppManager.IsQuit)
		{
			UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
		}
	}

	public void Start()
	{
		loadingBlack_.SetActive(false);

		Initialize();
		// A null caller selects deck 0 without a click sound, which also shows that deck's card
		// and refreshes the start button.
		ClickDeckBtn(null);
		RefreshDerbyStartBtnEnable();
		_ownDerbyTickets = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HOMERUNDERBY_TICKET, false);
		_ownGameMoney = UnitySingleton<Session>.Instance.LoginUser.gameMoney;
		SetReserveTicketLabel(_ownDerbyTickets);
		// Must follow the snapshot above, because the free-play check inside reads both values.
		RefreshNeedGunyLabel();
		CreateStartCountEff();

		if (AppManager.IsTaiwan == false)
		{// 한국
			SetStadiumInfo(53);	// 전독돔
		}
		else
		{// 대만
			SetStadiumInfo(65);	// Daikin AIPARK, 대만돔으로 ONLY
		}

		SetEffectTopSlot();

		RequestDerbyCareerInfo();
	}

	private void Initialize()
	{
		// The guard creates the card view only once; ShowCurSelectBatterCard depends on it
		// existing.
		if (_cardObjectBase == null)
		{
			UnityEngine.GameObject itemObject = ResourceLoader.Load<UnityEngine.GameObject>("Prefab/CommonUI/CardBase");
			itemObject = Instantiate(itemObject) as UnityEngine.GameObject;
			itemObject.transform.parent = batterCardParent_;
			itemObject.transform.localPosition = UnityEngine.Vector3.zero;
			itemObject.transform.localRotation = UnityEngine.Quaternion.identity;
			itemObject.transform.localScale = UnityEngine.Vector3.one;
			_cardObjectBase = itemObject.GetComponent<CardObjectBase>();
			itemObject.SetActive(true);
		}
	}

	private void CreateStartCountEff()
	{
		// The counter effect is built now but kept hidden until StartCountDown activates its
		// parent.
		UnityEngine.GameObject FXObject = Instantiate(ResourceLoader.Load<UnityEngine.GameObject>("Graphic/FX/Lobby/Prefab/HD_Lobby_Counter_EF")) as UnityEngine.GameObject;
		FXObject.transform.parent = countDownEffParent_.transform;
		FXObject.transform.localPosition = UnityEngine.Vector3.zero;
		FXObject.transform.localRotation = UnityEngine.Quaternion.identity;
		FXObject.transform.localScale = UnityEngine.Vector3.one;
		countDownEffParent_.SetActive(false);
	}

	IEnumerator StartCountDown()
	{
		// Setting the flag makes HomerunDerbyLobbyScene ignore back presses while the scene change
		// is pending.
		derbyLobbyScene_.isCountDown = true;
		countDownEffParent_.SetActive(true);
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "guisound03");
		yield return _countDownEffTime;
		loadingBlack_.SetActive(true);
		UnitySingleton<SceneManager>.Instance.Next("HomerunDerby");
	}

	public void ClickChangeBatterCard(UnityEngine.GameObject callObj)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		// Buttons are told apart by object name: "0" steps left, and any other number steps right.
		if (int.Parse(callObj.name) == 0)	// left
		{
			_curCardIndex--;
		}
		else
		{
			_curCardIndex++;
		}

		// Wraps around at both ends: 0 stepping left becomes 8, and 8 stepping right becomes 0.
		if (_curCardIndex < 0)
		{
			_curCardIndex = _maxCardIndex;
		}

		if (_curCardIndex > _maxCardIndex)
		{
			_curCardIndex = 0;
		}

		ShowCurSelectBatterCard();
	}

	public void ClickItemCard(UnityEngine.GameObject callObj)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		// Object names are the buff slot numbers and are used directly as indexes into the item
		// arrays.
		_tempClickIndex = int.Parse(callObj.name);

		// Clicks on slots whose item sprite is hidden do nothing.
		if(itemSpriteObj_[_tempClickIndex].activeSelf == false)
		{
			return;
		}

		if (_toolTip == null)
		{
			UnityEngine.GameObject itemObject = ResourceLoader.Load<UnityEngine.GameObject>("Prefab/Popup/ToolTipPopup");
			itemObject = Instantiate(itemObject) as UnityEngine.GameObject;
			itemObject.transform.parent = transform.parent;
			_toolTip = itemObject.GetComponent<ToolTipPopup>();
		}

		// When the tooltip is open and the slot is already checked, the tooltip closes and the
		// code falls through to uncheck the slot.
		if (_toolTip.gameObject.activeSelf == true && itemCheckObj_[_tempClickIndex].activeSelf == true)
		{
			// 툴팁이 나와 있는데 구니가 사용된 상태일 때는 클릭할 때 툴팁이 보이지 않도록
			_toolTip.ForceQuit();
		}
		else
		{		
			if (_tempClickIndex == 2)	// 2번은 '옵션돔'이라서 무조건 선택 중에 하나가 되어야 함.
			{
				// Slot 2 only shows a tooltip and returns, so its check state never changes here.
				_toolTip.ShowBasicText(callObj.transform, StringManager.Instance.Get("DERBY_GAME_LOBBY_DOME"), string.Empty, string.Empty, true);
				return;
			}
			else	// 나머지 아이템들은 구니를 소비해서 구매하여 사용
			{
				int price = TableManager.Instance.GetDerbyBuffItemInfo(_tempClickIndex + 1).price;	// 0번부터지만 필요한 인덱스는 1번부터이므로 1을 더한다.
				// Example: a guest eligible for free play who holds 30,000 and clicks an item
				// priced above that gets a notice, and the slot stays unchecked.
				if (IsAbleToFreePlay() == true && _ownGameMoney < price)
				{// 무료 플레이 조건 충족인 상태인데 사고자하는 아이템이 무료 플레이 가능 소지 금액보다 많을 경우 우왕좌왕하지 않게 막는다.
					_toolTip.ShowBasicText(callObj.transform, string.Format(StringManager.Instance.Get("DERBY_GAME_LOBBY_FREE_ABLE_GUNY"), price), string.Empty, string.Empty, true);
					return;
				}
				else
				{
					if (itemCheckObj_[_tempClickIndex].activeSelf == false)	// 일단, 구니를 소비해서 구매할 때에만 정보를 보여준다.
					{
						// The description appears only when checking; unchecking toggles without a
						// tooltip.
						_toolTip.ShowDerbyBuffItemText(callObj.transform, _tempClickIndex);
					}
				}
			}
		}

		// After the toggle, the price label and the start button are recomputed from the new check
		// states.
		itemCheckObj_[_tempClickIndex].SetActive(!itemCheckObj_[_tempClickIndex].activeSelf);
		RefreshNeedGunyLabel();
		RefreshDerbyStartBtnEnable();

		_preClickBuffIndex = _tempClickIndex;
	}

	public void ClickDeckBtn(UnityEngine.GameObject callObj)
	{
		if (callObj != null)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}

		if (callObj == null)
		{
			// Null comes from Start.
			_curDeckIndex = 0;
		}
		else
		{
			_curDeckIndex = int.Parse(callObj.name);
		}

		// Each deck opens at card position 3.
		_curCardIndex = 3;

		for (int i = 0; i < deckSprite_.Length; ++i)
		{
			if (i == _curDeckIndex)
			{
				deckSprite_[i].spriteName = "hrd_btn_tab";	// active
			}
			else
			{
				deckSprite_[i].spriteName = "hrd_btn_tab_un";	// un active
			}
		}

		ShowCurSelectBatterCard();
	}

	public void ClickChangeStadium(UnityEngine.GameObject callObj)
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
	}

	public void ClickDerbyStart()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		if (_selectCardInfo == null)
		{
			return;
		}

		// A guest with no tickets and no money starts without a server request. This test is
		// narrower than IsAbleToFreePlay, which accepts any amount below 50,000.
		if (UnitySingleton<Session>.Instance.IsGuest == true && _ownDerbyTickets <= 0 && _ownGameMoney <= 0)
		{// 무료 플레이
			OnConfirmFreePlay(true);
		}
		else if (_ownDerbyTickets > 0)
		{
			// Compares money against _needGuny as last written; the server still answers with its
			// own result code.
			if (_ownGameMoney < _needGuny)
			{
				SystemPopup.Create(SystemPopup.Type.OK, StringManager.Instance.Get("OK"), StringManager.Instance.Get("DERBY_GAME_LOBBY_NEED_MORE"), (SystemPopup.OnConfirmDelegate)null);
				return;
			}

			ReqeustStartDerby();
		}
		else
		{
			SystemPopup.Create(SystemPopup.Type.OK, StringManager.Instance.Get("OK"), StringManager.Instance.Get("DERBY_GAME_LOBBY_NEED_MORE_TICKET"), (SystemPopup.OnConfirmDelegate)null);
		}
	}

	private void OnConfirmFreePlay(bool confirm)
	{
		if (confirm)
		{
			// Disabling the button blocks a second start while the countdown runs.
			derbyStartBtn_.isEnabled = false;
			bool[] buff = new bool[BUFF_ITEM_COUNT];

			for (int i = 0; i < BUFF_ITEM_COUNT; ++i)
			{
				buff[i] = false;
			}

			// Pitchers are drawn on the client, the map is chosen by region and the seed is 0,
			// because no server reply supplies them here.
			uint[] pitchers = DerbyUtils.GetDerbyPitchersRandom();

			int map = 53;

			if (AppManager.IsTaiwan)
			{
				map = 65;
			}
	
			uint derbySeed = 0;
			UnitySingleton<DerbyDataManager>.Instance.SetGameInfo(_selectCardInfo.slotIdx, pitchers, map, 0, derbySeed, buff, true);

			StartCoroutine("StartCountDown");
		}
	}

	private void ShowCurSelectBatterCard()
	{
		_tempSlotIndex = 0;
		// Translates deck tab, batter category and scroll position into the roster slot whose card
		// is shown.
		_tempSlotIndex = UnitySingleton<TeamInfoManager>.Instance.GetSlotIndexFromScrollViewIndex((TeamInfoManager.eRosterCategory1)_curDeckIndex, TeamInfoManager.eRosterCategory2.BATTER, _curCardIndex);
		_selectCardInfo = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(_tempSlotIndex);

		// An empty slot hides the card and shows zero stats; the refresh below then disables the
		// start button.
		if (_selectCardInfo == null)
		{
			_cardObjectBase.gameObject.SetActive(false);

			powerValueLabel_.text = 0.ToString();
			powerValueLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(0);
			contactValueLabel_.text = 0.ToString();
			contactValueLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(0);
		}
		else
		{
			_cardObjectBase.gameObject.SetActive(true);

			_cardObjectBase.SlotIndex = _tempSlotIndex;

			_tempBatterStatus = null;
			_tempBatterStatus = AbilityUtil.GetBatterStatusForHomerunDerby(_selectCardInfo.basicInfo.index, _selectCardInfo.slotIdx, _selectCardInfo.uniqueId); // 더비 출전 타자의 어빌리티 계산 결과 갖고오기
			// Without a computed status, the method returns before the stat labels and the start
			// button are refreshed.
			if (_tempBatterStatus == null)
			{
				return;
			}
			powerValueLabel_.text = _tempBatterStatus.power.ToString();
			powerValueLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(_tempBatterStatus.power);
			contactValueLabel_.text = _tempBatterStatus.contact.ToString();
			contactValueLabel_.color = UnitySingleton<TeamInfoManager>.Instance.GetAbilTextLabelColor(_tempBatterStatus.contact);
		}

		RefreshDerbyStartBtnEnable();
	}

	/// <summary>
	/// All three conditions must hold: a guest account, zero tickets, and money below
	/// HOMERUNDERBY_ENTER_GUNY. For example, a guest with 0 tickets and 30,000 gets true, and with
	/// 50,000 gets false.
	/// </summary>
	public bool IsAbleToFreePlay()
	{
		if(UnitySingleton<Session>.Instance.IsGuest == false)
		{
			return false;
		}

		if (_ownDerbyTickets > 0)
		{
			return false;
		}

		if (_ownGameMoney >= HOMERUNDERBY_ENTER_GUNY)
		{
			return false;
		}

		return true;
	}

	private void RefreshNeedGunyLabel()
	{
		// In free play the label shows a free text and the guny icon is hidden, and _needGuny is
		// left untouched.
		if (IsAbleToFreePlay() == true)
		{
			priceLabel_.text = StringManager.Instance.Get("DERBY_GAME_LOBBY_FREE");
			priceGunyLabel_.gameObject.SetActive(false);
			return;
		}

		_needGuny = 0;

		// Sums the table price of every checked slot, looking each up by slot plus one; with slots
		// 0 and 3 checked it adds table entries 1 and 4.
		for (int i = 0; i < itemSpriteObj_.Length; ++i)
		{
			if (itemCheckObj_[i].activeSelf == true)
			{
				_needGuny += TableManager.Instance.GetDerbyBuffItemInfo(i + 1).price;	// _tempClickIndex + 1	0=돔, 1=특대홈런, 2=빅라인히트, 3=승리의주문
			}
		}

		// "n0" adds group separators and no decimals, so 12500 shows as 12,500 in an English
		// culture.
		priceLabel_.text = _needGuny.ToString("n0");
		priceGunyLabel_.gameObject.SetActive(true);
	}

	private void RefreshDerbyStartBtnEnable()
	{
		_isStartEnable = true;

		if (_selectCardInfo == null)
		{
			_isStartEnable = false;
		}

		if (_isStartEnable == true)
		{// 현재 게임에 사용할 카드를 선택했을 때만...라이브 카드 체크
			// Live cards cannot enter the derby, so the button stays disabled for them.
			if (LiveCardUtil.IsLiveCard(_selectCardInfo.basicInfo.index))
			{// 라이브 카드는 출전 불가
				_isStartEnable = false;
			}
		}

		derbyStartBtn_.isEnabled = _isStartEnable;
	}

	private void SetDerbySeasonTitle(int number)
	{
		// Clamped to two digits: 7 shows as 0 and 7, and 123 shows as 9 and 9.
		number = Mathf.Clamp(number, 0, 99);
		int nTen = number / 10;
		int nOne = number % 10;

		seasonDigit_[0].spriteName = string.Format("hrd_top_title_num{0}", nTen);
		seasonDigit_[1].spriteName = string.Format("hrd_top_title_num{0}", nOne);
		seasonDigit_[0].MakePixelPerfect();
		seasonDigit_[1].MakePixelPerfect();
	}

	private void SetReserveTicketLabel(int count)
	{
		costTicketObject_.SetActive(true);
		reserveTicketLabel_.text = count.ToString();
		if(AppManager.IsTaiwan == false) {
			reserveTicketLabel_.MakePixelPerfect();
		}
	}

	private void SetStadiumInfo(int stadiumIndex)
	{
		if (AppManager.IsTaiwan == false)
		{// 한국
			stadiumIndex = 53;
		}
		else
		{// 대만
			stadiumIndex = 65;	// Daikin AIPARK
		}

		MapInfo mapInfo = TableManager.Instance.GetMapInfo(stadiumIndex);
		// The label reads the map name followed by its fee in guny.
		stadiumLabel_.text = string.Format("{0} ({1} " + StringManager.Instance.Get("GUNY") + ")", mapInfo.name.ToString(), mapInfo.derbyFee);
		stadiumLabel_.MakePixelPerfect();

		// This overwrites any item sum computed earlier, so right after Start the start check
		// compares money with the map fee alone.
		_needGuny = mapInfo.derbyFee;
	}

	private void ReqeustStartDerby()
	{
		derbyStartBtn_.isEnabled = false;
		MaGuPacketLib.WebReqStartDerby m_ReqStartDerby = new MaGuPacketLib.WebReqStartDerby();
		// The slot index is sent as a byte.
		m_ReqStartDerby.m_Content.derby_batter_slot = (byte)_selectCardInfo.slotIdx;

		if (AppManager.IsTaiwan == false)
		{// 한국
			m_ReqStartDerby.m_Content.derby_ground = MaGuPacketLib.Enum.eGround.GND_MA9_DOME;
		}
		else
		{// 대만
			m_ReqStartDerby.m_Content.derby_ground = MaGuPacketLib.Enum.eGround.GND_OZDOME;
		}

		// Each entry carries slot number plus one when checked and 0 otherwise; with slots 0 and 2
		// checked the array begins 1, 0, 3.
		m_ReqStartDerby.m_Content.derby_items = new byte[DerbyFuncs.DERBY_ITEM_COUNT];

		for (int i = 0; i < DerbyFuncs.DERBY_ITEM_COUNT; ++i)
		{
			if (itemCheckObj_[i].activeSelf == true)
			{
				m_ReqStartDerby.m_Content.derby_items[i] = (byte)(i + 1);	// 서버-크라 Buff Item이 약속됨. 0=돔, 1=특대홈런, 2=빅라인히트, 3=승리의주문
			}
			else
			{
				m_ReqStartDerby.m_Content.derby_items[i] = 0;
			}
		}

		// The reply comes back through OnResponse.
		UnitySingleton<Session>.Instance.Request(RequestType.HOMERUN_DERBY_START, m_ReqStartDerby);
	}

	#region IResponseReceiver

	public void OnResponse(ResponsePacket resPacket)
	{
		if (resPacket.reqType == RequestType.HOMERUN_DERBY_START)
		{
			MaGuPacketLib.WebResStartDerby m_ResDerbyStart = UnitySingleton<NetManager>.Instance.ParsePacket<MaGuPacketLib.WebResStartDerby>(resPacket);
			// A reply that fails to parse shows the not-started popup.
			if (m_ResDerbyStart == null)
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(StringManager.Instance.Get("DERBY_GAME_LOBBY_NOT_START"), null, null, true);
				return;
			}

			if (m_ResDerbyStart.nResultCode == 0)
			{
				// The reply's gameMoney is subtracted from the local total as the amount charged,
				// and the ticket count is updated for the returned slot.
				UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(UnitySingleton<Session>.Instance.LoginUser.gameMoney - m_ResDerbyStart.gameMoney);
				UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(m_ResDerbyStart.derbyTicketSlot, m_ResDerbyStart.derbyTicketRemains);

				bool[] buffItems = new bool[4];
				for(int i = 0; i < 4; ++i)
				{
					// Any nonzero item code counts as an active buff.
					buffItems[i] = m_ResDerbyStart.derby_item[i] > 0 ? true : false;
				}

				// Unlike free play, the pitchers, map and seed come from the server, and the last
				// flag is false.
				UnitySingleton<DerbyDataManager>.Instance.SetGameInfo(m_ResDerbyStart.slot_number, m_ResDerbyStart.pitcher_index, m_ResDerbyStart.map_num
					, 0, m_ResDerbyStart.derbySeed, buffItems, false);

				UnitySingleton<DerbyDataManager>.Instance.TotalRecordInfo = m_ResDerbyStart.derbyInfo;
				UnitySingleton<DerbyDataManager>.Instance.MyRecordInfo = m_ResDerbyStart.careerInfo;
				
				StartCoroutine("StartCountDown");
			}
			else if(m_ResDerbyStart.nResultCode == 1)	// 티켓 없음
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(StringManager.Instance.Get("DERBY_GAME_LOBBY_NO_TICKETS"), null, null, true);
			}
			else if (m_ResDerbyStart.nResultCode == 2)	// 구니머니 부족
			{
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(StringManager.Instance.Get("DERBY_GAME_LOBBY_NO_MONEY"), null, null, true);
			}
			else
			{
				// Other codes show the generic message with the code appended in brackets, for
				// example [3].
				UnitySingleton<MessagePopup>.Instance.OpenPopupOK(string.Format(StringManager.Instance.Get("DERBY_GAME_LOBBY_NOT_START") + "[{0}]", m_ResDerbyStart.nResultCode), null, null, true);
			}

		}
	}

	#endregion IResponseReceiver

	private void RequestDerbyCareerInfo()
	{
		// Season 0 counts as not yet loaded, so the record manager fetches the career info and
		// calls UpdateDerbySeason when done.
		if (UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonNo == 0)
		{
			UnitySingleton<RecordDataManger>.Instance.RequestDerbyCareerInfo(UpdateDerbySeason);
		}
		else
		{
			// Already loaded, so the title is set right away; UpdateDerbySeason ignores its
			// argument.
			UpdateDerbySeason(0);
		}
	}

	private void SetEffectTopSlot()
	{
		GameObject itemObj = null;
		itemObj = ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/HD_Lobby_TopSlot_EF");

		// If the prefab fails to load, the effect is skipped.
		if (itemObj != null)
		{
			itemObj = Instantiate(itemObj) as GameObject;
			itemObj.transform.parent = effectParent_.transform;
			itemObj.transform.localPosition = Vector3.zero;
			itemObj.transform.localRotation = Quaternion.identity;
			itemObj.transform.localScale = Vector3.one;
			itemObj.SetActive(true);
		}
	}

	public void UpdateDerbySeason(int dummy)
	{
		SetDerbySeasonTitle(UnitySingleton<RecordDataManger>.Instance.DerbyCareerInfo.mSeasonNo);
	}
}
