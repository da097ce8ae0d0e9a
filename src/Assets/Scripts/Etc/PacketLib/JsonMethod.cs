namespace PacketLib
{
	// 객체 <-> JSON 글
	public static class JsonMethod
	{
		public static string ToString(object obj)
		{
			return LitJson.JsonMapper.ToJson(obj);
		}

		// JSON 이 아니거나 깨진 글이면 default
		public static T ToObject<T>(string txt)
		{
			if (string.IsNullOrEmpty(txt))
				return default(T);
			try
			{
				return LitJson.JsonMapper.ToObject<T>(txt);
			}
			catch (System.Exception)
			{
				return default(T);
			}
		}
	}
} // namespace PacketLib
