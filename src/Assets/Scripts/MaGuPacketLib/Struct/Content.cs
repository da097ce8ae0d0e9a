/*
 * Declares data-only classes: each holds public fields with no constructor or validation, and the
 * only logic is the RandomGroundSelected property on ReqStartDerby. A field's type fixes its
 * range, so byte fields take 0–255, ushort slot fields take 0–65535, and short Page fields may be
 * negative. String and array fields stay null until assigned, while number, bool and enum fields
 * start at their zero value. Several classes have no fields, so an instance carries nothing but
 * its type. The enum types come from MaGuPacketLib.Enum and the batting array's element type from
 * MaGuPacketLib.PktStruct.
 */
namespace MaGuPacketLib.Content
{
    /// <summary>
    /// Id and Pwd are plain strings held exactly as assigned; nothing in this class checks, trims
    /// or alters them.
    /// </summary>
    public class ReqLogin
    {
        public byte Area;
        public uint GameId;
        public uint GameVer;
        public string Id;
        public string Pwd;
    }

    public class ReqLoginMirafenSso
    {
        public byte Area;
        public uint GameId;
        public uint GameVer;
        public string UserSSO;
    }

    public class ReqUserInfo
    {
    }

    public class ReqInvenList
    {
    }

    public class ReqReserveList
    {
        /// <summary>
        /// Unlike the short Page fields of the record classes, this page number is a byte, so it
        /// cannot go above 255 or below 0.
        /// </summary>
        public byte reservoirPage;
    }

    public class ReqCardList
    {
    }

    public class ReqDerbyInfo
    {
    }

    public class ReqStartDerby
    {
        public byte derby_batter_slot;
        public MaGuPacketLib.Enum.eGround derby_ground;
        /// <summary>
        /// The length of derby_items is neither bounded nor checked here, and the array stays null
        /// unless something assigns it.
        /// </summary>
        public byte[] derby_items;

        /// <summary>
        /// Computed on every read rather than stored: true only while derby_ground equals
        /// eGround.GND_NONE, so assigning any other eGround value turns it false.
        /// </summary>
        public bool RandomGroundSelected
        {
            get { return this.derby_ground == MaGuPacketLib.Enum.eGround.GND_NONE; }
        }
    }

    public class ReqDerbyResult
    {
        public int goldBallHomerunCount;
        /// <summary>
        /// The array may be null or empty, and no count field accompanies it, so its own Length is
        /// the only size information.
        /// </summary>
        public MaGuPacketLib.PktStruct.DerbyBattingData[] battingDataList;
        public uint derbySeed;
    }

    public class ReqDerbyRecord
    {
        public MaGuPacketLib.Enum.eDerbyRecordType Type;
        public MaGuPacketLib.Enum.eDerbyRecordIndex Index;
        /// <summary>
        /// Page is a signed short, so it ranges from −32768 to 32767.
        /// </summary>
        public short Page;
    }

    public class ReqDerbyGroundRecord
    {
        public MaGuPacketLib.Enum.eDerbyRecordType Type;
        public byte Ground;
    }

    public class ReqDerbyCoverRecord
    {
        public MaGuPacketLib.Enum.eDerbyRecordType Type;
    }

    public class ReqVeteranEnchant
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqVeteranInject
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqVeteranPoint
    {
        /// <summary>
        /// nSourceCardCnt is a separate byte; nothing here ties it to the lengths of nSourceCardIdx
        /// and nSourceSlotIdx, or keeps those two arrays the same length.
        /// </summary>
        public byte nSourceCardCnt;
        public uint[] nSourceCardIdx;
        public ushort[] nSourceSlotIdx;
        public uint nTargetCardIdx;
        public ushort nTargetSlotIdx;
    }

    public class ReqVeteranPointExchange
    {
        public uint nPlayerCardIdx;
        public ushort nPlayerCardSlot;
        public uint nPointCardIdx;
    }

    public class ReqPotentialClear
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
        public bool bIsFreeExperience;
    }

    public class ReqPotentialEnchant
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqPotentialBlaster
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqEnchantHigh
    {
        public byte nType;
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqEnchantBlaster
    {
        public byte nType;
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqEnchantCard
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
        public uint nExpectedPrice;
    }

    public class ReqEnchantClear
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
        public bool bIsFreeExperience;
    }

    public class ReqEnchantInject
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
        public ushort nCashIdx;
    }

    public class ReqEnchantExtract
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
    }

    public class ReqUseCashCard
    {
        public uint nCardIdx;
        public ushort nSlotIdx;
        public uint nOptionalData;
    }

    public class ReqRecycleCard
    {
        public MaGuPacketLib.Enum.eRecycleUseType nUseType;
        public bool useGem;
        /// <summary>
        /// SlotIdxs and CardIdxs are independent arrays; neither their lengths nor their order is
        /// checked against each other, and there is no count field.
        /// </summary>
        public ushort[] SlotIdxs;
        public uint[] CardIdxs;
    }

    public class ReqGiftInfo
    {
        public MaGuPacketLib.Enum.eGiftListType type;
    }

    public class ReqReceiveGift
    {
        public uint nSeqID;
        public bool isTradeReturn;
    }

    public class ReqDeleteGift
    {
        public uint nSeqID;
    }

    public class ReqCheckAttendance
    {
    }

    public class ReqUserSetTitle
    {
        public uint titleIndex;
    }

    public class ReqRecord
    {
        public MaGuPacketLib.Enum.eRecordType Type;
        public MaGuPacketLib.Enum.ePitcherRecordIndex Index;
        public short Page;
    }

    public class ReqTradeInfo
    {
    }

    public class ReqTradeRecommend
    {
        /// <summary>
        /// The explicit initializer gives the same value a byte field would hold without it.
        /// </summary>
        public byte nPage = 0;
    }

    public class ReqTradeSell
    {
        public ushort nSlotIndex;
        public uint nCardIndex;
        public uint nOfferPrice;
    }

    public class ReqTradeBuy
    {
        /// <summary>
        /// nMSRP and nOfferPrice are both uint, so neither can be negative and each tops out at
        /// 4,294,967,295.
        /// </summary>
        public uint nMSRP;
        public uint nSeqID;
        public uint nCardIndex;
        public uint nOfferPrice; // 판매자 희망 가격
        public uint nRegTick;
        public bool confirmSellNow;//즉시 판매
    }

    public class ReqTradeCancel
    {
        public uint nSeqID;
    }

    public class ReqTradeSearch
    {
        public uint nCardIndex;
    }

    public class ReqTradeRegInterest
    {
        public byte option;
        public uint cardidx;
    }

    public class ReqTradeReqInterest
    {
    }

    public class ReqTradePrice
    {
        public uint nCardIndex;
    }



    public class Reqv2Login
    {
    }

    public class Reqv2Token
    {
    }

    public class Reqv2CardDeck
    {
    }
    public class Reqv2tradecardaq
    {
        /// <summary>
        /// Unlike Reqv2tradecard below, which holds a single card index, this holds an array that
        /// may be null or empty.
        /// </summary>
        public uint[] nCardIndex;
    }

    public class Reqv2tradecard
    {
        public uint nCardIndex;
    }

    public class ReqBuy
    {
        public uint goodsIdx;
        public uint paytype;
        public MaGuPacketLib.Enum.eItemCardValidThru validthru;
        public uint price;
        /// <summary>
        /// count is a byte, so it holds at most 255, while price is a full uint.
        /// </summary>
        public byte count;
    }


    public class ReqChat
    {
        public MaGuPacketLib.Enum.eChatType chatType;
        /// <summary>
        /// msg is stored as given, with no length limit or null check in this class.
        /// </summary>
        public string msg;
    }

    public class ReqBlockChat
    {
        public MaGuPacketLib.Enum.eBlockChatOperation operation;
        public string target;
    }
}
