namespace PacketLib
{
	// 웹 응답 패킷의 바탕: 결과 코드 (ErrorCode.Success 면 성공)
	public class WebResultBase
	{
		public byte nResultCode;
	}
} // namespace PacketLib
