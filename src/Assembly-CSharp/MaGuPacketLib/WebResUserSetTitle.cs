/*
 * Holds a single uint titleIndex value added to WebResultBase.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResUserSetTitle : WebResultBase
	{
		public uint titleIndex;
		
		public WebResUserSetTitle()
		{
		}
	}
}
