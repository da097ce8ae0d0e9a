/*
 * Holds one CARDAQ_SERVER_INFO array, null until assigned elsewhere.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResv2tradecardaq : WebResultBase
	{
		public MaGuPacketLib.PktStruct.CARDAQ_SERVER_INFO[] cardaqInfo;
		
		public WebResv2tradecardaq()
		{
		}		
	}
}
