/*
 * Holds one list of PITCHER_RECORD structs, null until some other code assigns it.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecordSeasonPitcher : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.PITCHER_RECORD> Records;
		
		public WebResRecordSeasonPitcher()
		{
		}
	}
}
