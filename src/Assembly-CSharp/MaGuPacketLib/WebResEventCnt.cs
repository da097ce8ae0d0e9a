/*
 * Holds one EVENT_COUNT_INFO array, which stays null because the constructor sets nothing.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEventCnt : WebResultBase
	{
		public MaGuPacketLib.PktStruct.EVENT_COUNT_INFO[] events;
		
		public WebResEventCnt()
		{
		}
	}
}
