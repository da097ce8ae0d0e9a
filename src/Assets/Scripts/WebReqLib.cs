/*
 * Declares one request class per .aspx path. Each class derives from PacketLib.WebRequestBase,
 * passes UrlData.BaseURL and its own path to the base constructor, and overrides GetContentObject
 * to hand back its payload. Classes with a payload hold a public m_Content of a matching Req type,
 * created once per instance; GetContentObject returns that same object, so values set on it are
 * what it yields. Eight classes return null and declare no m_Content. Some path pairs share one
 * payload type. Most payloads are made by field initializers, and four are made in the constructor
 * body, which changes when they exist relative to the base constructor.
 */
using PacketLib;
using MaGuPacketLib.Content;

namespace MaGuPacketLib
{
    /// <summary>
    /// Holds the root address handed to every request below. BaseURL is a mutable static that is
    /// read only inside each constructor's base call. Changing it therefore affects only requests
    /// constructed afterward, because earlier ones have already passed the old value to their base.
    /// </summary>
    public static class UrlData
    {
        public static string BaseURL = "http://203.0.113.10:40005";
    };

    public class WebReqBlockChat : PacketLib.WebRequestBase
    {
        public WebReqBlockChat()
            : base(UrlData.BaseURL, "/BlockChat.aspx")
        {
            // Assigned in the constructor body, which C# runs after the base constructor, so
            // m_Content is still null while the base constructor runs. Field initializers, used by
            // most classes below, run before the base constructor instead.
            m_Content = new ReqBlockChat();

        }
        /// <summary>
        /// Returns whatever m_Content refers to at call time, so replacing the field with another
        /// ReqBlockChat changes what this returns.
        /// </summary>
        public override object GetContentObject() { return m_Content; }
        public ReqBlockChat m_Content;
    }

    public class WebReqBuy : PacketLib.WebRequestBase
    {
        public WebReqBuy()
            : base(UrlData.BaseURL, "/Buy.aspx")
        {
        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Created by a field initializer, which runs before the base constructor call, so the
        /// payload already exists if the base constructor calls GetContentObject.
        /// </summary>
        public ReqBuy m_Content = new ReqBuy();
    }

    public class WebReqCardInfo : PacketLib.WebRequestBase
    {
        public WebReqCardInfo()
            : base(UrlData.BaseURL, "/CardInfo.aspx")
        {
        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Uses the same ReqCardList payload type as WebReqCardList below; only the endpoint path
        /// differs between the two classes.
        /// </summary>
        public ReqCardList m_Content = new ReqCardList();
    }

    public class WebReqCardList : PacketLib.WebRequestBase
    {
        public WebReqCardList()
            : base(UrlData.BaseURL, "/CardList.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Same payload type as WebReqCardInfo, but each request instance still owns its own
        /// ReqCardList object.
        /// </summary>
        public ReqCardList m_Content = new ReqCardList();
    }

    public class WebReqChat : PacketLib.WebRequestBase
    {
        public WebReqChat()
            : base(UrlData.BaseURL, "/Chat.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Field-initialized like WebReqBuy, so a new ReqChat exists before the base constructor
        /// runs.
        /// </summary>
        public ReqChat m_Content = new ReqChat();
    }

    public class WebReqCheckAttendance : PacketLib.WebRequestBase
    {
        public WebReqCheckAttendance()
            : base(UrlData.BaseURL, "/CheckAttendance.aspx")
        {
            // Assigned in the constructor body, as in WebReqBlockChat, so it is null until the
            // base constructor has returned.
            m_Content = new ReqCheckAttendance();
        }

        public override object GetContentObject() { return m_Content; }

        public ReqCheckAttendance m_Content;
    }

    public class WebReqClubInfo : PacketLib.WebRequestBase
    {
        public WebReqClubInfo()
            : base(UrlData.BaseURL, "/ClubInfo.aspx")
        {

        }

        /// <summary>
        /// Returns null and declares no m_Content, so this request carries no payload object for
        /// callers to fill.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    public class WebReqDeleteGift : PacketLib.WebRequestBase
    {
        public WebReqDeleteGift()
            : base(UrlData.BaseURL, "/DeleteGift.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// A fresh ReqDeleteGift per request; two instances never share one payload.
        /// </summary>
        public ReqDeleteGift m_Content = new ReqDeleteGift();
    }

    public class WebReqDerbyInfo : PacketLib.WebRequestBase
    {
        public WebReqDerbyInfo()
            : base(UrlData.BaseURL, "/DerbyInfo.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Payload type is ReqDerbyInfo, separate from the ReqDerbyResult used by the next class.
        /// </summary>
        public ReqDerbyInfo m_Content = new ReqDerbyInfo();
    }

    public class WebReqDerbyResult : PacketLib.WebRequestBase
    {
        public WebReqDerbyResult()
            : base(UrlData.BaseURL, "/DerbyResult.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// Field-initialized ReqDerbyResult, one per request object.
        /// </summary>
        public ReqDerbyResult m_Content = new ReqDerbyResult();
    }

    /// <summary>
    /// First of the five public Enchant requests; each has its own payload type and a
    /// field-initialized m_Content.
    /// </summary>
    public class WebReqEnchantBlaster : PacketLib.WebRequestBase
    {
        public WebReqEnchantBlaster()
            : base(UrlData.BaseURL, "/EnchantBlaster.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqEnchantBlaster m_Content = new ReqEnchantBlaster();
    }

    public class WebReqEnchantCard : PacketLib.WebRequestBase
    {
        public WebReqEnchantCard()
            : base(UrlData.BaseURL, "/EnchantCard.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqEnchantCard m_Content = new ReqEnchantCard();
    }

    public class WebReqEnchantClear : PacketLib.WebRequestBase
    {
        public WebReqEnchantClear()
            : base(UrlData.BaseURL, "/EnchantClear.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// ReqEnchantClear payload, distinct from ReqPotentialClear used further down.
        /// </summary>
        public ReqEnchantClear m_Content = new ReqEnchantClear();
    }

    public class WebReqEnchantExtract : PacketLib.WebRequestBase
    {
        public WebReqEnchantExtract()
            : base(UrlData.BaseURL, "/EnchantExtract.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqEnchantExtract m_Content = new ReqEnchantExtract();
    }

    public class WebReqEnchantHigh : PacketLib.WebRequestBase
    {
        public WebReqEnchantHigh()
            : base(UrlData.BaseURL, "/EnchantHigh.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqEnchantHigh m_Content = new ReqEnchantHigh();
    }

    /// <summary>
    /// Declared internal, so unlike the public requests around it, it can be created only from code
    /// in the same assembly.
    /// </summary>
    internal class WebReqEnchantInject : PacketLib.WebRequestBase
    {
        public WebReqEnchantInject()
            : base(UrlData.BaseURL, "/EnchantInject.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqEnchantInject m_Content = new ReqEnchantInject();
    }

    public class WebReqEnterRecord : PacketLib.WebRequestBase
    {
        public WebReqEnterRecord()
            : base(UrlData.BaseURL, "/EnterRecord.aspx")
        {

        }

        /// <summary>
        /// No payload: GetContentObject returns null and the class holds no m_Content.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    public class WebReqEventCnt : PacketLib.WebRequestBase
    {
        public WebReqEventCnt()
            : base(UrlData.BaseURL, "/EventCnt.aspx")
        {

        }

        /// <summary>
        /// Returns null like WebReqEnterRecord; this request carries no content object.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    /// <summary>
    /// The path given to the base is /SendGiftforLoadTest.aspx rather than one matching the class
    /// name. Like WebReqSendMoneyForLoadTest, it returns null content.
    /// </summary>
    public class WebReqGiftForLoadTest : PacketLib.WebRequestBase
    {
        public WebReqGiftForLoadTest()
            : base(UrlData.BaseURL, "/SendGiftforLoadTest.aspx")
        {

        }

        public override object GetContentObject() { return null; }
    }

    public class WebReqGiftInfo : PacketLib.WebRequestBase
    {
        public WebReqGiftInfo()
            : base(UrlData.BaseURL, "/GiftInfo.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqGiftInfo payload, separate from the ReqReceiveGift and ReqDeleteGift types used by
        /// the other gift paths.
        /// </summary>
        public ReqGiftInfo m_Content = new ReqGiftInfo();
    }

    public class WebReqInvenInfo : PacketLib.WebRequestBase
    {
        public WebReqInvenInfo()
            : base(UrlData.BaseURL, "/InvenInfo.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Shares the ReqInvenList payload type with WebReqInvenList; only the path differs.
        /// </summary>
        public ReqInvenList m_Content = new ReqInvenList();
    }

    public class WebReqInvenList : PacketLib.WebRequestBase
    {
        public WebReqInvenList()
            : base(UrlData.BaseURL, "/InvenList.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Same payload type as WebReqInvenInfo, with a separate instance per request.
        /// </summary>
        public ReqInvenList m_Content = new ReqInvenList();
    }

    /// <summary>
    /// Payload is ReqLoginCayenne: an area byte, game id and version as uint, and Id and Pwd
    /// strings, all left at their defaults until set.
    /// </summary>
    public class WebReqLoginCayenne : PacketLib.WebRequestBase
    {
        public WebReqLoginCayenne()
            : base(UrlData.BaseURL, "/CayenneLogin.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        public ReqLoginCayenne m_Content = new ReqLoginCayenne();
    }

    /// <summary>
    /// Uses the plain /Login.aspx path, while the two other named login classes use their own named
    /// paths.
    /// </summary>
    public class WebReqLoginMirafenSso : PacketLib.WebRequestBase
    {
        public WebReqLoginMirafenSso()
            : base(UrlData.BaseURL, "/Login.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqLoginMirafenSso m_Content = new ReqLoginMirafenSso();
    }

    /// <summary>
    /// Payload fields match ReqLoginCayenne one for one, but the type and path are separate, so the
    /// two cannot be swapped.
    /// </summary>
    public class WebReqLoginMelmeLin : PacketLib.WebRequestBase
    {
        public WebReqLoginMelmeLin()
            : base(UrlData.BaseURL, "/MelmeLinLogin.aspx")
        {

        }
        public override object GetContentObject() { return m_Content; }
        public ReqLoginMelmeLin m_Content = new ReqLoginMelmeLin();
    }

    public class WebReqMaGuHeartBeat : PacketLib.WebRequestBase
    {
        public WebReqMaGuHeartBeat()
            : base(UrlData.BaseURL, "/MaGuHeartBeat.aspx")
        {

        }

        /// <summary>
        /// Returns null, so this request has no content object.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    public class WebReqPotentialBlaster : PacketLib.WebRequestBase
    {
        public WebReqPotentialBlaster()
            : base(UrlData.BaseURL, "/PotentialBlaster.aspx")
        {

        }

        /// <summary>
        /// First of three Potential requests, each with its own payload type created by a field
        /// initializer.
        /// </summary>
        public override object GetContentObject() { return m_Content; }

        public ReqPotentialBlaster m_Content = new ReqPotentialBlaster();
    }

    public class WebReqPotentialClear : PacketLib.WebRequestBase
    {
        public WebReqPotentialClear()
            : base(UrlData.BaseURL, "/PotentialClear.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqPotentialClear, kept apart from ReqEnchantClear.
        /// </summary>
        public ReqPotentialClear m_Content = new ReqPotentialClear();
    }

    public class WebReqPotentialEnchant : PacketLib.WebRequestBase
    {
        public WebReqPotentialEnchant()
            : base(UrlData.BaseURL, "/PotentialEnchant.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqPotentialEnchant, created per request object.
        /// </summary>
        public ReqPotentialEnchant m_Content = new ReqPotentialEnchant();
    }

    public class WebReqReceiveGift : PacketLib.WebRequestBase
    {
        public WebReqReceiveGift()
            : base(UrlData.BaseURL, "/ReceiveGift.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Field-initialized ReqReceiveGift payload.
        /// </summary>
        public ReqReceiveGift m_Content = new ReqReceiveGift();
    }

    public class WebReqRecordSeasonBatter : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonBatter()
            : base(UrlData.BaseURL, "/RecordSeasonBatter.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// ReqRecord is shared by the batter, pitcher and team season record requests; only their
        /// paths tell them apart.
        /// </summary>
        public ReqRecord m_Content = new ReqRecord();
    }

    public class WebReqRecordSeasonDerby : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonDerby()
            : base(UrlData.BaseURL, "/RecordSeasonDerby.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// The derby record requests each take their own type: ReqDerbyRecord here, and the cover
        /// and ground variants below.
        /// </summary>
        public ReqDerbyRecord m_Content = new ReqDerbyRecord();
    }

    public class WebReqRecordSeasonDerbyCover : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonDerbyCover()
            : base(UrlData.BaseURL, "/RecordSeasonDerbyCover.aspx")
        {
        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// ReqDerbyCoverRecord payload, separate from the plain derby record type.
        /// </summary>
        public ReqDerbyCoverRecord m_Content = new ReqDerbyCoverRecord();
    }

    public class WebReqRecordSeasonDerbyGround : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonDerbyGround()
            : base(UrlData.BaseURL, "/RecordSeasonDerbyGround.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// ReqDerbyGroundRecord payload, the third derby record type.
        /// </summary>
        public ReqDerbyGroundRecord m_Content = new ReqDerbyGroundRecord();
    }

    public class WebReqRecordSeasonPitcher : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonPitcher()
            : base(UrlData.BaseURL, "/RecordSeasonPitcher.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Same ReqRecord type as the batter and team requests; each instance has its own object.
        /// </summary>
        public ReqRecord m_Content = new ReqRecord();
    }

    public class WebReqRecordSeasonTeam : PacketLib.WebRequestBase
    {
        public WebReqRecordSeasonTeam()
            : base(UrlData.BaseURL, "/RecordSeasonTeam.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Third user of ReqRecord alongside the batter and pitcher requests.
        /// </summary>
        public ReqRecord m_Content = new ReqRecord();
    }

    public class WebReqRecycleCard : PacketLib.WebRequestBase
    {
        public WebReqRecycleCard()
            : base(UrlData.BaseURL, "/RecycleCard.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Field-initialized ReqRecycleCard payload.
        /// </summary>
        public ReqRecycleCard m_Content = new ReqRecycleCard();
    }

    public class WebReqReserveInfo : PacketLib.WebRequestBase
    {
        public WebReqReserveInfo()
            : base(UrlData.BaseURL, "/ReserveInfo.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// Shares the ReqReserveList type with WebReqReserveList, just as the card and inventory
        /// pairs share theirs.
        /// </summary>
        public ReqReserveList m_Content = new ReqReserveList();
    }

    public class WebReqReserveList : PacketLib.WebRequestBase
    {
        public WebReqReserveList()
            : base(UrlData.BaseURL, "/ReserveList.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Same payload type as WebReqReserveInfo, with a separate instance per request.
        /// </summary>
        public ReqReserveList m_Content = new ReqReserveList();
    }

    public class WebReqSendMoneyForLoadTest : PacketLib.WebRequestBase
    {
        public WebReqSendMoneyForLoadTest()
            : base(UrlData.BaseURL, "/SendMoneyForLoadTest.aspx")
        {

        }

        /// <summary>
        /// Returns null content, like WebReqGiftForLoadTest.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    public class WebReqSetDeck : PacketLib.WebRequestBase
    {
        public WebReqSetDeck()
            : base(UrlData.BaseURL, "/SetDeck.aspx")
        {

        }

        /// <summary>
        /// Returns null with no m_Content, while WebReqv2CardDeck below does carry a Reqv2CardDeck
        /// payload.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    public class WebReqStartDerby : PacketLib.WebRequestBase
    {
        public WebReqStartDerby()
            : base(UrlData.BaseURL, "/StartDerby.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// Field-initialized ReqStartDerby payload.
        /// </summary>
        public ReqStartDerby m_Content = new ReqStartDerby();
    }

    public class WebReqTitleList : PacketLib.WebRequestBase
    {
        public WebReqTitleList()
            : base(UrlData.BaseURL, "/TitleList.aspx")
        {

        }

        /// <summary>
        /// No payload object; WebReqUserSetTitle is the title request that carries content.
        /// </summary>
        public override object GetContentObject() { return null; }
    }

    /// <summary>
    /// First of nine Trade requests. Each has its own payload type, none of them shared, and every
    /// one is created by a field initializer.
    /// </summary>
    public class WebReqTradeBuy : PacketLib.WebRequestBase
    {
        public WebReqTradeBuy()
            : base(UrlData.BaseURL, "/TradeBuy.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqTradeBuy m_Content = new ReqTradeBuy();
    }

    public class WebReqTradeCancel : PacketLib.WebRequestBase
    {
        public WebReqTradeCancel()
            : base(UrlData.BaseURL, "/TradeCancel.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqTradeCancel m_Content = new ReqTradeCancel();
    }

    public class WebReqTradeInfo : PacketLib.WebRequestBase
    {
        public WebReqTradeInfo()
            : base(UrlData.BaseURL, "/TradeInfo.aspx")
        {

        }
        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeInfo payload, one per request.
        /// </summary>
        public ReqTradeInfo m_Content = new ReqTradeInfo();
    }

    public class WebReqTradePrice : PacketLib.WebRequestBase
    {
        public WebReqTradePrice() : base(UrlData.BaseURL, "/TradePrice.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradePrice payload; the base call sits on the constructor line here, but it behaves
        /// the same as in the other classes.
        /// </summary>
        public ReqTradePrice m_Content = new ReqTradePrice();
    }

    public class WebReqTradeRecommend : PacketLib.WebRequestBase
    {
        public WebReqTradeRecommend()
            : base(UrlData.BaseURL, "/TradeRecommend.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeRecommend payload, field-initialized.
        /// </summary>
        public ReqTradeRecommend m_Content = new ReqTradeRecommend();
    }

    public class WebReqTradeRegInterest : PacketLib.WebRequestBase
    {
        public WebReqTradeRegInterest()
            : base(UrlData.BaseURL, "/TradeRegInterest.aspx")
        {

        }
        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeRegInterest differs from ReqTradeReqInterest in the next class by one letter;
        /// they are separate types with separate paths.
        /// </summary>
        public ReqTradeRegInterest m_Content = new ReqTradeRegInterest();
    }

    public class WebReqTradeReqInterest : PacketLib.WebRequestBase
    {
        public WebReqTradeReqInterest()
            : base(UrlData.BaseURL, "/TradeReqInterest.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeReqInterest payload, distinct from the RegInterest type above.
        /// </summary>
        public ReqTradeReqInterest m_Content = new ReqTradeReqInterest();
    }

    public class WebReqTradeSearch : PacketLib.WebRequestBase
    {
        public WebReqTradeSearch()
            : base(UrlData.BaseURL, "/TradeSearch.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeSearch payload, created per request.
        /// </summary>
        public ReqTradeSearch m_Content = new ReqTradeSearch();
    }

    public class WebReqTradeSell : PacketLib.WebRequestBase
    {
        public WebReqTradeSell()
            : base(UrlData.BaseURL, "/TradeSell.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqTradeSell payload, the last of the Trade group.
        /// </summary>
        public ReqTradeSell m_Content = new ReqTradeSell();
    }

    public class WebReqUseCashCard : PacketLib.WebRequestBase
    {
        public WebReqUseCashCard()
            : base(UrlData.BaseURL, "/UseCashCard.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Field-initialized ReqUseCashCard payload.
        /// </summary>
        public ReqUseCashCard m_Content = new ReqUseCashCard();
    }

    public class WebReqUserInfo : PacketLib.WebRequestBase
    {
        public WebReqUserInfo()
            : base(UrlData.BaseURL, "/UserInfo.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqUserInfo payload, created per request.
        /// </summary>
        public ReqUserInfo m_Content = new ReqUserInfo();
    }

    public class WebReqUserSetTitle : PacketLib.WebRequestBase
    {
        public WebReqUserSetTitle()
            : base(UrlData.BaseURL, "/UserSetTitle.aspx")
        {

        }
        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqUserSetTitle payload; the matching list path, WebReqTitleList, carries none.
        /// </summary>
        public ReqUserSetTitle m_Content = new ReqUserSetTitle();
    }

    /// <summary>
    /// First of four Veteran requests, each with its own field-initialized payload type.
    /// </summary>
    public class WebReqVeteranEnchant : PacketLib.WebRequestBase
    {
        public WebReqVeteranEnchant()
            : base(UrlData.BaseURL, "/VeteranEnchant.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        public ReqVeteranEnchant m_Content = new ReqVeteranEnchant();
    }

    public class WebReqVeteranInject : PacketLib.WebRequestBase
    {
        public WebReqVeteranInject()
            : base(UrlData.BaseURL, "/VeteranInject.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// ReqVeteranInject payload, separate from ReqEnchantInject.
        /// </summary>
        public ReqVeteranInject m_Content = new ReqVeteranInject();
    }

    public class WebReqVeteranPoint : PacketLib.WebRequestBase
    {
        public WebReqVeteranPoint()
            : base(UrlData.BaseURL, "/VeteranPoint.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqVeteranPoint payload; the exchange request below uses a different type.
        /// </summary>
        public ReqVeteranPoint m_Content = new ReqVeteranPoint();
    }

    public class WebReqVeteranPointExchange : PacketLib.WebRequestBase
    {
        public WebReqVeteranPointExchange()
            : base(UrlData.BaseURL, "/VeteranPointExchange.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }
        /// <summary>
        /// ReqVeteranPointExchange payload, the last Veteran type.
        /// </summary>
        public ReqVeteranPointExchange m_Content = new ReqVeteranPointExchange();
    }

    public class WebReqv2CardDeck : PacketLib.WebRequestBase
    {
        public WebReqv2CardDeck()
            : base(UrlData.BaseURL, "/v2CardDeck.aspx")
        {

        }

        public override object GetContentObject() { return m_Content; }

        /// <summary>
        /// Reqv2CardDeck payload, field-initialized.
        /// </summary>
        public Reqv2CardDeck m_Content = new Reqv2CardDeck();
    }

    public class WebReqv2Login : PacketLib.WebRequestBase
    {
        public WebReqv2Login()
            : base(UrlData.BaseURL, "/v2Login.aspx")
        {
            // Set in the constructor body, so m_Content is null until the base constructor has
            // finished, as in WebReqBlockChat.
            m_Content = new Reqv2Login();
        }

        public override object GetContentObject() { return m_Content; }
        public Reqv2Login m_Content;
    }

    public class WebReqv2Token : PacketLib.WebRequestBase
    {
        public WebReqv2Token()
            : base(UrlData.BaseURL,"/v2Token.aspx")
        {
            // Also assigned after the base constructor returns, the fourth class to use this
            // order.
            m_Content = new Reqv2Token();
        }

        public override object GetContentObject() { return m_Content; }
        public Reqv2Token m_Content;
    }

    /// <summary>
    /// No access modifier, so the class defaults to internal and is reachable only within its
    /// assembly; its path is all lowercase.
    /// </summary>
    class WebReqv2tradecard : PacketLib.WebRequestBase
    {
        public WebReqv2tradecard() :
            base(UrlData.BaseURL, "/v2tradecard.aspx")
        {
        }

        public override object GetContentObject() { return m_Content; }

        public Reqv2tradecard m_Content = new Reqv2tradecard();
    }
};
