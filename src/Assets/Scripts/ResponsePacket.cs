namespace MaGuPacketLib
{
    // NetManager 가 각 IResponseReceiver 에 넘기는 응답
    public class ResponsePacket
    {
        public RequestType reqType;
        public int statusCode;      // HTTP 상태 (408: 시간 초과)
        public string text;         // 응답 본문

        public ResponsePacket(RequestType type, int status, string body)
        {
            reqType = type;
            statusCode = status;
            text = body;
        }
    }
}
