/*
 * Team data holder: number, name, class and status, club fields, league emblem and points, ladder
 * rank, and base-team, creation, title and club-emblem values.
 */
namespace MaGuPacketLib.PktStruct
{
	public struct TEAM_INFO
	{
		public uint     team_num;
		public char[] 	name;
		public byte 	team_class;
		public byte 	team_status;

		public uint 	clubID;
		public byte 	club_rank;
		public char[]	club_name;				
		public byte 	emblem;

		public byte     league_emblem;
		public uint 	league_pts;
		public uint     ladderrank;

		// 챌린지 모드 베이스팀 여부 체크
		public byte base_team;
		public uint createDate;
		public uint title_num;
		public uint club_emblem;
	} // struct TEAM_INFO
} // namespace MaGuPacketLib.PktStruct
