/*
 * Login request payload with an area byte, game id and version, and Id and Pwd strings.
 */
namespace MaGuPacketLib.Content
{
    public class ReqLoginCayenne
    {
        public byte Area;
        public uint GameId;
        public uint GameVer;
        public string Id;
        public string Pwd;
    }
}
