/*
 * Sends the four veteran requests (enchant, point, point exchange and inject) through the Session
 * and hands each parsed response to the owning VeteranDataController. InitVeteranNetManager must
 * run before any request, so that this object is a registered response receiver and the four
 * request types are registered with the IndigatorManager. OnResponse ignores any other request
 * type.
 */
using UnityEngine;
//using DELEGATES;
using MaGuPacketLib;

public class VeteranNetManager : IResponseReceiver
{
    /// <summary>
    /// The owner is set once in the constructor, and every parsed response is forwarded to it.
    /// </summary>
    VeteranDataController _dataController;
    public VeteranNetManager(VeteranDataController dataController)
    {
        _dataController = dataController;
    }

    public void InitVeteranNetManager()
    {
        // Without this receiver registration OnResponse is never called, and the data controller's
        // result delegates never fire.
        UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.VETERAN_ENCHANT);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.VETERAN_POINT_EXCHANGE);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.VETERAN_POINT);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.VETERAN_INJECT);
    }

    public void ReleaseVeteranNetManager()
    {
        // Only the receiver is removed here, and the indicator registrations made in Init stay in
        // place.
        UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
    }

    #region Req

    public void Req_VeteranEnchant(uint cardIndex, ushort cardSlotIndex)
    {
        WebReqVeteranEnchant reqPacket = new WebReqVeteranEnchant();
        reqPacket.m_Content.nCardIdx = cardIndex;
        reqPacket.m_Content.nSlotIdx = cardSlotIndex;
        UnitySingleton<Session>.Instance.Request(RequestType.VETERAN_ENCHANT, reqPacket);
    }

    public void Req_VeteranPoint(byte sourceCount, uint[] sourceCardIndex, ushort[] sourceCardSlotIndex, uint targetCardIndex, ushort targetCardSlotIndex)
    {
        WebReqVeteranPoint reqPacker = new WebReqVeteranPoint();
        // The byte count is sent with two parallel source arrays, where index i in each array
        // refers to the same source card.
        reqPacker.m_Content.nSourceCardCnt = sourceCount;
        reqPacker.m_Content.nSourceCardIdx = sourceCardIndex;
        reqPacker.m_Content.nSourceSlotIdx = sourceCardSlotIndex;
        reqPacker.m_Content.nTargetCardIdx = targetCardIndex;
        reqPacker.m_Content.nTargetSlotIdx = targetCardSlotIndex;
        UnitySingleton<Session>.Instance.Request(RequestType.VETERAN_POINT, reqPacker);
    }

    public void Req_VeteranPointExchange(uint cardIndex, ushort cardSlotIndex, uint itemCardIndex)
    {
        WebReqVeteranPointExchange reqPacker = new WebReqVeteranPointExchange();
        reqPacker.m_Content.nPlayerCardIdx = cardIndex;
        reqPacker.m_Content.nPlayerCardSlot = cardSlotIndex;
        // The point item is identified only by its card index, with no item slot sent. The
        // response supplies the slot whose remaining count the controller then updates.
        reqPacker.m_Content.nPointCardIdx = itemCardIndex;
        UnitySingleton<Session>.Instance.Request(RequestType.VETERAN_POINT_EXCHANGE, reqPacker);
    }

    public void Req_VeteranInject(uint cardIndex, ushort cardSlotIndex)
    {
        WebReqVeteranInject reqPacker = new WebReqVeteranInject();
        reqPacker.m_Content.nCardIdx = cardIndex;
        reqPacker.m_Content.nSlotIdx = cardSlotIndex;
        UnitySingleton<Session>.Instance.Request(RequestType.VETERAN_INJECT, reqPacker);
    }

    #endregion


    #region Res

    //WebPackets
    public void OnResponse(ResponsePacket packet)
    {
        switch (packet.reqType)
        {
            case RequestType.VETERAN_ENCHANT:
                {
                    // Each case parses the packet into the response type that matches its request
                    // type before forwarding it, so the two must stay paired.
                    WebResVeteranEnchant data = UnitySingleton<NetManager>.Instance.ParsePacket<WebResVeteranEnchant>(packet);
                    _dataController.Res_VeteranEnchant(data);
                    break;
                }
            case RequestType.VETERAN_POINT:
                {
                    WebResVeteranPoint data = UnitySingleton<NetManager>.Instance.ParsePacket<WebResVeteranPoint>(packet);
                    _dataController.Res_VeteranPoint(data);
                    break;
                }
            case RequestType.VETERAN_POINT_EXCHANGE:
                {
                    WebResVeteranPointExchange data = UnitySingleton<NetManager>.Instance.ParsePacket<WebResVeteranPointExchange>(packet);
                    _dataController.Res_VeteranPointExchange(data);
                    break;
                }
            case RequestType.VETERAN_INJECT:
                {
                    WebResVeteranInject data = UnitySingleton<NetManager>.Instance.ParsePacket<WebResVeteranInject>(packet);
                    _dataController.Res_VeteranInject(data);
                    break;
                }
        }
    }
    #endregion
}
