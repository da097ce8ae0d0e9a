/*
 * Holds nSeqID, two uint amounts, a tradeReturn flag, a byte card count and separate lists for
 * seven kinds of card.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResReceiveGift : WebResultBase
	{
		public uint nSeqID;
		
		public uint nGameMoney;
		
		public uint nGemMoney;
		
		public bool tradeReturn;
		
		public byte nCardCount;
			
		/// <summary>
		/// Every list stays null unless something else assigns it, and nCardCount is never checked
		/// against their sizes here.
		/// </summary>
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public List<MaGuPacketLib.PktStruct.COACH_CARD> m_coachCards;
		
		public List<MaGuPacketLib.PktStruct.CHEER_CARD> m_cheerCards;
		
		public List<MaGuPacketLib.PktStruct.ITEM_CARD> m_itemCards;
		
		public List<MaGuPacketLib.PktStruct.PACK_CARD> packs;
		
		public List<MaGuPacketLib.PktStruct.CASH_CARD> cashs;
		
		public WebResReceiveGift()
		{
		}
	}
}
