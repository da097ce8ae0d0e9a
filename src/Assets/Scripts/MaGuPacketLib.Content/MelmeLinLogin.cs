/*
 * Same five login fields as ReqLoginCayenne, kept as its own separate payload type.
 */
namespace MaGuPacketLib.Content
{
    public class ReqLoginMelmeLin
    {
        public byte Area;
        public uint GameId;
        public uint GameVer;
        public string Id;
        public string Pwd;
    }
}
