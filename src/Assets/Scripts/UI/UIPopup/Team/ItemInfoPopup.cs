/*
 * A popup showing details of an item card: the card image, an extra-ability description, a
 * validity line and a tooltip, inside a scroll view. SetItemInfoPopup fills it from the item in a
 * slot and that item's table row, creating the card image once and reusing it afterwards.
 * UpdateItemValidThru picks the validity text from the item's state, group and validity period.
 * The popup closes through ClickBtn, either from a button or from the back key.
 */
using UnityEngine;
using MaGuClientEnums;
using MaGuPacketLib.Enum;

public class ItemInfoPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public UIScrollView scrollview_;
	public GameObject scrollDummySprite_;
	public UIScrollBar scrollBar_;

	public UILabel description0_;	//ItemCardInfo.extraAbilDesc;
	public UILabel description1_;
	public UILabel description2_;	//ItemCardInfo.tooltip;
	
	private CardObjectBase cardBase;
	
	private ItemCardInfo _itemCardInfo = null;

	#region IPopupWindow Methods...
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
		ClickBtn(null);
	}
	#endregion
	
	public void SetItemInfoPopup(int slotIndex)
	{
		// If the slot has no item, or the item has no table row, the method returns before
		// activating or changing anything.
		ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex(slotIndex);
		if(itemCard == null)
		{
			return;
		}

		_itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfo((int)(itemCard.index));
		if (_itemCardInfo == null)
		{
			return;
		}
		gameObject.SetActive(true);

		// The card image is created on first use, parented under this popup and given its layer,
		// then reused.
		if (cardBase == null)
		{
			GameObject cardBasePrefab_ = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
			cardBasePrefab_ = Instantiate(cardBasePrefab_) as GameObject;
			
			cardBasePrefab_.transform.parent = transform;
			cardBasePrefab_.transform.localPosition = new Vector3(-127.5f, 215.5f, 0.0f);
			cardBasePrefab_.transform.localRotation = Quaternion.identity;
			cardBasePrefab_.transform.localScale = new Vector3(1.9f, 1.9f, 1.0f);
			cardBase = cardBasePrefab_.GetComponent<CardObjectBase>();
			GameObjectUtil.SetLayerRecursively( cardBasePrefab_, gameObject.layer );
		}
		cardBase.gameObject.SetActive(true);
		cardBase.SlotIndex = slotIndex;
		description0_.text = _itemCardInfo.extraAbilDesc;
		description1_.text = UpdateItemValidThru(itemCard);
		description0_.overflowMethod = UILabel.Overflow.ResizeFreely;
		// The font is set back to 24 before the width check, so a shrink to 22 from an earlier
		// item does not carry over.
		description2_.fontSize = 24;
		description2_.text = _itemCardInfo.tooltip;
        // A tooltip wider than 490 is capped at that width and drawn at size 22.
        if (description2_.width > 490)
        {
			description0_.overflowMethod = UILabel.Overflow.ShrinkContent;;
			description2_.width = 490;
			description2_.fontSize = 22;
        }
		description2_.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		// An empty tooltip is replaced by a fixed message.
		if(description2_.text == string.Empty)
		{
			description2_.text = "테이블에 데이터가 없음";
		}

		description0_.MakePixelPerfect();
		description1_.MakePixelPerfect();
		description2_.MakePixelPerfect();
		
		
		// The scroll view is reset so each item opens at the start of its content.
		scrollview_.ResetPosition();
	}
	
	public void ClickBtn(GameObject obj)
	{
	    if (obj != null) 
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
	    }
		UnitySingleton<PopupControl>.Instance.Close(this);
	}

	/// <summary>
	/// Returns empty text for a null item and for the listed item groups. Otherwise, expired items
	/// that are neither default nor tradeable get the expired text, default items get the basic
	/// text, unowned items get the available-days text, and all other items get the in-use text.
	/// </summary>
	public string UpdateItemValidThru(ItemCard item)
	{
		if(item == null)
		{
			return string.Empty;
		}
		uint maxValue = uint.MaxValue;
        uint remainTime = maxValue;
        bool isTradeableCard = item.IsTradeableCard();
        bool isDefaultCard = item.IsDefault;
        bool isOwnedCard = item.IsOwned;
        bool isUsingItem = item.IsByCash;
        bool isExpired = false;
        if (item.IsExpired && !isDefaultCard && !isTradeableCard)
        {
            isExpired = true;
        }
        

		switch (item.itemCardInfo.group)
        {
            case (int)eItemGroupType.CARDCHARGE_EXTENDER:
            case (int)eItemGroupType.ENHANCEMENT_EXTEND:
            case (int)eItemGroupType.INCREASE_EXP_INSTALL:
            case (int)eItemGroupType.SKILLSWAP:
            case (int)eItemGroupType.MULTIPLE_SKILL_SWAP:
            case (int)eItemGroupType.ITEM_CHARGE_EXTENDER:
                return string.Empty;
            case (int)eItemGroupType.PARTS_PACKAGE:
            case (int)eItemGroupType.PLAYBALL_I:
            case (int)eItemGroupType.PLAYBALL_II:
                return string.Empty;
            default:
                break;
        }

        int availDays = 0;

        // Converts the validity period to days for the available-days text: 1DAY gives 1, 7DAYS
        // gives 7 and INFINITE gives 90, while any other value leaves 0.
        switch(item.validThru)
        {
            case eItemCardValidThru.ItemCardValidThru_INFINITE: availDays = 90; break;
            case eItemCardValidThru.ItemCardValidThru_1DAY: availDays = 1; break;
            case eItemCardValidThru.ItemCardValidThru_7DAYS: availDays = 7; break;
            case eItemCardValidThru.ItemCardValidThru_15DAYS: availDays = 15; break;
            case eItemCardValidThru.ItemCardValidThru_30DAYS: availDays = 30; break;
        }

        if (isExpired)
        {
            return UnitySingleton<StringManager>.Instance.Get("POPUP_ITEMDESC_EXPIRED", "Default");
        }
        else if (isDefaultCard)
        {
            return UnitySingleton<StringManager>.Instance.Get("POPUP_ITEMDESC_BASIC", "Default");
        }
        else if (remainTime != maxValue)
        {
            //포팩 보유에 대한 데이터가 없음 (StartTime)
            return UnitySingleton<StringManager>.Instance.Get("POPUP_ITEMDESC_USING", "Default");
        }
        else if (remainTime == maxValue && !isOwnedCard) 
        {          
            // For an unowned 7DAYS item that is neither expired nor default, the format string
            // receives 7.
            return string.Format(UnitySingleton<StringManager>.Instance.Get("POPUP_ITEMDESC_AVAILDAYS", "Default"), availDays);
        }


        return UnitySingleton<StringManager>.Instance.Get("POPUP_ITEMDESC_USING", "Default");
	}
}
