/*
 * Holds card, slot and cash indices, a byte current level, and an item slot with its remaining
 * count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantInject : WebResultBase
	{
		public uint nCardIdx;
		
		public ushort nSlotIdx;
		
		public ushort nCashIdx;
		
		public byte nCurEnchantLev;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantInject()
		{
		}
	}
}
