/*
 * Holds a map number, pitcher indices, an int money value, a slot, item bytes, two derby structs,
 * a ticket slot with its remaining count, and a seed.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResStartDerby : WebResultBase
	{
		public byte map_num;
		
		public uint[] pitcher_index;
		
		public int gameMoney;
		
		public byte slot_number;
		
		public byte[] derby_item;
		
		public MaGuPacketLib.PktStruct.DERBY_INFO derbyInfo;
		
		public MaGuPacketLib.PktStruct.DERBY_CAREER_INFO careerInfo;
		
		public ushort derbyTicketSlot;
		
		public ushort derbyTicketRemains;
		
		public uint derbySeed;
		
		public WebResStartDerby()
		{
		}
	}
}
