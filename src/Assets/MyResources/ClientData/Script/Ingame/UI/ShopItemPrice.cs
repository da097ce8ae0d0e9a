/*
 * Fills a price widget with an icon for the payment type and a grouped amount.
 */
using UnityEngine;
using MaGuClientEnums;

// 상품 가격 표시 (상점 상세, 트레이드 슬롯): 지불 수단 아이콘과 금액
public class ShopItemPrice : UnityBehaviour
{
    public UISprite priceTypeIcon_;
    public UILabel priceLabel_;

    public void SetShopPrice(ShopListInfo shopData)
    {
        // The icon is always shown for shop entries, and the price is cast to uint for display.
        SetPrice(shopData.PayType, (uint)shopData.Price, true);
    }

    public void SetPrice(ePayType payType, uint price, bool addPriceType)
    {
        priceTypeIcon_.gameObject.SetActive(addPriceType);
        // Only CASH gets the cash icon; every other pay type falls back to the other sprite.
        priceTypeIcon_.spriteName = (payType == ePayType.CASH) ? "icon_cash" : "icon_guny";
        // "#,##0" groups thousands, so 1234567 shows as "1,234,567" and 0 shows as "0".
        priceLabel_.text = price.ToString("#,##0");
    }
}
