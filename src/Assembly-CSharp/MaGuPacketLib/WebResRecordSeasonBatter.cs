/*
 * Holds one list of BATTER_RECORD structs, left null by the constructor.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecordSeasonBatter : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.BATTER_RECORD> Records;
		
		public WebResRecordSeasonBatter()
		{
		}
	}
}
