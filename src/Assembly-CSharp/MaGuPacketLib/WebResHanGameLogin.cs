/*
 * Holds key and seed byte arrays, a long server tick, a session token, an age byte, uniqueId and a
 * warn value.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResHanGameLogin : WebResultBase
	{
		public byte[] CryptKey;
		public byte[] CryptSeed;
		public long ServerTick;
		public string SessionToken;
		public byte Age;
		public string uniqueId;
		public uint Warn;
		
		public WebResHanGameLogin()
		{
		}
	}
}
