/*
 * Holds a byte type, a slot index, a uint money-left value, and an item slot with its remaining
 * count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResPotentialEnchant : WebResultBase
	{
		public byte nType;
		
		public ushort nSlotIdx;
		
		public uint nGameMoneyLeft;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResPotentialEnchant()
		{
		}
	}
}
