/*
 * Contract that turns objects into strings and back using a key and a seed.
 */
namespace PacketLib
{
	public interface IPacketMethods
	{
		string Serialize(byte[] Key, byte[] Seed, object cContentObject);
		T DeSerialize<T>(byte[] Key, byte[] Seed, string _txt);
	}
} // namespace PacketLib
