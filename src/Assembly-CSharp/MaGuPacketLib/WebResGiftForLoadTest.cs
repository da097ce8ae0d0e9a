/*
 * Result type that derives from WebResultBase and declares no fields of its own.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResGiftForLoadTest : WebResultBase
	{
		public WebResGiftForLoadTest()
		{
		}
	}
}
