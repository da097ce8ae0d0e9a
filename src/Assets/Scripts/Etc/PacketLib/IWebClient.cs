/*
 * Client state: a byte sequence counter, a session token, a checksum string, and a crypt key and
 * seed.
 */
namespace PacketLib
{
	public interface IWebClient
	{
		void InitSequence();
		void IncreaseSequence();
		byte GetSequence();
		string GetSessionToken();
		string GetClientCRC();	
		byte[] CryptKey { get; set; }
		byte[] CryptSeed { get; set; }
	}
} // namespace PacketLib
