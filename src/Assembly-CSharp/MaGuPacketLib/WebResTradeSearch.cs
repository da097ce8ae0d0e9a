/*
 * Holds a single CARDAQ_INFO value, tradeInfo, on top of WebResultBase.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradeSearch : WebResultBase
	{
		public MaGuPacketLib.PktStruct.CARDAQ_INFO tradeInfo;
		
		public WebResTradeSearch()
		{
		}
	}
}
