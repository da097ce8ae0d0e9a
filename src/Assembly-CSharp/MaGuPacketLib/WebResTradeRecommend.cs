/*
 * Holds a byte page, a byte count and a CARDAQ_INFO array that is null by default.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTradeRecommend : WebResultBase
	{
		public byte nPage;
		
		public byte nCount;
		
		public MaGuPacketLib.PktStruct.CARDAQ_INFO[] arrRecommendList;
		
		public WebResTradeRecommend()
		{
		}
	}
}
