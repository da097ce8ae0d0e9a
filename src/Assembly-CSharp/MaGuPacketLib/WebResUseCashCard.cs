/*
 * Holds a slot index, a removed flag, two received amounts, and lists for seven card kinds, each
 * null until assigned.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResUseCashCard : WebResultBase
	{
		public ushort nSlotIdx;
		
		public bool bRemoved;
			
		public uint nRecvGameMoney;
		
		/// <summary>
		/// A signed int, unlike the uint nRecvGameMoney above, so it can carry negative values.
		/// </summary>
		public int nRecvGemMoney;
			
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> batterCards;
		
		public List<MaGuPacketLib.PktStruct.COACH_CARD> coachCards;

		public List<MaGuPacketLib.PktStruct.CHEER_CARD> cheerCards;
		
		public List<MaGuPacketLib.PktStruct.ITEM_CARD> itemCards;
		
		public List<MaGuPacketLib.PktStruct.PACK_CARD> packs;
		
		public List<MaGuPacketLib.PktStruct.CASH_CARD> cashs;
		
		public WebResUseCashCard()
		{
		}
	}
}
