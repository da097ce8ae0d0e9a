/*
 * Holds one list of GIFT structs, left null by the empty constructor.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResGiftInfo : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.GIFT> Gifts;
		
		public WebResGiftInfo()
		{
		}
	}
}
