/*
 * Holds a slot index, a uint money-left value, and an item slot with its remaining count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnchantCard : WebResultBase
	{
		public ushort nSlotIdx;
		
		public uint nGameMoneyLeft;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResEnchantCard()
		{
		}
	}
}
