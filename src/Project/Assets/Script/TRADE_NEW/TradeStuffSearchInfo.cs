/*
 * Value-type filter for a trade search by pitcher stuff. Setting the combo text resolves a stuff
 * index, and setting the category name resolves the stuff key through TradeUtil. Because this is a
 * struct, changes made to a copy do not reach the original.
 */
using System;
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

public struct TradeStuffSearchInfo
{
    public eTradeStatRange range;
    private int stuffIndex;
    private eStuffKey stuffKey;
    private string stuffKeyComboValue;
    private string stuffKeyCategoryName;

    public int StuffIndex
    {
        get
        {
            return stuffIndex;
        }
    }
    public eStuffKey StuffKey
    {
        set
        {   
            this.stuffKey = value;
        }
        get
        {
            return this.stuffKey;
        }
    } 

    public string StuffKeyComboValue
    {
        set
        {
            // Null or empty text is treated as the 'all' choice. The 'all' choice gives index -1
            // and the special choice gives -2. Any other text is looked up in TableManager, and
            // when no row matches, stuffIndex keeps its previous value, which is 0 in a fresh
            // struct.
            if (System.String.IsNullOrEmpty(value))
                value = UnitySingleton<StringManager>.Instance.Get("TRADE_PITCHER_STUFF_ALL");

            stuffKeyComboValue = value;
            if (value == UnitySingleton<StringManager>.Instance.Get("TRADE_PITCHER_STUFF_ALL"))
            {
                stuffIndex = -1;
            }
            else if(value == UnitySingleton<StringManager>.Instance.Get("TRADE_PITCHER_STUFF_SPECIAL"))
            {
                stuffIndex = -2;
            }
            else
            {
                StuffInfo pData = UnitySingleton<TableManager>.Instance.GetStuffInfo(value);
                if (pData != null)
                {
                    stuffIndex = pData.index;
                }
            }
        }
        get
        {
            return this.stuffKeyComboValue;
        }
    }

    public string StuffKeyCategoryName
    {
        set
        {
            stuffKeyCategoryName = value;
            stuffKey = TradeUtil.GetStuffKeyByString(stuffKeyCategoryName);
        }
    }
    
}
