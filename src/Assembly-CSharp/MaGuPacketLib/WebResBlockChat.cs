/*
 * Result type that derives from WebResultBase and adds no fields of its own.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResBlockChat : WebResultBase
	{
		public WebResBlockChat()
		{
		}
	}
}
