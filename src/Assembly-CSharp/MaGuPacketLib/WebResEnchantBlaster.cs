/*
 * Holds a byte type, a card slot index, and an item slot with its remaining count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantBlaster : WebResultBase
	{
		public byte nType;
		
		public ushort nSlotIdx;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantBlaster()
		{
		}
	}
}
