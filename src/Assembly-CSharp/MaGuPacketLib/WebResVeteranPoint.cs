/*
 * Holds a byte source count, source slot indices, a target slot, a float fLucky, and pitcher and
 * batter lists.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResVeteranPoint : WebResultBase
	{
		public byte nSourceCardCnt;
		
		/// <summary>
		/// The length of this array is not tied to nSourceCardCnt by this class.
		/// </summary>
		public ushort[] nSourceSlotIdx;
		
		public ushort nTargetSlotIdx;
		
		public float fLucky;
			
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public WebResVeteranPoint()
		{
		}
	}
}
