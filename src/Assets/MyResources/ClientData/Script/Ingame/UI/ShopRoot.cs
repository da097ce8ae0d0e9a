/*
 * Runs the shop screen. The category panel chooses which list the shop list shows. Clicking a slot
 * stores its shop index and opens the detail popup. The popup's buy button then runs the purchase
 * checks and sends a request through Session. _shopIndex is the shared state, and ShopInfo
 * re-reads its table row on each access, so buying and the coupon confirmation both act on the
 * last clicked slot. A purchase either sends SHOP_BUY directly or, when an owned coupon card
 * applies, goes through a yes/no popup whose confirmation sends SHOP_USE_CASH_CARD.
 */
using UnityEngine;
using MaGuClientEnums;
using MaGuPacketLib;
using MaGuPacketLib.Enum;
using System;

public class ShopRoot : UnityBehaviour, IClearUI
{
    public CategoryButtonPanel categoryButtonPanel_;
    public ShopList shopList_;
    public ShopSelectItemDetailInfo shopSelectItemDetailInfo_;
    public ShopTicketCount shopTicketCount_;

    /// <summary>
    /// Set only when a slot is clicked, and 0 before any click; the buy and popup callbacks read
    /// this last value.
    /// </summary>
    private int _shopIndex;
    public int ShopIndex { get { return _shopIndex; } }


    /// <summary>
    /// Looked up from the table on every read, not cached, so it follows the current _shopIndex.
    /// </summary>
    public ShopListInfo ShopInfo { get { return TableManager.Instance.GetShopListInfo(ShopIndex); } }

    public UIRoot GetUIRoot()
    {
        // Searches the whole scene; the as-cast yields null when no UIRoot exists.
        return FindObjectOfType(typeof(UIRoot)) as UIRoot;
    }


    /// <summary>
    /// Callbacks are wired before SetCategoryList and OpenPopup, so any event those calls raise
    /// finds them already set.
    /// </summary>
    public void Start()
    {
        CommonMainUI.Instance.SetButtonDelegate(OnSlidingMenu);
        categoryButtonPanel_.SetDelegate_CategoryChange(OnDel_ChangeCategory);
        categoryButtonPanel_.SetInterface_IClearUI(this);

        shopList_.SetDelegate_CategoryChange(OnDel_ShopItemClick);
        shopList_.SetInterface_IClearUI(this);

        shopSelectItemDetailInfo_.SetDelegate_ShopItemBuy(OnDel_ShopItemBuy);
        shopSelectItemDetailInfo_.SetInterface_IClearUI(this);

        SetCategoryList();
        categoryButtonPanel_.OpenPopup();
    }



    /// <summary>
    /// Full reset: hides the global submenu, closes the category list, deselects the slot and
    /// closes the detail popup.
    /// </summary>
    public void ClearUI()
    {
        ClearBaseUI();
        ClearSelectUI();
    }

    /// <summary>
    /// Passing true keeps the category list open while still hiding the global submenu.
    /// </summary>
    public void ClearBaseUI(bool ignoreCategory = false)
    {
        CommonMainUI.Instance.HideGlobalMenuSub();

        if (!ignoreCategory)
        {
            categoryButtonPanel_.CategoryOffList();
        }
    }


    /// <summary>
    /// 관련 정보리스트 비활성화.
    /// </summary>
    public void ClearSelectUI()
    {
        shopList_.CheckSelectSlot(0);
        // Closing the popup runs its IsRegister setter, which calls back into this method; that
        // second call finds the popup already unregistered and stops there.
        shopSelectItemDetailInfo_.OnBackEvent();
    }

    private void SetCategoryList()
    {
        // The second entry names "PlayerStaff" as its first argument, and this entry names
        // "PlayerStaff_Player" as its last, which links the two keys.
        categoryButtonPanel_.AddCategoryData(string.Empty, "PlayerStaff", StringManager.Instance.Get("SHOP_BUTTON_PLAYERSTAFF"), "Store_icon_card", -1, "PlayerStaff_Player");
        categoryButtonPanel_.AddCategoryData("PlayerStaff", "PlayerStaff_Player", StringManager.Instance.Get("SHOP_BUTTON_PLAYER"), "Store_icon_player", -1, string.Empty);

        // The key must match one added above.
        categoryButtonPanel_.SetSelectCategory("PlayerStaff");
    }

    private void OnSlidingMenu()
    {
        // Runs when the CommonMainUI button registered in Start is used: the category panel
        // handles its back action, then the slot selection is cleared.
        categoryButtonPanel_.OnBackEvent();
        ClearSelectUI();
    }

    /// <summary>
    /// 카테고리가 변경시.
    /// </summary>
    private void OnDel_ChangeCategory(GameObject go)
    {
        string strCategory = categoryButtonPanel_.GetSelectCategory();
        // On false the screen is left exactly as it was.
        bool success = shopList_.SetShopList(strCategory);

        if (success)
        {
            // The ticket counter is shown only for this category, and it is refreshed each time it
            // becomes visible.
            if (shopList_.CategoryKey.Equals("PlayerStaff_Player"))
            {
                shopTicketCount_.gameObject.SetActive(true);
                shopTicketCount_.UpdateUI();
            }
            else
            {
                shopTicketCount_.gameObject.SetActive(false);
            }

            // Drops any slot selection and popup left from the previous category.
            ClearUI();
        }
    }

    /// <summary>
    /// 슬롯 선택.
    /// </summary>
    private void OnDel_ShopItemClick(GameObject go, float shopIndex)
    {
        ClearBaseUI();

        // The slot reports its index as a float; it is truncated to int and kept for the later buy
        // callbacks.
        _shopIndex = (int)shopIndex;

        ShopListInfo shopData = ShopInfo;

        shopList_.CheckSelectSlot(ShopIndex);

        shopSelectItemDetailInfo_.SetSelectShopItem(shopData);
    }


    /// <summary>
    /// 상품구매.
    /// </summary>
    private void OnDel_ShopItemBuy(GameObject go)
    {
        ClearBaseUI();
        ShopListInfo shopInfo = ShopInfo;

        // Deselects before the checks, so the slot stays cleared even when a check cancels the
        // purchase.
        shopList_.CheckSelectSlot(0);

        // True means a coupon popup took over, and the purchase now waits for Del_UseItemPopupOK.
        if (Check_CanUseItem(shopInfo))
        {
            return;
        }

        if (Check_Error(shopInfo))
        {
            return;
        }

        SendPacket_RequestBuy(shopInfo, 0);
    }


    /// <summary>
    /// 상품구매 - 비활성화 시간제 아이템 장착 체크. (우선 카드아이템 만실시)
    /// </summary>
    private bool Check_CanUseItem(ShopListInfo shopInfo)
    {
        int cardIndex = 0;

        // Only category 1, subCategory 1 products look for a coupon, and a useableCoupon of 0
        // skips the lookup.
        if (shopInfo.category == 1
            && shopInfo.subCategory == 1)
        {
            eItemFeature ItemFeature = (eItemFeature)shopInfo.useableCoupon;

            if (ItemFeature != 0)
            {
                int itemRemainCount = CardManager.Instance.GetItemRemainCount(ItemFeature);

                if (itemRemainCount > 0)
                {
                    // A card index is taken only when at least one coupon remains; otherwise
                    // cardIndex stays 0 and the normal purchase goes ahead.
                    cardIndex = (int)CardManager.Instance.GetItemCardIndex(ItemFeature);
                }
            }
        }


        if (cardIndex != 0)
        {
            ItemCardInfo itemCardInfo = TableManager.Instance.GetItemCardInfo(cardIndex);
            // cardIndex is passed as the popup's data and comes back as the object argument of
            // Del_UseItemPopupOK.
            MessagePopup.Instance.OpenPopupYesNo_ItemCard(string.Format(StringManager.Instance.Get("SHOP_BUY_ITEM_DESC"), itemCardInfo.name), cardIndex, Del_UseItemPopupOK, null, cardIndex, null, true);
            return true;
        }

        return false;
    }



    /// <summary>
    /// 상품구매 - 오류체크.
    /// </summary>
    private bool Check_Error(ShopListInfo shopInfo, bool useItem = false)
    {
        if (!useItem)
        {
            int needMoney = 0;
            // Takes the first positive price in the order pInf, p30, p15, p7, p1; for example pInf
            // 0, p30 500 and p7 100 gives 500, and all zero skips the check.
            if (shopInfo.gamePrice.pInf > 0) needMoney = shopInfo.gamePrice.pInf;
            else if (shopInfo.gamePrice.p30 > 0) needMoney = shopInfo.gamePrice.p30;
            else if (shopInfo.gamePrice.p15 > 0) needMoney = shopInfo.gamePrice.p15;
            else if (shopInfo.gamePrice.p7 > 0) needMoney = shopInfo.gamePrice.p7;
            else if (shopInfo.gamePrice.p1 > 0) needMoney = shopInfo.gamePrice.p1;


            if (needMoney != 0)
            {
                if (needMoney > Session.Instance.LoginUser.gameMoney)
                {
                    MessagePopup.Instance.OpenPopupOK(StringManager.Instance.Get("SHOP_BUY_NEED_GUNY"));

                    return true;
                }
            }
        }

        if (shopInfo.category == 1)
        {
            PackCardInfo info = TableManager.Instance.GetPackCardInfo(shopInfo.index);

            // For example 195 owned cards plus a 5-piece pack gives 200, which is over a limit of
            // 198 and blocks the purchase.
            if (CardManager.Instance.GetAllCardCount() + info.pieces > Session.Instance.LoginUser.MaxCardCount)
            {
                MessagePopup.Instance.OpenPopupOK(StringManager.Instance.Get("SHOP_BUY_NEED_SPACE"));
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// 비활성화 시간제 아이템 장착 팝업에서 확인 클릭.
    /// </summary>
    private void Del_UseItemPopupOK(object data)
    {
        // Reads the product again from the stored index, that is, the last clicked slot.
        ShopListInfo shopInfo = ShopInfo;

        // Money is not checked on this path, but card capacity still is.
        if (Check_Error(shopInfo, true))
        {
            return;
        }

        // Unboxes the card index that Check_CanUseItem gave the popup.
        int useItemIndex = (int)data;

        SendPacket_RequestBuy(shopInfo, useItemIndex);
    }

    /// <summary>
    /// 상품구매 - 패킷전송.
    /// </summary>
    private void SendPacket_RequestBuy(ShopListInfo shopInfo, int useItemIndex)
    {
        // Clears the screen before sending, also when the coupon branch below returns without a
        // request.
        ClearUI();

        if (useItemIndex == 0)
        {
            WebReqBuy req = new WebReqBuy();

            req.m_Content.goodsIdx = (uint)shopInfo.index;
            req.m_Content.paytype = (uint)shopInfo.PayType;
            req.m_Content.price = (uint)shopInfo.Price;
            // Normal purchases always request one unit with infinite validity.
            req.m_Content.validthru = eItemCardValidThru.ItemCardValidThru_INFINITE;
            req.m_Content.count = 1;
            Session.Instance.Request(RequestType.SHOP_BUY, req);
        }
        else
        {
            // Three fixed shop indices for the changeable coupon; a different set is used when
            // AppManager.IsTaiwan.
            uint giftPoint = 540473; // 노멀
            uint celebPoint = 540474; //루키
            uint summerPoint = 540475; //서머바캉스

            if(AppManager.IsTaiwan == true)
            {
                giftPoint = 1510118; // 대만 노멀
                celebPoint = 1510119; //대만 루키
                summerPoint = 1510120; //대만 서머바캉스
            }


            // Finds which owned slot holds the coupon card; a negative result sends no request.
            int useItemSlot = CardManager.Instance.GetItemCardSlotIndex(useItemIndex);

            if (useItemSlot < 0)
            {
                return;
            }

            WebReqUseCashCard req = new WebReqUseCashCard();

            req.m_Content.nCardIdx = (uint)useItemIndex;
            req.m_Content.nSlotIdx = (ushort)useItemSlot;

            eItemFeature ItemFeature = (eItemFeature)shopInfo.useableCoupon;

            // nOptionalData is the shop index for the Big5 coupon and 0 for the 30-pack coupon.
            // For the changeable coupon it is 0, 1 or 2, by which fixed index the product matches.
            // Any other case leaves it unset here.
            switch (ItemFeature)
            {
                case eItemFeature.PREMIUM_BIG5_COUPON:
                    req.m_Content.nOptionalData = (uint)shopInfo.index;
                    break;

                case eItemFeature.CARD_30PACK_COUPON:
                    req.m_Content.nOptionalData = 0;
                    break;

                case eItemFeature.CARD_CHANGEABLE_COUPON:
                    if (shopInfo.index == giftPoint)
                    {
                        req.m_Content.nOptionalData = 0;
                    }
                    else if (shopInfo.index == celebPoint)
                    {
                        req.m_Content.nOptionalData = 1;
                    }
                    else if (shopInfo.index == summerPoint)
                    {
                        req.m_Content.nOptionalData = 2;
                    }

                    break;

                default:
                    break;
            }


            Session.Instance.Request(RequestType.SHOP_USE_CASH_CARD, req);
        }
    }


    public void UpdateUI_TicketCount()
    {
        // Public entry for refreshing the coupon counts from outside this class.
        shopTicketCount_.UpdateUI();
    }
}
