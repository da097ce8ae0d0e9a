/*
 * Holds the same six fields as WebResLogin: key and seed arrays, server tick, session token, age
 * and warn.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResLoginCayenne : WebResultBase
	{
		public byte[] CryptKey;
		public byte[] CryptSeed;
		public long ServerTick;
		public string SessionToken;
		public byte Age;
		public uint Warn;
		
		public WebResLoginCayenne()
		{
		}
	}
}
