/*
 * Holds three byte attendance values and two flags, all zero or false until something sets them.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResCheckAttendance : WebResultBase
	{
		public byte attendance;
		
		public byte attendanceChain;
		
		public byte giftIdxForChain;
		
		public bool eligibleForGift;
		
		public bool firstVisit;
		
		public WebResCheckAttendance()
		{
		}
	}
}
