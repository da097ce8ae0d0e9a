/*
 * Season record for a team: its name, the season number and TEAM_CAREER_INFO career data.
 */
using MaGuPacketLib.Enum;
using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
	public struct TEAM_RECORD
	{
		public string Teamname;
		public int SeasonNo;
		public TEAM_CAREER_INFO Career;
	} // struct TEAM_RECORD
} // namespace MaGuPacketLib.PktStruct
