/*
 * Holds a byte result code and a ushort slot, both zero by default.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResDelCard : WebResultBase
	{
		public byte resultcode;
		
		public ushort slot;
		
		public WebResDelCard()
		{
		}
	}
}
