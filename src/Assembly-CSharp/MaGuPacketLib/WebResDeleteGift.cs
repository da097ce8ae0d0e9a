/*
 * Holds a single uint field, nSeqID, on top of WebResultBase.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResDeleteGift : WebResultBase
	{
		public uint nSeqID;
		
		public WebResDeleteGift()
		{
		}
	}
}
