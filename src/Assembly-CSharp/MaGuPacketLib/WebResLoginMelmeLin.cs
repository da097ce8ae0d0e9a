/*
 * Holds key and seed byte arrays, a server tick, a session token, an age byte and a uint warn
 * value.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResLoginMelmeLin : WebResultBase
	{
		public byte[] CryptKey;
		public byte[] CryptSeed;
		public long ServerTick;
		public string SessionToken;
		public byte Age;
		public uint Warn;
		
		public WebResLoginMelmeLin()
		{
		}
	}
}
