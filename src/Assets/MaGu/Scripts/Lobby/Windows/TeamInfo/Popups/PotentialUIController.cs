/*
 * Coordinates the potential section of the card detail. InitPotentialUIController binds the
 * viewer, initialises PotentialDataController with the card and an error callback, and redraws the
 * panel. Each button opens a confirmation popup; confirming sends a request through the data
 * controller with the card's basicInfo index and slot. The result callbacks redraw only when the
 * result code is 0. A successful enchant first plays PotentialRouletteEffect and redraws when it
 * is confirmed. OnDisable releases both the data controller and the viewer, so Init must run again
 * after the object is re-enabled.
 */
using UnityEngine;
using MaGuPacketLib;

public class PotentialUIController : UnityBehaviour
{
    /// <summary>
    /// Three potential slots, matching the three names and the modulo-3 landing in the roulette
    /// effect.
    /// </summary>
    public const int MAX_POTEN_COUNT = 3;
    public PotentialUIViewer uiViewer_;

    private PlayerCard _playerCard;

    /// <summary>
    /// Created once per component and reused for every card passed to Init.
    /// </summary>
    private PotentialDataController _dataController = new PotentialDataController();



    public void OnDisable()
    {
        _dataController.ReleasePotentialDataController();
        uiViewer_.ReleasePotentialUIViewer();
    }








    #region 유아이 갱신 데이터 갱신
    public PotentialUIController InitPotentialUIController(PlayerCard playerCard)
    {
        _playerCard = playerCard;
        uiViewer_.InitPotentialUIViewer(this);
        // Server errors reported by the data controller go to ShowServerPacketErrorPopup with
        // their result code.
        _dataController.InitPotentialDataController(playerCard, new PotentialDataController.Res_Poten(ShowServerPacketErrorPopup));
        UpdatePotentialUIPanel(playerCard);

        return this;
    }

    /// <summary>
    /// Every value shown (item counts, button states, gauge, slot names and flags) is read from the
    /// data controller for the given card.
    /// </summary>
    private void UpdatePotentialUIPanel(PlayerCard playerCard)
    {
        int pBlasterRemainCount = _dataController.GetPotentialBlasterItemRemainCount(playerCard);
        int pClearRemainCount = _dataController.GetPotentialClearItemRemainCount(playerCard);

        bool blasterEnable = _dataController.isPotentialBlasterBtnEnable(playerCard);
        bool clearEnable = _dataController.isPotentialClearBtnEnable(playerCard);
        bool enchantEnable = _dataController.IsPotentialEnchantBtnEnable(playerCard);

        float nowPotenPoint = playerCard.potentialPoint;
        float maxPotenPoint = AbilityUtil.GetMaxPotenPoint(playerCard.basicInfo.lv);

        string potenName = string.Empty;

        bool isPotenName = false;

        bool coach = _dataController.IsCoachTrainingPotential(playerCard);

        // Changeable cards always show the gauge at 100, whatever points are stored.
        if (playerCard.Grade == Card.eGrade.Changeable)
        {
            nowPotenPoint = 100;
        }

        uiViewer_.UpdateItemRemainCount(pBlasterRemainCount, pClearRemainCount);
        uiViewer_.UpdatePotentialUseBtnEnable(blasterEnable, clearEnable, enchantEnable);
        uiViewer_.UpdatePotentialGauge(nowPotenPoint, maxPotenPoint);

        // Each slot gets its name and on-flag, plus the coach-training flag shared by all slots.
        for (int i = 0; i < MAX_POTEN_COUNT; ++i)
        {
            isPotenName = _dataController.isPotentialIndexCurrentOn(playerCard, i);
            potenName = _dataController.GetPotentialName(playerCard, i);
            uiViewer_.UpdatePotentialSlot(i, potenName, isPotenName, coach);
        }
    }

    /// <summary>
    /// 팝업 서버오류 시 띄우기
    /// </summary>
    /// <param name="resultCode"></param>
    public void ShowServerPacketErrorPopup(int resultCode)
    {
        // For example, result code 5 shows "Error Code :  5".
        string tmp = string.Format("Error Code :  {0}", resultCode);
        UnitySingleton<MessagePopup>.Instance.OpenPopupOK(tmp);
    }
    #endregion
















    #region 버튼 Listener
    public void OnClickPotentialBlasterBtn()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        string str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTENFILL_ITEM_POPUP");
        int itemIndex = _dataController.GetPotentialBlasterItemIndexOfTable(_playerCard);

        UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_ItemCard(str,
                                                                    itemIndex,
                                                                    new MessagePopup.PopupDelegate(Del_PopupConfirmPotentialBlaster));
    }

    public void OnClickPotentialClearBtn()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        string str = string.Empty;
        int itemIndex = 0;

        // Special cards with no clear items left and at least 70000 game money get a money-based
        // prompt keyed by the card index. Otherwise an item prompt is shown. Both confirm through
        // Del_PopupConfirmPotentialClear.
        if (_playerCard.Grade == Card.eGrade.Special)
        {
            int potenClearRemainCount = _dataController.GetPotentialClearItemRemainCount(_playerCard);
            long gameMoney = UnitySingleton<Session>.Instance.LoginUser.gameMoney; // 내 게임머니

            if (potenClearRemainCount <= 0 && gameMoney >= 70000L)
            {
				// 황금 초기화 
				str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_RESET_POPUP_GUNY");
				itemIndex = (int)_playerCard.index;

                UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_Card(str,
                                                                        itemIndex,
                                                                        new MessagePopup.PopupDelegate(Del_PopupConfirmPotentialClear));
            }
			else
			{
				//초기화 아이템 소비
				str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_RESET_POPUP");
				itemIndex = _dataController.GetPotentialClearItemIndexOfTable(_playerCard);

				UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_ItemCard(str,
				                                                            itemIndex,
				                                                            new MessagePopup.PopupDelegate(Del_PopupConfirmPotentialClear));
			}
        }
        else
        {
			str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_RESET_POPUP");
			itemIndex = _dataController.GetPotentialClearItemIndexOfTable(_playerCard);

			UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo_ItemCard(str,
			                                                            itemIndex,
			                                                            new MessagePopup.PopupDelegate(Del_PopupConfirmPotentialClear));
        }
    }

    public void OnClickPotentialEnchantBtn()
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        string str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_ENABLE_POPUP");

        int potenEnchantRemainCount = _dataController.GetPotentialEnchantItemRemainCount();
        long gameMoney = UnitySingleton<Session>.Instance.LoginUser.gameMoney; // 내 게임머니

        // The 20000 game-money check only changes the prompt text; the same confirm delegate runs
        // either way.
        if (potenEnchantRemainCount <= 0 && gameMoney >= 20000L)
        {
            str = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_POTEN_ENABLE_POPUP_ITEM");
        }

        UnitySingleton<MessagePopup>.Instance.OpenPopupYesNo(str,

                                                            new MessagePopup.PopupDelegate(Del_PopupConfirmPotentialEnchant));
    }
    #endregion



















    #region 잠재력 블라스터/리셋/랜덤
    /// <summary> 공란 채우기 </summary>
    /// <param name="resultCode"></param>
    public void Del_PotentialBlaster(int resultCode)
    {
        // Nonzero result codes leave the panel as it was; errors are reported through the callback
        // set in Init.
        if (resultCode == 0)
        {
            UpdatePotentialUIPanel(_playerCard);
        }
    }

    /// <summary> 잠재력 리셋</summary>
    /// <param name="resultCode"></param>
    public void Del_PotentialClear(int resultCode)
    {
        if (resultCode == 0)
        {
            UpdatePotentialUIPanel(_playerCard);
        }
    }

    /// <summary> 잠재력 랜덤 오픈 </summary>
    /// <param name="resultCode"></param>
    /// <param name="potenIndex">반환되는 잠재능력 인덱스 (0~2)</param>
    public void Del_PotentialEnchant(int resultCode, int potenIndex)
    {
        if (resultCode == 0)
        {

            // Names are read after the server succeeds, so the roulette shows the card's current
            // three slot names.
            string[] str = new string[MAX_POTEN_COUNT];

            for (int i = 0; i < str.Length; ++i)
            {
                str[i] = _dataController.GetPotentialName(_playerCard, i); 
            }

            // The roulette's OK button calls Del_PotentialEncahntRoulette, which redraws the panel
            // after the animation is confirmed.
            PotentialRouletteEffect pre = UnitySingleton<PopupControl>.Instance.Open<PotentialRouletteEffect>("PotentialRouletteEffect") as PotentialRouletteEffect;
            pre.OpenPotentialRouletteEffect(Del_PotentialEncahntRoulette, str, potenIndex);
        }
    }

    public void Del_PotentialEncahntRoulette()
    {
        UpdatePotentialUIPanel(_playerCard);
    }
    #endregion

























    #region 팝업 컨펌버튼 델리게이트
    //--------------팝업 컨펌버튼 델리게이트
    private void Del_PopupConfirmPotentialBlaster(object data)
    {
        // The popup's data argument is ignored; the request always uses the current _playerCard.
        _dataController.Req_PotentialBlaster(Del_PotentialBlaster,
                                                            (uint)_playerCard.basicInfo.index,
                                                            _playerCard.slotIdx);
    }



    private void Del_PopupConfirmPotentialClear(object data)
    {
        _dataController.Req_PotentialClear(Del_PotentialClear,
                                                            (uint)_playerCard.basicInfo.index,
                                                            _playerCard.slotIdx);
    }



    private void Del_PopupConfirmPotentialEnchant(object data)
    {
        _dataController.Req_PotentialEnchant(Del_PotentialEnchant,
                                                                (uint)_playerCard.basicInfo.index,
                                                                _playerCard.slotIdx);
    }
    #endregion
}
