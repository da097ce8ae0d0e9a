/*
 * Holds a WebResultBase result with an int count, a byte pay type, two uint amounts (moneyleft and
 * gemleft), an avail byte and separate lists for seven kinds of card.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResBuy : WebResultBase
	{
		public int cardCount;
		
		public byte paytype;
			
		public uint moneyleft;
		
		public uint gemleft;
		
		public byte avail;
			
		/// <summary>
		/// The constructor assigns nothing, so each list stays null until filled elsewhere, and
		/// this class does not tie cardCount to their sizes.
		/// </summary>
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> batterCards;
		
		public List<MaGuPacketLib.PktStruct.COACH_CARD> coachCards;

		public List<MaGuPacketLib.PktStruct.CHEER_CARD> cheerCards;

		public List<MaGuPacketLib.PktStruct.ITEM_CARD> itemCards;
		
		public List<MaGuPacketLib.PktStruct.PACK_CARD> packs;
			
		public List<MaGuPacketLib.PktStruct.CASH_CARD> cashs;
		
		public WebResBuy()
		{
		}
	}
}
