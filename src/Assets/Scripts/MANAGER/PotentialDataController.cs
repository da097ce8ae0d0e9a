/*
 * Acts as the go-between for card potential operations (blaster, clear, enchant), with
 * PotentialNetManager carrying the requests and their responses. InitPotentialDataController must
 * run first: it creates and registers the net manager and stores the error callback. Each Req_
 * method stores the caller's callback and sends the request. When the net manager delivers the
 * response, a result code of 0 updates local item or game-money data and the card's potential
 * state through AbilityUtil, then calls the stored callback. Any other code goes to the shared
 * error callback. The remaining methods decide whether the potential buttons are enabled and look
 * up the matching item counts and table indices by card grade.
 */
using UnityEngine;
using MaGuPacketLib.Enum;
using MaGuPacketLib;

public class PotentialDataController : UnityBehaviour
{
    /// <summary>
    /// Receives the server result code; the success callbacks are only invoked with 0, the error
    /// callback only with the nonzero code.
    /// </summary>
    public delegate void Res_Poten(int result);
    /// <summary>
    /// potenIndex is the new potential type minus one, which matches the zero-based index taken by
    /// isPotentialIndexCurrentOn and GetPotentialName.
    /// </summary>
    public delegate void Res_PotenEnchant(int result,int potenIndex);
    private PotentialNetManager _netManager;
    private PlayerCard          _playerCard;

    /// <summary>
    /// Each of these fields holds only the latest callback of its kind, so a second request of the
    /// same kind made before the first response replaces it, and the first response then reports to
    /// the newer caller.
    /// </summary>
    private Res_Poten           _delPotentialBlaster;
    private Res_Poten           _delPotentialClear;
    private Res_PotenEnchant    _delPotentialEnchant;
    /// <summary>
    /// Set by InitPotentialDataController and shared by all three responses; if it is null, failed
    /// results reach no caller.
    /// </summary>
    private Res_Poten           _delPotenError;                     // 에러

	#region Public 함수들

    /// <summary>
    /// Must run before any Req_ call, since those use _netManager; the net manager is created only
    /// once and reused, and each call registers it again.
    /// </summary>
    public void InitPotentialDataController(PlayerCard playerCard, Res_Poten del = null)
    {
        _delPotenError = del;
        _playerCard = playerCard;
        if (_netManager == null)
        {
            _netManager = new PotentialNetManager(this);
        }
        _netManager.InitPotentialNetManager();
    }

    /// <summary>
    /// Needs a prior Init call, because it uses _netManager.
    /// </summary>
    public void ReleasePotentialDataController()
    {
        _netManager.ReleasePotentialNetManger();
        _playerCard = null;
    }

    /// <summary>
    /// The result arrives later, when PotentialNetManager.OnResponse calls Res_PotentialBlaster.
    /// </summary>
    public void Req_PotentialBlaster(Res_Poten del, uint cardIndex, ushort slotIndex)
    {
        _delPotentialBlaster = del;
        _netManager.Req_PotentialBlaster(cardIndex, slotIndex);
    }
    public void Req_PotentialClear(Res_Poten del, uint cardIndex, ushort slotIndex)
    {
        _delPotentialClear = del;
        // The free-experience flag is sent as false from here.
        _netManager.Req_PotentialClear(cardIndex, slotIndex, false);
    }
    public void Req_PotentialEnchant(Res_PotenEnchant del, uint cardIndex, ushort slotIndex)
    {
        _delPotentialEnchant = del;
        _netManager.Req_PotentialEnchant(cardIndex, slotIndex);
    }
    /// <summary>
    /// On result 0 the used item stack is updated, the slot's potential is set through AbilityUtil
    /// and then the caller's callback runs; any other code leaves local data unchanged and goes to
    /// the error callback.
    /// </summary>
    public void Res_PotentialBlaster(WebResPotentialBlaster data)
    {
        if (data.nResultCode == 0)
        {
            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            AbilityUtil.SetPotentialBlaster(data.nSlotIdx);
            if (_delPotentialBlaster != null)
            {
                _delPotentialBlaster(data.nResultCode);
            }
        }
        else //  에러
        {
            if (_delPotenError != null)
            {
                _delPotenError(data.nResultCode);
            }
            return;
        }
    }
    public void Res_PotentialClear(WebResPotentialClear data)
    {
        if (data.nResultCode == 0)
        {
            // When both the item slot and the remaining count are 0, the cost is treated as game
            // money and nGameMoneyLeft replaces the local balance; otherwise the item stack is
            // updated, and a remaining count of 0 removes it.
            if (data.itemSlotIdx == 0 && data.itemRemainCnt == 0)
            {
                Session.Instance.LoginUser.UpdateGameMoney(data.nGameMoneyLeft);
            }
            else
            {
                UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            }
            AbilityUtil.SetPotentialClear(data.nSlotIdx);
            if (_delPotentialClear != null)
            {
                _delPotentialClear(data.nResultCode);
            }
        }
        else //  에러
        {
            if (_delPotenError != null)
            {
                _delPotenError(data.nResultCode);
            }
            return;
        }
    }
    public void Res_PotentialEnchant(WebResPotentialEnchant data)
    {
        if (data.nResultCode == 0)
        {
            // Same split between game-money and item payment as in Res_PotentialClear.
            if (data.itemSlotIdx == 0 && data.itemRemainCnt == 0)
            {
                Session.Instance.LoginUser.UpdateGameMoney(data.nGameMoneyLeft);
            }
            else
            {
                UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            }
            // The slot is set with the server's type value unchanged.
            AbilityUtil.SetPotentialType(data.nSlotIdx, (eCardPotential)data.nType);
            if (_delPotentialEnchant != null)
            {
                // The callback gets the type minus one: for nType 3 the slot gets type 3 and the
                // callback receives 2. The prefix decrement also changes data.nType, so any later
                // reads see the lowered value.
                int type = --data.nType;
                _delPotentialEnchant(data.nResultCode, type);
            }
        }
        else //  에러
        {
            if (_delPotenError != null)
            {
                _delPotenError(data.nResultCode);
            }
            return;
        }
    }
    
    /// <summary>
    /// inputIndex is zero-based while potentialType is compared one-based, hence the increment:
    /// inputIndex 1 becomes 2 and is on only when potentialType is 2. Changeable cards have a
    /// single entry, so only index 0 counts as on.
    /// </summary>
    public bool isPotentialIndexCurrentOn(PlayerCard playerCard, int inputIndex)
    {
        bool result = false;
        inputIndex++;
        if (playerCard.Grade == Card.eGrade.Changeable)
        {
            if (inputIndex == 1)
            {
                result = true;
            }
        }
        else
        {
            result = ((int)playerCard.potentialType == inputIndex);
        }
        return result;
    }
    
    public bool IsCoachTrainingPotential(PlayerCard playerCard)
    {
        bool result = false;
        // Looks up the table row for the card's current coach training; a missing row gives false,
        // and playerCard.coachTraining must not be null.
        CoachTraining training = playerCard.coachTraining;
        CoachTrainingAbilInfo tableData = UnitySingleton<TableManager>.Instance.GetCoachTrainingAbilInfo((int)training.TrainingIndex);
        result = tableData != null && CoachTrainingUtil.IsTrainingPoten(tableData.index, (int)playerCard.index);
        return result;
    }

    /// <summary>
    /// False when the potential feature is off, for Changeable cards, and for cards in an inventory
    /// slot, tradeable cards or unowned default cards; grades not listed in the switch also end as
    /// false.
    /// </summary>
    public bool isPotentialBlasterBtnEnable(PlayerCard playerCard)
    {
        // 포텐셜 비활성화 상태일 경우
        if (!ActiveManager.isPotential)
        {
            return ActiveManager.isPotential;
        }

        bool result = false;
        // 변화구 카드면 포텐셜 항목이 없음.
        if (playerCard.Grade == Card.eGrade.Changeable)
        {
            return result;
        }

        // 인벤토리 성장일 경우 
        if ( TableManager.IsInvenSlotIndex(playerCard.slotIdx) || // 인벤일 경우
            playerCard.IsTradeableCard() || // 트레이드 카드
            (playerCard.IsDefault && !playerCard.IsOwned)) // 기본카드 미보유중
        {
            return result;
        }

        switch (playerCard.Grade)
        {
            case Card.eGrade.Special:
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
                // All three must hold: potential type 0, points below the maximum for the card's
                // level, and at least one blaster item of the kind matching the grade.
                result = (int)playerCard.potentialType == 0 && //봉인상태일 경우 && 
                        playerCard.potentialPoint < AbilityUtil.GetMaxPotenPoint(playerCard.basicInfo.lv) && //만렙이 아닐 경우 && 
                        GetPotentialBlasterItemRemainCount(playerCard) > 0; ; // 아이템 수가 1개라도 있을 경우.
                break;
        }
        return result;
    }

    /// <summary>
    /// Same early exits as isPotentialBlasterBtnEnable; the card's potential must already be
    /// applied.
    /// </summary>
    public bool isPotentialClearBtnEnable(PlayerCard playerCard)
    {
        // 포텐셜 비활성화 상태일 경우
        if (!ActiveManager.isPotential)
        {
            return ActiveManager.isPotential;
        }

        bool result = false;
        // 변화구 카드면 포텐셜 항목이 없음.
        if (playerCard.Grade == Card.eGrade.Changeable)
        {
            return result;
        }
        // 인벤토리 성장일 경우 
        if (TableManager.IsInvenSlotIndex(playerCard.slotIdx) || // 인벤일 경우
            playerCard.IsTradeableCard() || // 트레이드 카드
            (playerCard.IsDefault && !playerCard.IsOwned)) // 기본카드 미보유중
        {
            return result;
        }

        switch (playerCard.Grade)
        {
            case Card.eGrade.Special:
                // Special cards may pay with game money instead of an item, but only when the
                // balance is strictly above 70000, so exactly 70000 is not enough.
                result = playerCard.isPotentialEnabled && //적용상태일 경우 &&
                         (GetPotentialClearItemRemainCount(playerCard) > 0 || // 아이템 또는
                           Session.Instance.LoginUser.gameMoney > 70000); // 게임머니가 충족될 경우.
                break;
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
                // These grades have no money option and need at least one clear item.
                result = playerCard.isPotentialEnabled && //적용상태일 경우 && 
                        GetPotentialClearItemRemainCount(playerCard) > 0; // 아이템 수가 1개라도 있을 경우.
                break;
        }
        return result;
    }

    public bool IsPotentialEnchantBtnEnable(PlayerCard playerCard)
    {
        // 포텐셜 비활성화 상태일 경우
        if (!ActiveManager.isPotential)
        {
            return ActiveManager.isPotential;
        }

        bool result = false;
        // Enchant items are not grade-specific, so the count is read once, before the early exits.
        int potenItemCount = GetPotentialEnchantItemRemainCount();
        long gameMoney = Session.Instance.LoginUser.gameMoney;
        // 변화구 카드면 포텐셜 항목이 없음.
        if (playerCard.Grade == Card.eGrade.Changeable)
        {
            return result;
        }

        // 인벤토리 성장일 경우 
        if (TableManager.IsInvenSlotIndex(playerCard.slotIdx) || // 인벤일 경우
            playerCard.IsTradeableCard() || // 트레이드 카드
            (playerCard.IsDefault && !playerCard.IsOwned)) // 기본카드 미보유중
        {
            return result;
        }

        // No grade switch here, so any grade that passed the exits qualifies; unlike the clear
        // check, a balance of exactly 20000 is enough.
        result = playerCard.isPotentialActiveEnable && //활성화가 되어 있는지 &&
                (potenItemCount > 0 || // 아이템이 1개라도 있을 경우.
                  !(gameMoney < 20000)); // 게임머니가 20000 이상일 경우
        return result;
   }

    /// <summary>
    /// For Changeable cards only index 0 has a name, taken from the active potential; the other
    /// listed grades index into basicInfo.potential, so inputIndex must lie within that array. A
    /// missing table row gives an empty string.
    /// </summary>
    public string GetPotentialName(PlayerCard playerCard, int inputIndex)
    {
        string result = string.Empty;
        PotentialInfo info = null;
        switch (playerCard.Grade)
        {
            case Card.eGrade.Changeable:
                if (inputIndex == 0)
                {
                    int tableidx = playerCard.GetActivePotenIndex();
                    info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(tableidx);
                }
                break;
            case Card.eGrade.Special:
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
                info = UnitySingleton<TableManager>.Instance.GetPotentialInfo(playerCard.basicInfo.potential[inputIndex]);
                break;
        }
        if (info == null) return result;
    
        result = info.name;
        return result;
    }

    /// <summary>
    /// Special cards use the Special-only blaster item, the other listed grades share the general
    /// one, and any unlisted grade counts 0.
    /// </summary>
    public int GetPotentialBlasterItemRemainCount(PlayerCard playerCard)
    {
        int result = 0;
        switch (playerCard.Grade)
        {
            case Card.eGrade.Special:
                result = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.POTENTIAL_BLASTER_FOR_SPECIAL,false);
                break;
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
            case Card.eGrade.Changeable:
                result = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.POTENTIAL_BLASTER,false);
                break;
        }
        return result;
    }

    /// <summary>
    /// Same grade split as the blaster count, applied to the clear items.
    /// </summary>
    public int GetPotentialClearItemRemainCount(PlayerCard playerCard)
    {
        int result = 0;
        switch (playerCard.Grade)
        {
            case Card.eGrade.Special:
                result = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.POTENTIAL_CLEAR_FOR_SPECIAL,false);
                break;
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
            case Card.eGrade.Changeable:
                result = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.CLEAR_POTENTIAL,false);
                break;
        }
        return result;
    }

    public int GetPotentialEnchantItemRemainCount()
    {
        int result = 0;
        result = UnitySingleton<CardManager>.Instance.GetItemRemainCount(MaGuClientEnums.eItemFeature.POTENTIAL_ENCHANT,false);
        return result;
    }
    /// <summary>
    /// Uses the same grade split as GetPotentialBlasterItemRemainCount and returns 0 for unlisted
    /// grades.
    /// </summary>
    public int GetPotentialBlasterItemIndexOfTable(PlayerCard playerCard)
    {
        switch (playerCard.Grade)
        {
            case Card.eGrade.Special: return UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.POTENTIAL_BLASTER_FOR_SPECIAL);
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
            case Card.eGrade.Changeable:
                return UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.POTENTIAL_BLASTER);
        }
        return 0;
    }
    /// <summary>
    /// Uses the same grade split as GetPotentialClearItemRemainCount and returns 0 for unlisted
    /// grades.
    /// </summary>
    public int GetPotentialClearItemIndexOfTable(PlayerCard playerCard)
    {
        switch (playerCard.Grade)
        {
            case Card.eGrade.Special: return UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.POTENTIAL_CLEAR_FOR_SPECIAL);
            case Card.eGrade.Rare:
            case Card.eGrade.Legend:
            case Card.eGrade.Elite:
            case Card.eGrade.Black:
            case Card.eGrade.Changeable:
                return UnitySingleton<TableManager>.Instance.GetItemCardIndex(MaGuClientEnums.eItemFeature.CLEAR_POTENTIAL);
        }
        return 0;
    }
	#endregion

	#region Private 함수들
    /// <summary>
    /// Applies a server-reported remaining count to a locally held item card: a slot with no card
    /// is ignored, a count of 0 removes the card, and any other count overwrites its remaining
    /// amount.
    /// </summary>
    private void UpdateItemCount(int itemSlotIndex, int itemReaminCount)
    {
       // 아이템이라면
        ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetReserveItemCardFromSlotIndex(itemSlotIndex);
        if (itemCard == null) return;

        // 데이터 변경
        ItemCardInfo itemcardtableInfo = (ItemCardInfo)itemCard.itemCardInfo;
        int itemRemainBefore = UnitySingleton<CardManager>.Instance.GetItemRemainCount((MaGuClientEnums.eItemFeature)itemcardtableInfo.feature,false);
        if (itemReaminCount == 0)
        {
            UnitySingleton<CardManager>.Instance.RemoveCard(itemSlotIndex);
        }
        else
        {
            UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(itemSlotIndex, itemReaminCount);
        }

        int itemRemainAfter = UnitySingleton<CardManager>.Instance.GetItemRemainCount((MaGuClientEnums.eItemFeature)itemcardtableInfo.feature,false);
    }
	#endregion
}
