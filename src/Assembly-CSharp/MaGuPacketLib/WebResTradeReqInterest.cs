/*
 * Holds a byte count, a CARDAQ_INFO array, and two uint price arrays, lastPrice and averagePrice.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradeReqInterest : WebResultBase
	{
		public byte count;
		
		public MaGuPacketLib.PktStruct.CARDAQ_INFO[] info;
		
		public uint[] lastPrice;
		
		public uint[] averagePrice;
		
		public WebResTradeReqInterest()
		{
		}
	}
}
