/*
 * Holds one list of TEAM_RECORD structs, left null by the constructor.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecordSeasonTeam : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.TEAM_RECORD> Records;
		
		public WebResRecordSeasonTeam()
		{
		}
	}
}
