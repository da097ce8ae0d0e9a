/*
 * Holds a ushort slot index and a uint money-left value.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResVeteranEnchant : WebResultBase
	{
		public ushort nSlotIdx;
		
		public uint nGameMoneyLeft;
		
		public WebResVeteranEnchant()
		{
		}
	}
}
