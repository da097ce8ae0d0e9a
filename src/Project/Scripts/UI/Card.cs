/*
 * Abstract base for cards. It holds shared enums for grade, weather, potential state and list
 * colour grade, identity fields filled from a packet's CARD_INFO, and a tradeability check that
 * rejects owned, default or cash-bought cards.
 */
using MaGuPacketLib.PktStruct;
//using MaGuPacketLib.PktStruct.pitching;
//using MaGuPacketLib.PktStruct.Batting;

public abstract class Card : CardState
{
    public enum eGrade
    {
        Normal,
        Special,
        Rare,
        Legend,
        Elite,
        Black,
        Changeable,
        Prospect,        // 유망주
        Grade_Max,
    }

    /// <summary>
    /// 날씨
    /// </summary>
    public enum eWeather
    {
        None,
        Sunny,
        Cloudy,
        Snow,
        Rain,
        DontCare,
    }

    /// <summary>
    /// 잠재력 상태: potentialType 의 값 (1 ~ 3 은 켜진 잠재력의 번호)
    /// </summary>
    public enum ePotentialType
    {
        Disable = MaGuPacketLib.Enum.eCardPotential.CardPotential_NONE,   // 잠재력 없음
        Invalid = MaGuPacketLib.Enum.eCardPotential.CardPotential_END,    // 1 ~ 3 밖의 값
        /// <summary>
        /// Dimmed has no explicit value, so it is one more than Invalid.
        /// </summary>
        Dimmed,                                                          // 켜지지 않은 잠재력
    }

    /// <summary>
    /// 목록의 글자색 (TeamInfoManager.cardColor 의 자리)
    /// </summary>
    public enum eCardColorGrade
    {
        Grade1 = 1,
        Grade4 = 4,
    }


    /// <summary>
    /// Set once by the constructor from the subclass's argument.
    /// </summary>
    public byte type;

    public uint index;
    /// <summary>
    /// BatterCardList uses slotIdx as the key to replace and look up cards.
    /// </summary>
    public ushort slotIdx;
    public ulong uniqueId;

    public Card(byte _type)
    {
        type = _type;
    }
    
    /// <summary>
    /// Copies only the three identifiers from the packet; nothing else on the card changes.
    /// </summary>
    public void FillCardInfo(CARD_INFO info)
    {
        index = info.m_index;
        slotIdx = info.m_slotIdx;
        uniqueId = info.m_UID;
    }

    /// <summary>
    /// Static form for raw flags: trade is allowed only when all three are false, e.g. owned false,
    /// default false, byCash true gives false.
    /// </summary>
    public static bool IsTradeableCard(bool isOwned, bool isDefault, bool isByCash)
    {
        if (isOwned == true) return false;
        if (isDefault == true) return false;
        if (isByCash == true) return false;

        return true;
    }

    /// <summary>
    /// Same rule applied to this card's IsOwned, IsDefault and IsByCash.
    /// </summary>
    public bool IsTradeableCard()
    {
        if (IsOwned == true) return false;
        if (IsDefault == true) return false;
        if (IsByCash == true) return false;

        return true;
    }
}
