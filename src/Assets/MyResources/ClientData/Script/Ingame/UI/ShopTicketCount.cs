/*
 * Shows how many of three coupon types the player holds; the names are set once in Start, and the
 * counts are read from CardManager on each UpdateUI call.
 */
using UnityEngine;
using MaGuClientEnums;

public class ShopTicketCount : UnityBehaviour
{
    /// <summary>
    /// Custom format with a literal "x " prefix; the leading 0 pads to two digits, so 5 shows as "x
    /// 05" and 123 as "x 123".
    /// </summary>
    private const string countView = "x 0#";

    public UILabel itemName_Normal_;
    public UILabel itemCount_Normal_;

    public UILabel itemName_Big5_;
    public UILabel itemCount_Big5_;

    public UILabel itemName_Changeable_;
    public UILabel itemCount_Changeable_;


    public void Start()
    {
        itemName_Normal_.text = StringManager.Instance.Get("SHOP_COUPON_30PACK");
        itemName_Big5_.text = StringManager.Instance.Get("SHOP_COUPON_BIG5");
        itemName_Changeable_.text = StringManager.Instance.Get("SHOP_COUPON_CHANGEABLE");

        UpdateUI();
    }

    public void UpdateUI()
    {
        int itemCount_30pack = CardManager.Instance.GetItemRemainCount(eItemFeature.CARD_30PACK_COUPON);
        int itemCount_Big5 = CardManager.Instance.GetItemRemainCount(eItemFeature.PREMIUM_BIG5_COUPON);
        int itemCount_Changeable = CardManager.Instance.GetItemRemainCount(eItemFeature.CARD_CHANGEABLE_COUPON);

        itemCount_Normal_.text = itemCount_30pack.ToString(countView);
        itemCount_Big5_.text = itemCount_Big5.ToString(countView);
        itemCount_Changeable_.text = itemCount_Changeable.ToString(countView);
    }
}
