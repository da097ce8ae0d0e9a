/*
 * Holds a uint baseTeam, a long server tick and a byte blockReason.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResv2Login : WebResultBase
	{
		public uint baseTeam;
		
		public long ServerTick;
		
		public byte blockReason;
		
		public WebResv2Login()
		{
		}
	}
}
