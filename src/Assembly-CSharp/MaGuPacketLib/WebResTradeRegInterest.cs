/*
 * Holds a uint option and a uint list, cardInterest, which starts out null.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResTradeRegInterest : WebResultBase
	{
		public uint option;
		
		public List<uint> cardInterest;
		
		public WebResTradeRegInterest()
		{
		}
	}
}
