using UnityEngine;

/// <summary>
/// Drives the enchant panel by pairing the data controller with the viewer. Every server response
/// handler here ends by redrawing the panel, either right away or after an effect popup.
/// </summary>
public class EnchantUIController : UnityBehaviour
{
	public CardDetailInfoPopup cardDetailInfoPopup_ = null;
	public EnchantUIViewer uiViewer_ = null;

	private PlayerCard _playerCard = null;

	private ItemUseListPopup _ItemUseListPopup = null;

	private EnchantDataController _dataController = new EnchantDataController();

	public void OnDisable()
	{
		// Ends the detail popup's tooltip as the panel goes away, before the data controller and
		// viewer drop their state.
		cardDetailInfoPopup_.ToolTipPopup.ForceQuit();

		_dataController.ReleaseEnchantDataController();
		uiViewer_.ReleaseEnchantUIViewer();
	}

	/// <summary>
	/// 초기화
	/// </summary>
	public EnchantUIController InitEnchantUIController(PlayerCard player)
	{
		_dataController.InitEnchantDataController(player, ShowServerPacketErrorPopup);
		uiViewer_.InitEnchantUIViewer(this);

		// This must be set before UpdateEnchantLevelUpPanel below, because the viewer calls
		// GetStuffName, which reads _playerCard.
		_playerCard = player;

		// 카운트 업데이트
		UpdateEnchantLevelUpPanel(_playerCard);

		// Returns itself so the caller can chain the call.
		return this;
	}

	/// <summary>
	/// 전체적인 업데이트
	/// </summary>
	/// <param name="playerCard"></param>
	public void UpdateEnchantLevelUpPanel(PlayerCard playerCard)
	{
		// The clear-item count is read on every refresh and only feeds the clear button's count
		// label.
		int curClearItem = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.CLEAR_ENCHANT);
		
		uiViewer_.UpdateEnchantGauge(playerCard);
		uiViewer_.UpdateAvailableTryLabel(playerCard);

		uiViewer_.UpdateItemUseEnableButton(_dataController.IsItemUseBtnEnable(playerCard));
		uiViewer_.UpdateClearEnableButton(_dataController.isEnchantClearBtnEnable(playerCard), curClearItem);
		uiViewer_.UpdateEnchantTryButton(_dataController.isEnchantCardBtnEnable(playerCard));
	}

	/// <summary>
	/// 서버 Req/Res관련 에러 팝업
	/// </summary>
	/// <param name="resultCode"></param>
	public void ShowServerPacketErrorPopup(int resultCode)
	{
		string msg = string.Format("Error Code :  {0}", resultCode);
		UnitySingleton<MessagePopup>.Instance.OpenPopupOK(msg);
	}

	#region E--->>> Del_Click

	/// <summary>
	/// 아이템 사용 컨펌 팝업 출력
	/// </summary>
	public void OnClickItemUseBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		_ItemUseListPopup = UnitySingleton<PopupControl>.Instance.Open<ItemUseListPopup>("ItemUseListPopup") as ItemUseListPopup;
		// The popup is kept so Del_PopupConfirmItemUse can close it. The row callback receives the
		// row's 0-based position.
		_ItemUseListPopup.SetItemUsePopup(Del_PopupSelectItemUseIndex, _playerCard, _dataController.GetListPopupDataInfo(_playerCard));
	}

	/// <summary>
	/// 기운 제거 컨펌 팝업 출력
	/// </summary>
	public void OnClickEnchantClearBtn()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(
			UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_LEVEL_CLEAR_POPUP"), (int)_playerCard.index, Del_PopupConfirmEnchantClear); 
	}
	
	/// <summary>
	/// 기운 받기 컨펌 팝업 출력
	/// </summary>
	public void OnClickEnchantTryClick()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

		// enableCoupon is passed into the confirm popup and comes back as the data of
		// Del_PopupConfirmEnchantTry. The coupon prompt shows no cost.
		bool enableCoupon = _dataController.GetIsEnableRareCardEnchantCoupon(_playerCard);
		if(enableCoupon)
		{
			int itemIndex = UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.RARE_ENCHANT_COUPON);

			string msg = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_LEVEL_PASS_POPUP"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(msg, itemIndex, Del_PopupConfirmEnchantTry, null, enableCoupon);
		}
		else
		{
			uint cost = AbilityUtil.GetEnchantLevelUpCost(_playerCard);

			string msg = string.Format(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_LEVEL_GUNY_POPUP"),cost.ToString("n0"));
			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(msg, Del_PopupConfirmEnchantTry, null, enableCoupon);	
		}
	}
	#endregion

	#region E--->>> Del_PopupSelect/Confirm

	/// <summary>
	/// 아이템 사용 중간 처리 - 팝업
	/// </summary>
	/// <param name="itemIndex"></param>
	/// <param name="selectIndex"></param>
	private void Del_PopupSelectItemUseIndex(int itemIndex, int selectIndex)
	{
		// selectIndex travels through the yes/no popup as its data and returns in
		// Del_PopupConfirmItemUse.
		UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_ItemCard(_dataController.GetItemUseConfirmMessage(_playerCard, selectIndex),
		                                                              itemIndex, Del_PopupConfirmItemUse, null, selectIndex);
	}

	/// <summary>
	/// 아이템 사용  컨펌팝업
	/// 각 아이템별 패킷처리
	/// </summary>
	/// <param name="data"></param>
	private void Del_PopupConfirmItemUse(object data)
	{
		// The list popup is closed first, so it is gone whatever the request does.
		UnitySingleton<PopupControl>.Instance.Close(_ItemUseListPopup);

		int selectIndex = (int)data;
		// This shifts the 0-based row position to the 1-based index used by GetItemUseDelegate and
		// SelectItemUsePopup, so the first row (0) becomes 1.
		selectIndex++;

		EnchantDataController.Res_ItemUse fun = GetItemUseDelegate(_playerCard, selectIndex);
		_dataController.SelectItemUsePopup(fun, _playerCard, selectIndex);
	}

	private void Del_PopupConfirmEnchantClear(object data)
	{
		_dataController.Req_EnchantClear(Del_EnchantClear, (uint)_playerCard.basicInfo.index, _playerCard.slotIdx, false);
	}

	private void Del_PopupConfirmEnchantTry(object data)
	{
		// On the coupon path cost stays 0. Otherwise the cost is computed again at confirm time
		// rather than taken from the prompt.
		bool enableCoupon = (bool)data;
		uint cost = 0u;

		if(enableCoupon)
		{}
		else
		{
			cost = AbilityUtil.GetEnchantLevelUpCost(_playerCard);
		}

		_dataController.Req_EnchantCard(Del_EnchantTry, _playerCard.index, _playerCard.slotIdx, cost);
	}
	#endregion
	
	#region E--->>> Del_Res

	/// <summary>
	/// 타입열은경우 로직
	/// </summary>
	/// <param name="result"></param>
	private void Del_EnchantItemUseBlaster(int result, int type)
	{
		// 강화 성공
		if(0 == result)
		{
			// The panel is redrawn only on success (result 0). On failure it is left unchanged.
			UpdateEnchantLevelUpPanel(_playerCard);
			cardDetailInfoPopup_.UpdateCardInfo();
		}
		// 강화 실패
		else
		{}
	}

	/// <summary>
	/// 아이템 한방에 강화 로직
	/// </summary>
	/// <param name="result"></param>
	private void Del_EnchantItemUseHigh(int result, int type)
	{
		// Passes true as isHighCoupon, so the effect popup uses the purple gauge. The panel redraw
		// waits for LevelupTryEffectEnd.
		bool isSucccess = (0 == result) ? true : false;
		bool isEnableBtn = true;
		
		uiViewer_.ShowTryEffect(isSucccess, isEnableBtn);
	}

	/// <summary>
	/// 아이템 주입 강화 로직
	/// </summary>
	/// <param name="result"></param>
	private void Del_EnchantItemUseInject(int result, int type)
	{
		// Redraws whatever the result is.
		UpdateEnchantLevelUpPanel(_playerCard);
		cardDetailInfoPopup_.UpdateCardInfo();
	}

	/// <summary>
	/// 강화 제거 - 서버에서 기존 스탯 Rollback 시그널을 받으면
	/// 클라이언트도 적용
	/// </summary>
	/// <param name="result"></param>
	private void Del_EnchantClear(int result)
	{
		UpdateEnchantLevelUpPanel(_playerCard);
		cardDetailInfoPopup_.UpdateCardInfo();
	}

	/// <summary>
	/// 기운 받기 패킷 Result
	/// </summary>
	/// <param name="result"></param>
	private void Del_EnchantTry(int result)
	{
		// Passes false as isHighCoupon, so the effect popup uses the normal gauge. The redraw
		// comes from LevelupTryEffectEnd once the effect closes.
		bool isEnableBtn = false;
		bool isSucccess = false;
		
		isSucccess = (0 == result) ? true : false;

		uiViewer_.ShowTryEffect(isSucccess, isEnableBtn);
	}
	#endregion

	#region E--->>> Del_Effect
	/// <summary>
	/// UI 사라지는 연출 후 로직
	/// </summary>
	public void LevelUpUIEffectEnd()
	{
		// The viewer calls this after the level-up label effect finishes.
		ShowBraggingPopup(_playerCard);
	}

	/// <summary>
	/// 카드 강화 연출 후 UI 업데이트
	/// </summary>
	public void LevelupTryEffectEnd()
	{
		UpdateEnchantLevelUpPanel(_playerCard);
		cardDetailInfoPopup_.UpdateCardInfo();
	}

	#endregion

	#region E--->>> Etc.

	/// <summary>
	/// 자랑 팝업
	/// </summary>
	/// <param name="playerCard"></param>
	private void ShowBraggingPopup(PlayerCard playerCard)
	{
		ChatUtil.OpenPopupCardEnchantLevelOver6(playerCard.slotIdx);
	}

	/// <summary>
	/// 제료 아이템 이름 가져오기
	/// </summary>
	/// <returns></returns>
	public string GetStuffName(int stuffIndex)
	{
		return _dataController.GetStuffName(_playerCard, stuffIndex);
	}

	/// <summary>
	/// 아이템 사용시 각 아이템 타입별 응답 델리게이트 가져오기
	/// </summary>
	/// <param name="selectIndex"></param>
	/// <returns></returns>
	private EnchantDataController.Res_ItemUse GetItemUseDelegate(PlayerCard playerCard, int selectIndex)
	{
		EnchantDataController.Res_ItemUse res = null;

		// Maps the 1-based row to a response handler. Special: 1–2 go to High and 3 to Blaster.
		// Rare/Legend/Elite/Black: 1 goes to High, 2–3 to Blaster and 4–6 to Inject. Any other
		// grade or index returns null.
		switch(playerCard.Grade)
		{
			case Card.eGrade.Special :
				if(1 == selectIndex || 2 == selectIndex)
				{
					res = Del_EnchantItemUseHigh;
				}
				else if(3 == selectIndex)
				{
					res = Del_EnchantItemUseBlaster;
				}
				break;
			case Card.eGrade.Rare	:
			case Card.eGrade.Legend	:
			case Card.eGrade.Elite	:
			case Card.eGrade.Black	:
				if(1 == selectIndex)
				{
					res = Del_EnchantItemUseHigh;
				}
				else if(2 == selectIndex || 3 == selectIndex)
				{
					res = Del_EnchantItemUseBlaster;
				}
				else if(4 == selectIndex || 5 == selectIndex || 6 == selectIndex)
				{
					res = Del_EnchantItemUseInject;
				}
				break;
		}

		return res;
	}
	#endregion
}
