/*
 * Result type that derives from WebResultBase and adds no fields.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResSendMoneyForLoadTest : WebResultBase
	{
		public WebResSendMoneyForLoadTest()
		{
		}
	}
}
