/*
 * Result type that derives from WebResultBase and declares no fields.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResv2CardDeck : WebResultBase
	{
		public WebResv2CardDeck()
		{
		}
	}
}
