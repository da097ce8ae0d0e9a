/*
 * Holds a uint card index and four uint price fields, all zero until set.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResv2tradecard : WebResultBase
	{
		public uint cardIndex;
		
		public uint msrp;
		
		public uint offerPrice;

		public uint lastPrice;

		public uint averagePrice;
		
		public WebResv2tradecard()
		{
		}
	}
}
