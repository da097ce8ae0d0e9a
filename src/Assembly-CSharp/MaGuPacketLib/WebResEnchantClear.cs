/*
 * Holds a slot index plus an item slot index and a remaining item count, all of them ushort.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantClear : WebResultBase
	{
		public ushort nSlotIdx;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantClear()
		{
		}
	}
}
