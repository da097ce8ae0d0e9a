/*
 * Holds a byte count, a CARDAQ_INFO array, two uint price arrays and a long server tick.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradeInfo : WebResultBase
	{
		public byte nCount;
		
		public MaGuPacketLib.PktStruct.CARDAQ_INFO[] arrInfo;
		
		public uint[] lastPrice;
		
		public uint[] averagePrice;
		
		public long ServerTick;
		
		public WebResTradeInfo()
		{
		}
	}
}
