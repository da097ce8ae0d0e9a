/*
 * Holds a uint money-left value, a slot index, pitcher and batter card lists, seqID, and a second
 * left-over amount, gemMoneyLeft.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResTradeBuy : WebResultBase
	{
		public uint nGameMoneyLeft;
		
		public ushort nSlotIndex;
		
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public uint seqID;
		
		public uint gemMoneyLeft;
		
		public WebResTradeBuy()
		{
		}
	}
}
