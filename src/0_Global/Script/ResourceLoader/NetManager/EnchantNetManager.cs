//using Common;
using MaGuPacketLib;
using UnityEngine;

/// <summary>
/// Sends the five enchant requests through Session and routes each reply back to the
/// EnchantDataController given to its constructor.
/// </summary>
public class EnchantNetManager : IResponseReceiver
{
	#region 변수
	private EnchantDataController _dataController;
	#endregion

	#region public
	public EnchantNetManager(EnchantDataController dataController )
	{
		_dataController = dataController;
	}

	public void InitEnchantNetManager()
	{
		// Registering with NetManager makes replies reach OnResponse. Each of the five request
		// types is also registered with IndigatorManager.
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);

		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.ENCHANT_BLASTER);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.ENCHANT_HIGH);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.ENCHANT_INJECT);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.ENCHANT_CLEAR);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.ENCHANT_CARD);
	}

	public void ReleaseEnchantNetManger()
	{
		UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
	}

	/// <summary>
	/// The item type travels as nCashIdx here, whereas the high and blaster requests use nType.
	/// </summary>
	public void Req_EnchantInject(uint cardIndex, ushort slotIndex, byte cashIdx )
	{
		WebReqEnchantInject req = new WebReqEnchantInject();
		req.m_Content.nCardIdx = cardIndex;
		req.m_Content.nSlotIdx = slotIndex;
		req.m_Content.nCashIdx = cashIdx;

		UnitySingleton<Session>.Instance.Request(RequestType.ENCHANT_INJECT, req);
	}

	public void Req_EnchantHigh(uint cardIndex, ushort slotIndex, byte itemType )
	{
		WebReqEnchantHigh req = new WebReqEnchantHigh();
		req.m_Content.nCardIdx = cardIndex;
		req.m_Content.nSlotIdx = slotIndex;
		req.m_Content.nType = itemType;

		UnitySingleton<Session>.Instance.Request(RequestType.ENCHANT_HIGH, req);
	}

	public void Req_EnchantBlaster(uint cardIndex, ushort slotIndex, byte itemType)
	{
		MaGuPacketLib.WebReqEnchantBlaster req = new WebReqEnchantBlaster();
		req.m_Content.nCardIdx = cardIndex;
		req.m_Content.nSlotIdx = slotIndex;
		req.m_Content.nType = itemType;

		UnitySingleton<Session>.Instance.Request(RequestType.ENCHANT_BLASTER, req);
	}

	public void Req_EnchantClear(uint cardIndex, ushort slotIndex, bool isFree)
	{
		WebReqEnchantClear req = new WebReqEnchantClear();
		req.m_Content.nCardIdx = cardIndex;
		req.m_Content.nSlotIdx = slotIndex;
		// isFree is sent as bIsFreeExperience.
		req.m_Content.bIsFreeExperience = isFree;

		UnitySingleton<Session>.Instance.Request(RequestType.ENCHANT_CLEAR, req);
	}

	public void Req_EnchantCard(uint cardIndex, ushort slotIndex, uint gameMoney)
	{
		WebReqEnchantCard req = new WebReqEnchantCard();
		req.m_Content.nCardIdx = cardIndex;
		req.m_Content.nSlotIdx = slotIndex;
		// The caller's game money amount is sent as nExpectedPrice.
		req.m_Content.nExpectedPrice = gameMoney;

		UnitySingleton<Session>.Instance.Request(RequestType.ENCHANT_CARD, req);
	}
	#endregion

	#region 응답
	/// <summary>
	/// Parses each reply into the reply type that matches its request type and hands it to the
	/// controller's method of the same name. Replies of any other request type are ignored here.
	/// </summary>
	public void OnResponse(ResponsePacket packet)
	{
		switch (packet.reqType)
		{
			case RequestType.ENCHANT_INJECT:
				WebResEnchantInject resInject = UnitySingleton<NetManager>.Instance.ParsePacket<WebResEnchantInject>(packet );
				_dataController.Res_EnchantInject(resInject);
				break;

			case RequestType.ENCHANT_HIGH :
				WebResEnchantHigh resHigh = UnitySingleton<NetManager>.Instance.ParsePacket<WebResEnchantHigh>(packet );
				_dataController.Res_EnchantHigh(resHigh);
				break;

			case RequestType.ENCHANT_BLASTER :
				WebResEnchantBlaster resBlaster = UnitySingleton<NetManager>.Instance.ParsePacket<WebResEnchantBlaster>(packet );
				_dataController.Res_EnchantBlaster(resBlaster);
				break;

			case RequestType.ENCHANT_CLEAR :
				WebResEnchantClear resClear = UnitySingleton<NetManager>.Instance.ParsePacket<WebResEnchantClear>(packet );
				_dataController.Res_EnchantClear(resClear);
				break;

			case RequestType.ENCHANT_CARD :
				WebResEnchantCard resCard = UnitySingleton<NetManager>.Instance.ParsePacket<WebResEnchantCard>(packet );
				_dataController.Res_EnchantCard(resCard);
				break;

		}
	}
	#endregion
	
}
