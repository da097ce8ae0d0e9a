/*
 * Holds three card lists, pitcher, batter and cash, each left null by the empty constructor.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System.Collections.Generic;
	
	public class WebResVeteranInject : WebResultBase
	{
		public List<MaGuPacketLib.PktStruct.PITCHER_CARD> m_pitcherCards;
		
		public List<MaGuPacketLib.PktStruct.BATTER_CARD> m_batterCards;
		
		public List<MaGuPacketLib.PktStruct.CASH_CARD> m_cashCards;
		
		public WebResVeteranInject()
		{
		}
	}
}
