/*
 * Holds one list of DERBY_RECORD structs, left null by the constructor.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecordSeasonDerby : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.DERBY_RECORD> Records;
		
		public WebResRecordSeasonDerby()
		{
		}
	}
}
