/*
 * Holds a uint card index, a slot index, and an item slot with its remaining count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantExtract : WebResultBase
	{
		public uint nCardIdx;
		
		public ushort nSlotIdx;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantExtract()
		{
		}
	}
}
