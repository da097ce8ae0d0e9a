/*
 * Holds a DERBY_RECORD list and a separate DERBY_RECORD in RecordFly, the same shape as
 * WebResRecordSeasonDerbyCover.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResRecordSeasonDerbyGround : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.DERBY_RECORD> Records;
		
		public MaGuPacketLib.PktStruct.DERBY_RECORD RecordFly;
		
		public WebResRecordSeasonDerbyGround()
		{
		}
	}
}
