/*
 * Holds a clear flag, a byte count, a short m_maxSlotIdx and a CARD_INFO list that stays null
 * until assigned.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResReserveList : WebResultBase
	{
		public bool m_needtoClear;
		
		public byte m_cardCount;
		
		public short m_maxSlotIdx;
	
		public List<MaGuPacketLib.PktStruct.CARD_INFO> m_cards;
			
		public WebResReserveList()
		{
		}
	}
}
