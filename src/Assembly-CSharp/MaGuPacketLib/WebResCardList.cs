/*
 * Holds a clear flag, a byte count and one CARD_INFO list, which stays null until something
 * assigns it.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResCardList : WebResultBase
	{
		public bool m_needtoClear;
		public byte m_cardCount;
	
		public List<MaGuPacketLib.PktStruct.CARD_INFO> m_cards;
			
		public WebResCardList()
		{
		}
	}
}
