/*
 * Holds a clear flag, a byte count and one list for each of six card kinds, prospect kinds
 * included.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResInvenInfo : WebResultBase
	{
		public bool m_needtoClear;
		
		public byte m_cardCount;
			
		/// <summary>
		/// All six lists start null; m_cardCount is a byte, so it cannot carry a value above 255.
		/// </summary>
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.PROSPECT_PITCHER_CARD> m_prospectPitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public List<MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD> m_prospectBatterCards;

		public List<MaGuPacketLib.PktStruct.COACH_CARD> m_coachCards;
			
		public List<MaGuPacketLib.PktStruct.CHEER_CARD> m_cheerCards;
		
		public WebResInvenInfo()
		{
		}
	}
}
