/*
 * Holds a clear flag, an int count, a short m_maxSlotIdx, lists for nine card kinds, and a
 * separate CARD_DATA list.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResReserveInfo : WebResultBase
	{
		public bool m_needtoClear;
		
		/// <summary>
		/// This count is an int, unlike the byte counts in the other list results, so it can go
		/// above 255.
		/// </summary>
		public int m_cardCount;
		
		/// <summary>
		/// A signed short, so it can hold negative values; its default is 0 because the constructor
		/// sets nothing.
		/// </summary>
		public short m_maxSlotIdx;
		
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.PROSPECT_PITCHER_CARD> m_prospectPitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public List<MaGuPacketLib.PktStruct.PROSPECT_BATTER_CARD> m_prospectBatterCards;

		public List<MaGuPacketLib.PktStruct.COACH_CARD> m_coachCards;
			
		public List<MaGuPacketLib.PktStruct.CHEER_CARD> m_cheerCards;
			
		public List<MaGuPacketLib.PktStruct.ITEM_CARD> m_itemCards;
		
		public List<MaGuPacketLib.PktStruct.PACK_CARD> packs;
		
		public List<MaGuPacketLib.PktStruct.CASH_CARD> cashs;
		
		public List<MaGuPacketLib.PktStruct.CARD_DATA> m_cards;
			
		public WebResReserveInfo()
		{
		}
	}
}
