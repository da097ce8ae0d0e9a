/*
 * Holds a slot index, a CARDAQ_INFO value and a uint money-left amount.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradeSell : WebResultBase
	{
		public ushort nSlotIndex;
		
		public MaGuPacketLib.PktStruct.CARDAQ_INFO tInfo;
		
		public uint nGameMoneyLeft;
		
		public WebResTradeSell()
		{
		}
	}
}
