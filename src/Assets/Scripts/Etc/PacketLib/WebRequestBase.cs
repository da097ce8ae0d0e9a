namespace PacketLib
{
	// 웹 요청 패킷의 바탕: 보낼 주소와 내용(m_Content)
	public abstract class WebRequestBase
	{
		public string	BaseURL;
		public string	Path;
		public bool		UseCrypt;	// false 면 암호화 서버에도 평문으로 보냄
		public int		RetryCount;
		public float	TimeOut;	// 초

		protected WebRequestBase(string baseUrl, string path)
			: this(baseUrl, path, true, "POST", 1, 10f)
		{
		}

		// method 는 늘 "POST" 로 오고 NetManager 가 POST 로 보낸다: 들고 있지 않는다
		protected WebRequestBase(string baseUrl, string path, bool useCrypt, string method, int retryCount, float timeOut)
		{
			BaseURL		= baseUrl;
			Path		= path;
			UseCrypt	= useCrypt;
			RetryCount	= retryCount;
			TimeOut		= timeOut;
		}

		public string URL { get { return BaseURL + Path; } }

		public abstract object GetContentObject();

		// 내용을 보낼 글로: 암호화하지 않으면 키 없이
		public string Serialize(IPacketMethods methods, IWebClient client, bool encrypt)
		{
			if (encrypt && UseCrypt)
				return methods.Serialize(client.CryptKey, client.CryptSeed, GetContentObject());
			return methods.Serialize(null, null, GetContentObject());
		}
	}
} // namespace PacketLib
