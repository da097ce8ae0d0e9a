using UnityEngine;
using System.Collections.Generic;
//using DELEGATES;
using MaGuPacketLib.PktStruct;
using MaGuClientEnums;

public class VeteranDataController
{       
    /******************************************************************
    Data Controller Class
    ******************************************************************/


    public const int MAX_SOURCE_CARD = 8;
    public const int MAX_ITEM_UST_COUNT = 7;
    public const int MIN_FOOD_SCROLL_COUNT = 9;


    public delegate void Res_Veteran(int result);
    public delegate void Res_VeteranTransfer(int result,float lucky);



    private VeteranNetManager _netManager;
    private PlayerCard _playerCard;

    //Food Card List
    private List<BasicInfoCard> _foodCardList = new List<BasicInfoCard>();
    private VeteranUtil.eFoodCardType _foodType;
    private CardSortUtil.eSortType _sortType;

    //Source List
    private List<int> _sourceCardSlotIndexList = new List<int>();
    private List<int> _sourceCardSlotIndexListForBackup = new List<int>();
    private Res_Veteran _delVeteranEnchant = null;
    private Res_VeteranTransfer _delVeteranPoint = null;
    private Res_Veteran _delVeteranPointExchange = null;
    private Res_Veteran _delVeteranInject = null;
    private Res_Veteran _delVeteranError = null;

    Color32 countColor32 = new Color32(0xDF, 0x8E, 0x00, 0xFF);

    public VeteranDataController()
    {
    }

    public VeteranUtil.eFoodCardType FoodType
    {
        get { return _foodType; }
        set { _foodType = value; }
    }

    public CardSortUtil.eSortType SortType
    {
        get { return _sortType; }
        set { _sortType = value; }
    }
    public void InitVeteranDataController(PlayerCard playerCard, Res_Veteran del)
    {
        _delVeteranError = del;
        if (_netManager == null)
        {
            _netManager = new VeteranNetManager(this);
        }
        _netManager.InitVeteranNetManager();

        _playerCard = playerCard;

    }



    public void ReleaseVeteranDataController()
    {
        ClearSourceCardList();

        _netManager.ReleaseVeteranNetManager();
    }

    #region Request
    public void Req_veteranEnchant(Res_Veteran del, uint cardIndex, ushort cardSlotIndex)
    {
        _delVeteranEnchant = del;
        _netManager.Req_VeteranEnchant(cardIndex, cardSlotIndex);
    }

    public void Req_VeteranPoint(Res_VeteranTransfer del, byte sourceCount, uint[] sourceCardIndex, ushort[] sourceCardSlotIndex, uint targetCardIndex, ushort targetCardSlotIndex)
    {
        _delVeteranPoint = del;
        
        _netManager.Req_VeteranPoint(sourceCount, sourceCardIndex, sourceCardSlotIndex, targetCardIndex, targetCardSlotIndex);
    }

    public void Req_VeteranPointExchange(Res_Veteran del, uint cardIndex, ushort cardSlotIndex, uint itemCardIndex)
    {
        _delVeteranPointExchange = del;
        _netManager.Req_VeteranPointExchange(cardIndex, cardSlotIndex, itemCardIndex);
    }

    public void Req_VeteranInject(Res_Veteran del, uint cardIndex, ushort cardSlotIndex)
    {
        _delVeteranInject = del;
        _netManager.Req_VeteranInject(cardIndex, cardSlotIndex);
    }

    #endregion

    #region Res
    public void Res_VeteranEnchant(MaGuPacketLib.WebResVeteranEnchant data)
    {
        if (data.nResultCode == 0)
        {   // Success

            ClearSourceCardList();
            VeteranUtil.SetVeteran(data.nSlotIdx);

            if (_delVeteranEnchant != null)
            {
                _delVeteranEnchant(data.nResultCode);
            }
        }
        else
        {   // Fail

            if (_delVeteranError != null)
            {
                _delVeteranError(data.nResultCode);
            }
        }
    }

    public void Res_VeteranPoint(MaGuPacketLib.WebResVeteranPoint data)
    {
        if (data.nResultCode == 0)
        {   // Success

            RemoveSourceCardOfReserve(data.nSourceCardCnt,
                                      data.nSourceSlotIdx,
                                      data.nTargetSlotIdx,
                                      data.fLucky);

            if (_playerCard.isPitcherCard)
            {
                if (data.m_pitcherCards.Count > 0)
                {
                    VeteranUtil.SetVeteranPoint(data.m_pitcherCards[0]);
                }
            }
            else
            {
                if (data.m_batterCards.Count > 0)
                {
                    VeteranUtil.SetVeteranPoint(data.m_batterCards[0]);
                }
            }

            if (_delVeteranPoint != null)
            {
                _delVeteranPoint(data.nResultCode, data.fLucky);
            }
        }
        else
        {   // Fail
            if (_delVeteranError != null)
            {
                _delVeteranError(data.nResultCode);
            }
        }
    }

    public void Res_VeteranPointExchange(MaGuPacketLib.WebResVeteranPointExchange data)
    {
        if (data.nResultCode == 0)
        {   // Success

            ClearSourceCardList();

            if (_playerCard.isPitcherCard)
            {
                if (data.m_pitcherCards.Count > 0)
                {
                    VeteranUtil.SetVeteranPoint(data.m_pitcherCards[0]);
                }
            }
            else
            {
                if (data.m_batterCards.Count > 0)
                {
                    VeteranUtil.SetVeteranPoint(data.m_batterCards[0]);
                }
            }
            
            if(data.m_cashCards.Count > 0)
            {
                UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);                
            }

            if (_delVeteranPointExchange != null)
            {
                _delVeteranPointExchange(data.nResultCode);
            }
        }
        else
        {   // Fail
            if (_delVeteranError != null)
            {
                _delVeteranError(data.nResultCode);
            }
        }
    }

    public void Res_VeteranInject(MaGuPacketLib.WebResVeteranInject data)
    {
        if (data.nResultCode == 0)
        {   // Success

            ClearSourceCardList();

            if (_playerCard.isPitcherCard)
            {
                if (data.m_pitcherCards.Count > 0)
                {
                    PITCHER_CARD pitcherCard = data.m_pitcherCards[0];
                    VeteranUtil.SetVeteran(pitcherCard.m_cardInfo.m_slotIdx);
                }
            }
            else
            {
                if (data.m_batterCards.Count > 0)
                {
                    BATTER_CARD batterCard = data.m_batterCards[0];
                    VeteranUtil.SetVeteran(batterCard.m_cardInfo.m_slotIdx);
                }
            }

            if (data.m_cashCards.Count > 0)
            {
                CASH_CARD cashCard = data.m_cashCards[0];
                UpdateItemCount(cashCard.m_cardInfo.m_slotIdx, data.m_cashCards[0].m_commonInfo.m_countRemain);
            }

            if (_delVeteranInject != null)
            {
                _delVeteranInject(data.nResultCode);
            }
        }
        else
        {   // Fail
            if (_delVeteranError != null)
            {
                _delVeteranError(data.nResultCode);
            }
        }
    }
    #endregion


    #region DataController
    //Card List   
    public void UpdateFoodCardList()
    {
        CardSortUtil.CardType cardType = CardSortUtil.CardType.BATTER;
        switch (_foodType)
        {
            case VeteranUtil.eFoodCardType.BATTER: cardType = CardSortUtil.CardType.BATTER; break;
            case VeteranUtil.eFoodCardType.PITCHER: cardType = CardSortUtil.CardType.PITCHER; break;
            case VeteranUtil.eFoodCardType.STAFF: cardType = CardSortUtil.CardType.STAFF; break;
        }

        Singleton<CardSortUtil>.Instance.SortCard(CardSortUtil.eStorage.RESERVE, cardType, _sortType);
        _foodCardList.Clear();
        _foodCardList = VeteranUtil.GetVeteranFoodCardList(_foodType);        
    }

    public BasicInfoCard GetFoodCard(int index)
    {
        return _foodCardList[index];
    }

    public int GetFoodCardListCount()
    {
        return _foodCardList.Count;
    }



    //FoodPanel Back Up Function
    public void OpenFoodPanelBackUpData()
    {
        _sourceCardSlotIndexListForBackup.Clear();
        _sourceCardSlotIndexListForBackup.AddRange(_sourceCardSlotIndexList);
    }

    public void CloseFoodPanelBackUpData(bool isApply)
    {
        if (!isApply)
        {
            _sourceCardSlotIndexList.Clear();
            _sourceCardSlotIndexList.AddRange(_sourceCardSlotIndexListForBackup);
        }

        _sourceCardSlotIndexListForBackup.Clear();
    }

    //Source List
    public bool IsContainsSourceCardList(int cardSlotIndex)
    {
        return _sourceCardSlotIndexList.Contains(cardSlotIndex);
    }
 

    public void AddSourceCardList(int cardSlotIndex)
    {
        _sourceCardSlotIndexList.Add(cardSlotIndex);
    }


    public void RemoveSourceCardList(int cardSlotIndex)
    {
        _sourceCardSlotIndexList.Remove(cardSlotIndex);
    }


    public void ClearSourceCardList()
    {
        _sourceCardSlotIndexList.Clear();        
    }

    public int GetSourceCardListCount()
    {
        return _sourceCardSlotIndexList.Count;
    }


    //Source List For Packets
    public uint[] GetSourceCardIndexArray()
    {
        uint[] cardIndex = new uint[_sourceCardSlotIndexList.Count];

        Card tempCard = null;
        for(int i = 0; i < cardIndex.Length; i++)
        {
            tempCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(_sourceCardSlotIndexList[i]);
            cardIndex[i] = tempCard.index;
        }
                                
        return cardIndex;
    }

    public ushort[] GetSourceCardSlotIndexArray()
    {
        ushort[] cardSlotIndex = new ushort[_sourceCardSlotIndexList.Count];
        for (int i = 0; i < cardSlotIndex.Length; i++)
        {
            cardSlotIndex[i] = (ushort)_sourceCardSlotIndexList[i];
        }

        return cardSlotIndex;
    }

    public int GetSourceCardSlotIndexByOrderIndex(int orderIndex)
    {
        int slotIndex = 0;
        if (orderIndex >= 0 && orderIndex < _sourceCardSlotIndexList.Count)
        {
            slotIndex =  _sourceCardSlotIndexList[orderIndex];
        }
        else
        {
#if UNITY_EDITOR
            string errorMessage = "VeteranDataController - GetSourceCardSlotIndexByOrderIndex : Index is Out of Range";
            Debug.LogError(errorMessage);
#endif
        }

        return slotIndex;
    }
    public uint ExtractResultPoint(PlayerCard playerCard)
    {
        uint point = 0;
        for (int i = 0; i < _sourceCardSlotIndexList.Count; i++)
        {
            point += (uint)VeteranUtil.GetExpectedPoint(playerCard.slotIdx,  _sourceCardSlotIndexList[i]);
        }

        return point;
    }

    //UI
    public string[] GetVeteranFoodTypeName()
    {
        string[] arrName = new string[] { UnitySingleton<StringManager>.Instance.Get("BATTER", "Default"),
                                          UnitySingleton<StringManager>.Instance.Get("PITCHER", "Default"),
                                          UnitySingleton<StringManager>.Instance.Get("STAFF", "Default")
        };
        return arrName;
    }

    public string[] GetVetranSortTypeName()
    {
        string[] arrStr = Singleton<CardSortUtil>.Instance.GetSortStringListForVeteranFood().ToArray();
        return arrStr;
    }

    public VeteranBenefitInfo GetVeteranBenefitInfo(PlayerCard playerCard)
    {
        VeteranBenefitInfo info = new VeteranBenefitInfo();
        if (playerCard.Grade == Card.eGrade.Elite)
        {
            info.isElite = true;
            info.subjects[0] = UnitySingleton<StringManager>.Instance.Get("VETERAN_ELITE_SETDECK_TITLE", "Default");
            info.strValue[0] = UnitySingleton<StringManager>.Instance.Get("VETERAN_ELITE_SETDECK_DESC", "Default");
        }

        //능력 추가
        info.subjects[1] = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_ADD_STATUS", "Default");
        info.strValue[1] = VeteranUtil.GetVeteranAbilText((int)playerCard.index);

        if (VeteranUtil.IsCorrectVeteranWeather(playerCard.basicInfo.weather2))
        {
            //날씨 추가
            info.isWeather = true;
            info.weatherSprName = UnitySingleton<TeamInfoManager>.Instance.GetWeatherSpriteName(playerCard.Weather(1));
            info.subjects[2] = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_WEATHER", "Default");
            info.strValue[2] = VeteranUtil.GetVeteranWeatherText((int)playerCard.index);
        }

        //도사 추가
        PotentialInfo data = UnitySingleton<TableManager>.Instance.GetPotentialInfo(playerCard.basicInfo.potential2);
        if (data != null)
        {
            info.isVeteran = playerCard.IsVeteran;
            info.subjects[3] = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_ADD_POTEN", "Default");
            info.strValue[3] = data.name;
        }

        return info;
    }

    public VeteranBasicPanelInfo GetVeteranBasicPanelInfo(PlayerCard playerCard)
    {
        VeteranBasicPanelInfo info = new VeteranBasicPanelInfo();

        uint tempData = playerCard.veteran.point;
        uint maxData = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        if (playerCard.IsVeteran)
        {
            tempData = maxData;
        }

        info.isReserveCard = UnitySingleton<CardManager>.Instance.GetReserveCardFromSlotIndex(playerCard.slotIdx) != null;
        info.isVeteranComplete = playerCard.IsVeteran;
        info.isVeteranPossible = VeteranUtil.IsVeteranEnableCard((int)playerCard.index);
        info.isItemUseBtnEnable = IsItemUseBtnEnable(playerCard);
        info.isShowFoodPanelBtnEnable = IsShowFoodPanelBtnEnable(playerCard);
        info.isVeteranGrowthBtnEnable = isVeteranGrowthBtnEnable(playerCard);
        info.curPoint = tempData;
        info.maxPoint = maxData;
        if (info.isReserveCard)
        {
            info.transferMessage =  UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_DESC_RESERVE", "Default");
        }
        else
        {
            info.transferMessage = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_DESC_ITEM", "Default");
        }
        return info;
    }

    public VeteranTransferPanelInfo GetVeteranTransferPanelInfo(PlayerCard playerCard)
    {
        VeteranTransferPanelInfo info = new VeteranTransferPanelInfo();

        info.sourceCardSlotIndexList = _sourceCardSlotIndexList;
        info.curPoint = playerCard.veteran.point;
        info.maxPoint = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        info.addPoint = ExtractResultPoint(_playerCard);
        info.resultPoint = info.curPoint + info.addPoint;
        info.isTransferBtnEnable = isTransferBtnEnable();
       
        return info;
    }

    public VeteranFoodPanelSortInfo GetVeteranFoodPanelSortInfo(int orderIndex)
    {
        VeteranFoodPanelSortInfo info = new VeteranFoodPanelSortInfo();

        string[] foodTypeNameArr = GetVeteranFoodTypeName();
        string[] sortTypeNameArr = GetVetranSortTypeName();
        int sortOrderIndex = Singleton<CardSortUtil>.Instance.GetVeteranFoodSortTypeToOrderIndex(_sortType);

        info.isFoodOn = orderIndex == 0 ? true : false;
        info.isSortOn = orderIndex == 1 ? true : false;
        info.foodName = foodTypeNameArr[(int)_foodType];
        info.sortName = sortTypeNameArr[sortOrderIndex];

        return info;
    }


    public VeteranFoodPanelBottomInfo GetVeteranFoodPanelBottomInfo(PlayerCard playerCard)
    {
        VeteranFoodPanelBottomInfo info = new VeteranFoodPanelBottomInfo();

        uint maxPoint = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        uint addPoint = ExtractResultPoint(playerCard);
        uint curPoint = playerCard.veteran.point;

        int curCount = GetSourceCardListCount();
        bool isOverPoint = (curPoint + addPoint) > maxPoint;
        bool isOverCount = GetSourceCardListCount() >= MAX_SOURCE_CARD;

        info.addPoint = addPoint;
        info.curCount = curCount;
        info.isOverPoint = isOverPoint;
        info.isOverCount = isOverCount;

        return info;
    }


    public string GetItemUseConfirmMessage(PlayerCard playerCard, int orderIndex)
    {
        string message = UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_DESC_USE", "Default");

        return message;
    }

    // Button Active
    private bool IsItemUseBtnEnable(PlayerCard playerCard)
    {
        if (ActiveManager.isVeteran == false)
            return ActiveManager.isVeteran;

        bool isEnable = false;
        if (playerCard.IsVeteran)
        {	// Veteran
            return isEnable;
        }

		if ( (TableManager.IsReserveSlotIndex(playerCard.slotIdx)) 
			|| TableManager.IsInvenSlotIndex(playerCard.slotIdx))
        {	// 예비 선수
            return isEnable;
        }

        ListPopupDataInfo[] arrInfo = GetListPopupDataInfo(playerCard);


        for (int i = 0; i < arrInfo.Length; i++)
        {
            if (arrInfo[i].isEnable)
            {
                isEnable = arrInfo[i].isEnable;
                break;
            }
        }
 
        return isEnable;
    }

    private bool IsShowFoodPanelBtnEnable(PlayerCard playerCard)
    {
        if (ActiveManager.isVeteran == false)
            return ActiveManager.isVeteran;


        bool isEnable = false;
        if (playerCard.IsVeteran)
        {	// Veteran
            return isEnable;
        }

        if (TableManager.IsReserveSlotIndex(_playerCard.slotIdx) || TableManager.IsInvenSlotIndex(_playerCard.slotIdx))
        {	// 예비 선수
            return isEnable;
        }

        uint tempData = playerCard.veteran.point;
        uint maxData = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        isEnable = (tempData < maxData); // 도사가 되기 전  max
       
        return isEnable;
    }

    private bool isVeteranGrowthBtnEnable(PlayerCard playerCard)
    {
        if (ActiveManager.isVeteran == false)
            return ActiveManager.isVeteran;


        bool isEnable = false;
        if (playerCard.IsVeteran)
        {	// Veteran
            return isEnable;
        }

        if (TableManager.IsReserveSlotIndex(_playerCard.slotIdx) || TableManager.IsInvenSlotIndex(_playerCard.slotIdx))
        {	// 예비 선수
            return isEnable;
        }

        uint tempData = playerCard.veteran.point;
        uint maxData = VeteranUtil.GetMaxPoint(playerCard.slotIdx);
        isEnable = (tempData >= maxData); // 도사가 되기 전 max

        return isEnable;
    }

    public bool isTransferBtnEnable()
    {
        if (ActiveManager.isVeteran == false )
            return ActiveManager.isVeteran;


        bool isEnable = false;
         if (TableManager.IsReserveSlotIndex(_playerCard.slotIdx) || TableManager.IsInvenSlotIndex(_playerCard.slotIdx))
        {	// 예비 선수
            return isEnable;
        }

       isEnable = GetSourceCardListCount() > 0;

       return isEnable;
    }


    public ListPopupDataInfo[] GetListPopupDataInfo(PlayerCard playerCard)
    {
        ListPopupDataInfo[] listItemData = null;
        int count = MAX_ITEM_UST_COUNT;
        if (AppManager.IsTaiwan) count -= 1;
        listItemData = new ListPopupDataInfo[count];
        
        for (int i = 0; i < listItemData.Length; i++)
        {
            listItemData[i] = new ListPopupDataInfo();
        }


        //
        listItemData[0].itemName = "4000 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[0].itemIndex = 611984;
        listItemData[0].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_4000);
        listItemData[0].isEnable = (listItemData[0].itemCount > 0);
        listItemData[0].countColor = countColor32;

        //
        listItemData[1].itemName = "300 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[1].itemIndex = 611978;
        listItemData[1].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_300);
        listItemData[1].isEnable = (listItemData[1].itemCount > 0);
        listItemData[1].countColor = countColor32;


        //
        listItemData[2].itemName = "150 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[2].itemIndex = 611983;
        listItemData[2].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_150);
        listItemData[2].isEnable = (listItemData[2].itemCount > 0);
        listItemData[2].countColor = countColor32;


        //
        listItemData[3].itemName = "90 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[3].itemIndex = 611982;
        listItemData[3].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_90);
        listItemData[3].isEnable = (listItemData[3].itemCount > 0);
        listItemData[3].countColor = countColor32;

        //
        listItemData[4].itemName = "60 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[4].itemIndex = 611981;
        listItemData[4].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_60);
        listItemData[4].isEnable = (listItemData[4].itemCount > 0);
        listItemData[4].countColor = countColor32;

        //
        listItemData[5].itemName = "30 " + UnitySingleton<StringManager>.Instance.Get("TEAMINFO_CARDPOPUP_VETERAN_POINT_EX", "Default"); ;
        listItemData[5].itemIndex = 611977;
        listItemData[5].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.VETERAN_POINT_EXCHANGE_30);
        listItemData[5].isEnable = (listItemData[5].itemCount > 0);
        listItemData[5].countColor = countColor32;

        if (AppManager.IsTaiwan)
        {
            listItemData[0].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_4000);

            //
            listItemData[1].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_300);

            //
            listItemData[2].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_150);

            //
            listItemData[3].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_90);

            //
            listItemData[4].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_60);

            //
            listItemData[5].itemIndex = (int)UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.VETERAN_POINT_EXCHANGE_30);
        }

        
        return listItemData;
    }
    #endregion

    



    #region Å¸½ºÆ¼Ä«µå
    private void UpdateItemCount(int itemSlotIndex, int itemReaminCount)
    {
        ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetReserveItemCardFromSlotIndex(itemSlotIndex);
        if (itemCard == null)
        {
            return;
        }
        ItemCardInfo info = itemCard.itemCardInfo as ItemCardInfo;
        int beforeItemReaminCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount((eItemFeature)info.feature);

        if (itemReaminCount == 0)
        {
            UnitySingleton<CardManager>.Instance.RemoveCard(itemSlotIndex);
        }
        else
        {
            UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(itemSlotIndex, itemReaminCount);
        }         

        int check = UnitySingleton<CardManager>.Instance.GetItemRemainCount((eItemFeature)info.feature);
    }
    #endregion

    private void RemoveSourceCardOfReserve(byte sourceCardCount, ushort[] sourceSlotIndexArr, ushort targetSlotIndex, float lucky)
    {
        BasicInfoCard tempCard = null;
        for (int i = 0; i < sourceCardCount; i++)
        {
            tempCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(sourceSlotIndexArr[i]) as BasicInfoCard;
            if(_sourceCardSlotIndexList.Contains(sourceSlotIndexArr[i]) == false)
            {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
                //Source List Error
#endif
            }

            if(tempCard == null && !_foodCardList.Contains(tempCard))
            {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
                //Food List Error
#endif
            }

            if (_sourceCardSlotIndexList.Contains(sourceSlotIndexArr[i]))
            {
                UnitySingleton<CardManager>.Instance.RemoveCard(sourceSlotIndexArr[i]);
            }
        }
        ClearSourceCardList();
        UpdateFoodCardList();
    }
}
