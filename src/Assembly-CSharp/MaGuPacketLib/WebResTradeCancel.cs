/*
 * Holds nSeqID, a slot index, and pitcher and batter card lists, both null until assigned
 * elsewhere.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResTradeCancel : WebResultBase
	{
		public uint nSeqID;
		
		public ushort nSlotIndex;
		
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public WebResTradeCancel()
		{
		}
	}
}
