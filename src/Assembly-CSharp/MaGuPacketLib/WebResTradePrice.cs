/*
 * Holds a uint card index and two uint prices, nOfferPrice and nMSRP.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradePrice : WebResultBase
	{
		public uint nCardIndex;
		
		public uint nOfferPrice;
		
		public uint nMSRP;
		
		public WebResTradePrice()
		{
		}
	}
}
