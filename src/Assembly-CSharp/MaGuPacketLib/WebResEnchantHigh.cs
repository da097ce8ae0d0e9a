/*
 * Holds a byte type, a slot index, a byte current level, and an item slot with its remaining
 * count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantHigh : WebResultBase
	{
		public byte nType;
		
		public ushort nSlotIdx;
		
		public byte nCurEnchantLev;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantHigh()
		{
		}
	}
}
