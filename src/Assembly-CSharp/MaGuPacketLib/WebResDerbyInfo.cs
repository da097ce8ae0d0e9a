/*
 * Holds a single DERBY_CAREER_INFO value, careerInfo, added to WebResultBase.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResDerbyInfo : WebResultBase
	{
		public MaGuPacketLib.PktStruct.DERBY_CAREER_INFO careerInfo;
		
		public WebResDerbyInfo()
		{
		}
	}
}
