/*
 * Holds a club summary struct, a byte rank, a creation date kept as a string and a rank enum
 * value.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System;
	
	public class WebResClubInfo : WebResultBase
	{
		public MaGuPacketLib.PktStruct.CLUB_BRIEF_INFORMATION m_info;
		
		public byte m_myRank;
		
		public string m_creationDate;
		
		public MaGuPacketLib.Enum.eClubRank m_nClubRank;
		
		public WebResClubInfo()
		{
		}
	}
}
