/*
 * Holds a card slot index, and an item slot index with its remaining count.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResPotentialBlaster : WebResultBase
	{
		public ushort nSlotIdx;
		
		public ushort itemSlotIdx;
		
		public ushort itemRemainCnt;
		
		public WebResPotentialBlaster()
		{
		}
	}
}
