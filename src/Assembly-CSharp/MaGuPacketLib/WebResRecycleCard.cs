/*
 * Holds a byte player value, a league enum, slot indices, pitcher and batter card lists, a gift
 * byte, recycler slot and remaining counts, and gemLeft.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecycleCard : WebResultBase
	{
		public byte nPlayer;
		
		public MaGuPacketLib.Enum.eCardLeague nLeague;
		
		/// <summary>
		/// The length of this array is not tied to any count field in this class.
		/// </summary>
		public ushort[] SlotIdxs;
			
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public byte nRecvGift;
		
		public ushort recyclerSlot;
		
		public ushort recyclerRemains;
		
		public uint gemLeft;
		
		public WebResRecycleCard()
		{
		}
	}
}
