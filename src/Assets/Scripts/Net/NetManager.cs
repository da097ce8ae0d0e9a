/*
 * Talks to the game server over HTTP. Each request runs as a coroutine that posts a serialized
 * body with session, sequence and CRC headers, retries up to RetryCount attempts, and then either
 * reports a timeout to the receivers or shows a retry-or-reboot popup. Every response goes to all
 * registered receivers, which decode it with ParsePacket using the current keys. UpdateKeys sets
 * the session after login, Disconnect clears it, and Update sends a heartbeat every 60 s while
 * logged in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using MaGuPacketLib;

// 게임 서버와의 통신: 요청 패킷을 보내고, 응답을 등록된 모든 리시버에 넘긴다
public class NetManager : UnitySingleton<NetManager>
{
	// 시퀀스, 세션 토큰, 키/시드
	class Client : PacketLib.IWebClient
	{
		/// <summary>
		/// A byte, so the sequence wraps from 255 back to 0.
		/// </summary>
		private byte _sequence;
		public string SessionToken = string.Empty;

		public byte[] CryptKey { get; set; }
		public byte[] CryptSeed { get; set; }

		public void InitSequence() { _sequence = 0; }
		public void IncreaseSequence() { _sequence++; }
		public byte GetSequence() { return _sequence; }
		public string GetSessionToken() { return SessionToken; }

		// 클라이언트 검사값: 앱 버전과 세션 토큰의 CRC32
		public string GetClientCRC()
		{
			// Standard CRC-32: start with all ones, use the reflected polynomial 0xEDB88320,
			// invert at the end, and print 8 upper-case hex digits. An empty input leaves
			// 0xFFFFFFFF, which prints as "00000000".
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in Encoding.UTF8.GetBytes(Singleton<AppManager>.Instance.Version.code + SessionToken))
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (~crc).ToString("X8");
		}
	}

	private Client _client = new Client();
	private PacketLib.IPacketMethods _methods = new PacketLib.PacketMethods();
	private List<IResponseReceiver> _receivers = new List<IResponseReceiver>();
	private WebIO.HTTPDownloader _downloader;
	private bool _ignoreTimeoutError = false;

	// 로그인 중에는 세션이 살아 있음을 알린다 (코드에 간격이 없어 1분마다; 인디게이터는 HEARTBEAT 를 띄우지 않는다)
	private const float HEARTBEAT_INTERVAL = 60f;
	/// <summary>
	/// The first heartbeat check fires once Time.time reaches 60.
	/// </summary>
	private float _nextHeartBeat = HEARTBEAT_INTERVAL;

	public bool IsEncryptPacket { get; private set; }

	public PacketLib.IWebClient WebClient { get { return _client; } }

	public void UpdateServerList(AppConfig.Server[] servers)
	{
		AppConfig.Server server = servers[0];
		UrlData.BaseURL = string.Format("{0}://{1}:{2}", server.ssl != 0 ? "https" : "http", server.url, server.port);
		IsEncryptPacket = server.encrypt;
	}

	public void UpdateKeys(string sessionToken, byte[] cryptKey, byte[] cryptSeed)
	{
		_client.SessionToken = sessionToken;
		_client.CryptKey = cryptKey;
		_client.CryptSeed = cryptSeed;
	}

	public void IgnoreTimeoutError(bool ignore)
	{
		_ignoreTimeoutError = ignore;
	}

	public void Disconnect()
	{
		// Pending posts and downloads are cancelled, so their responses never reach the receivers.
		StopAllCoroutines();
		UpdateKeys(string.Empty, null, null);
		_client.InitSequence();
	}

	public void Update()
	{
		if (Time.time < _nextHeartBeat)
			return;
		// The timer advances even when logged out, so the first heartbeat after login can take up
		// to a minute.
		_nextHeartBeat = Time.time + HEARTBEAT_INTERVAL;
		if (UnitySingleton<Session>.Instance.IsLogin)
			Request(RequestType.HEARTBEAT, new WebReqMaGuHeartBeat());
	}

	public void AddResponseReceiver(IResponseReceiver receiver)
	{
		if (!_receivers.Contains(receiver))
			_receivers.Add(receiver);
	}

	public void RemoveResponseReceiver(IResponseReceiver receiver)
	{
		_receivers.Remove(receiver);
	}

	public void RequestDownload(string url, WebIO.IDownloadListener listener)
	{
		if (_downloader == null)
			_downloader = gameObject.AddComponent<WebIO.HTTPDownloader>();
		StartCoroutine(_downloader.Download(url, listener));
	}

	public void Request(RequestType reqType, PacketLib.WebRequestBase reqPacket)
	{
		// Each path through Post ends by calling IndigatorManager.OnResponse, either directly or
		// through OnResponse.
		IndigatorManager.Instance.OnRequest(reqType);
		StartCoroutine(Post(reqType, reqPacket));
	}

	private IEnumerator Post(RequestType reqType, PacketLib.WebRequestBase reqPacket)
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		headers["Session"] = _client.GetSessionToken();
		// The header and body are built once before the sequence is increased, so the first
		// request sends Seq 0, and retries inside the loop resend the same values.
		headers["Seq"] = _client.GetSequence().ToString();
		headers["Crc"] = _client.GetClientCRC();
		byte[] body = Encoding.UTF8.GetBytes(reqPacket.Serialize(_methods, _client, IsEncryptPacket));
		_client.IncreaseSequence();

		for (int tryCount = 1; ; tryCount++)
		{
			WWW www = new WWW(reqPacket.URL, body, headers);
			float startTime = Time.time;
			// Polls once per frame until the request finishes or TimeOut seconds pass.
			while (!www.isDone && Time.time - startTime < reqPacket.TimeOut)
				yield return null;

			if (www.isDone && www.error == null)
			{
				// Any completed request without an error is reported as status 200.
				OnResponse(reqType, 200, www.text, Time.time - startTime);
				yield break;
			}
			// RetryCount counts total attempts: the default of 1 means a single try, and 3 means
			// up to three.
			if (tryCount < reqPacket.RetryCount)
				continue;

			// 시간 초과를 무시하는 중이면 리시버가 처리 (statusCode 408), 아니면 다시 보내거나 처음으로
			int status = www.isDone ? 500 : 408;
			// Only timeouts can skip the popup, and only while IgnoreTimeoutError is on.
			if (status == 408 && _ignoreTimeoutError)
			{
				OnResponse(reqType, status, null, Time.time - startTime);
				yield break;
			}
			IndigatorManager.Instance.OnResponse(reqType);
			SystemPopup.Create(SystemPopup.Type.YESNO, "Network", string.Format("NETWORK_ERROR ({0})", status), (bool retry) =>
			{
				// Retrying sends the same packet again through Request, with a fresh sequence;
				// declining reboots into the Intro scene.
				if (retry)
					Request(reqType, reqPacket);
				else
					UnitySingleton<SceneManager>.Instance.ForceReboot("Intro");
			});
			yield break;
		}
	}

	public void OnResponse(RequestType reqType, int status, string text, float latency)
	{
		IndigatorManager.Instance.OnResponse(reqType);
		ResponsePacket resPacket = new ResponsePacket(reqType, status, text);
		// Iterating a copy lets receivers register or unregister during dispatch, and the Contains
		// check skips any removed part-way through.
		foreach (IResponseReceiver receiver in _receivers.ToArray())
		{
			if (_receivers.Contains(receiver))
				receiver.OnResponse(resPacket);
		}
	}

	// 응답 글을 WebRes* 로: 깨진 글이면 null
	public T ParsePacket<T>(ResponsePacket resPacket) where T : PacketLib.WebResultBase, new()
	{
		// Covers the 408 path, which sends no text.
		if (resPacket.text == null)
			return null;
		try
		{
			// Before any key is set, responses are read as plain JSON.
			bool encrypt = IsEncryptPacket && _client.CryptKey != null;
			return _methods.DeSerialize<T>(encrypt ? _client.CryptKey : null, encrypt ? _client.CryptSeed : null, resPacket.text);
		}
		catch (System.FormatException)
		{
			return null;
		}
	}
}
