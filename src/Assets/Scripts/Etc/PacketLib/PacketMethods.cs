using System;
using System.Text;

namespace PacketLib
{
	// 패킷 직렬화: JSON 글, 키가 있으면 키/시드로 암호화해 base64
	public class PacketMethods : IPacketMethods
	{
		public string Serialize(byte[] Key, byte[] Seed, object cContentObject)
		{
			string json = JsonMethod.ToString(cContentObject);
			if (Key == null || Key.Length == 0)
				return json;
			return Convert.ToBase64String(Crypt(Key, Seed, Encoding.UTF8.GetBytes(json)));
		}

		public T DeSerialize<T>(byte[] Key, byte[] Seed, string _txt)
		{
			if (Key != null && Key.Length > 0)
				_txt = Encoding.UTF8.GetString(Crypt(Key, Seed, Convert.FromBase64String(_txt)));
			return JsonMethod.ToObject<T>(_txt);
		}

		// 키와 시드를 섞은 XOR 스트림: 같은 키/시드로 두 번 하면 원래대로
		static byte[] Crypt(byte[] key, byte[] seed, byte[] data)
		{
			byte[] result = new byte[data.Length];
			byte state = (seed != null && seed.Length > 0) ? seed[0] : (byte)0;
			for (int i = 0; i < data.Length; ++i)
			{
				byte s = (seed != null && seed.Length > 0) ? seed[i % seed.Length] : (byte)0;
				state = (byte)(state * 31 + key[i % key.Length] + s);
				result[i] = (byte)(data[i] ^ state);
			}
			return result;
		}
	}
} // namespace PacketLib
