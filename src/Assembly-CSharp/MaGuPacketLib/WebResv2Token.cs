/*
 * Holds key and seed byte arrays and a session token string.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResv2Token : WebResultBase
	{
		public byte[] CryptKey;
		public byte[] CryptSeed;
		public string SessionToken;
		
		public WebResv2Token()
		{
		}
	}
}
