/*
 * Sends the three potential requests through the session and passes their responses back to the
 * owning PotentialDataController. The controller creates this object and calls
 * InitPotentialNetManager, which adds it to NetManager's response receivers and registers the
 * three request types with IndigatorManager. Each Req_ method fills a request packet with the card
 * and slot index and hands it to Session. OnResponse parses the packet by request type and calls
 * the matching Res_ method on the controller.
 */
using UnityEngine;
using MaGuPacketLib;

public class PotentialNetManager : IResponseReceiver
{  
    private PotentialDataController    _dataController;

    #region IResponseReceiver Methods...
   public PotentialNetManager(PotentialDataController dataController)
    {
        _dataController = dataController;
    }
    #endregion

	#region Public 함수들
    /// <summary>
    /// Should run before any request is sent, so that this receiver is registered when the response
    /// comes back.
    /// </summary>
    public void InitPotentialNetManager()
    {
        UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.POTEN_BLASTER);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.POTEN_CLEAR);
        UnitySingleton<IndigatorManager>.Instance.Register(RequestType.POTEN_ENCHANT);
    }

    public void ReleasePotentialNetManger()
    {
        UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
    }
 
    public void Req_PotentialBlaster(uint cardIndex, ushort slotIndex)
    {
        WebReqPotentialBlaster request = new WebReqPotentialBlaster();
        request.m_Content.nCardIdx = cardIndex;
        request.m_Content.nSlotIdx = slotIndex;
        UnitySingleton<Session>.Instance.Request(RequestType.POTEN_BLASTER, request);
    }

    /// <summary>
    /// isExperience fills the packet's free-experience flag.
    /// </summary>
    public void Req_PotentialClear(uint cardIndex, ushort slotIndex, bool isExperience)
    {
        WebReqPotentialClear request = new WebReqPotentialClear(); 
        request.m_Content.nCardIdx = cardIndex;
		request.m_Content.nSlotIdx = slotIndex;
		request.m_Content.bIsFreeExperience = isExperience;
        UnitySingleton<Session>.Instance.Request(RequestType.POTEN_CLEAR, request);
    }

    public void Req_PotentialEnchant(uint cardIndex, ushort slotIndex)
    {
        WebReqPotentialEnchant request = new WebReqPotentialEnchant();
		request.m_Content.nCardIdx = cardIndex;
		request.m_Content.nSlotIdx = slotIndex;

        UnitySingleton<Session>.Instance.Request(RequestType.POTEN_ENCHANT, request);
	}
	#endregion

	#region Private 함수들

    /// <summary>
    /// Packets of any other request type are ignored here.
    /// </summary>
    public void OnResponse(ResponsePacket packet)
    {
        switch (packet.reqType)
        {
            case RequestType.POTEN_BLASTER:
                {
                    WebResPotentialBlaster response = UnitySingleton<NetManager>.Instance.ParsePacket<WebResPotentialBlaster>(packet);
                    _dataController.Res_PotentialBlaster(response);
                }
                break;
            case RequestType.POTEN_CLEAR:
                {
                    WebResPotentialClear response = UnitySingleton<NetManager>.Instance.ParsePacket<WebResPotentialClear>(packet);
                    _dataController.Res_PotentialClear(response);
                }
                break;
            case RequestType.POTEN_ENCHANT:
                {
                    WebResPotentialEnchant response = UnitySingleton<NetManager>.Instance.ParsePacket<WebResPotentialEnchant>(packet);
                    _dataController.Res_PotentialEnchant(response);
                }
                break;
            default:
                break;
        }
    }
	#endregion
}
