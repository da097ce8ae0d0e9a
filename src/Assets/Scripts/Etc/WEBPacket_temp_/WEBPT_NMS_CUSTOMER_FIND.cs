using MaGuPacketLib.Enum;

#region USERCORE는 WEB과 커뮤니티 관련이므로 어디 둘지 조정 필요함. 임시로 여기에 둠
namespace MaGuPacketLib.PktStruct
{
	/// <summary>
	/// Both string fields start null in a default instance, not empty.
	/// </summary>
	public struct USERCOREINFO
	{
		public string maid;		// 마구커뮤니티      -> "U" + user_no;
		public string nuid;		// 퍼블리셔 계정      -> "N" + user_no;
		public ushort rate;
		public byte joint;
		public uint userNo;		// NMS Customer No., 기본으로 껄고 갈 값
		public byte gender;
		public byte age;
	}

} // namespace MaGuPacketLib.PktStruct
#endregion
