/*
 * An item card that holds its table info, validity period and remaining count, and answers whether
 * it matches a given item feature, optionally requiring ownership.
 */
using System;
using MaGuClientEnums;

public class ItemCard : Card
{
    public MaGuPacketLib.Enum.eItemCardValidThru validThru; // 사용 가능 기간
    public ItemCardBase itemCardInfo;
    public int countRemain;

    public ItemCard()
        : base(CardType.Item)
    { }

    public void UpdateItemCardInfo( ItemCardBase _itemCard )
    {
        itemCardInfo = _itemCard;
    }

    // 아이템카드 특성 확인
    public bool CheckItemFeature( eItemFeature feature, bool checkIsOwned = false )
    { 
        // Info that is null, or isn't an ItemCardInfo, never matches.
        ItemCardInfo item = itemCardInfo as ItemCardInfo;
        if (item == null)
            return false;

        if ((int)feature != item.feature)
            return false;

        if (checkIsOwned && !IsOwned)
            return false;

        return true;
    }
};
