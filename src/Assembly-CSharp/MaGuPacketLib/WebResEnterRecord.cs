/*
 * Holds a byte result code and two ushort season numbers, m_seasonNo and m_derbySeasonNo.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResEnterRecord : WebResultBase
	{
		public byte m_resultCode;
		
		public ushort m_seasonNo;

		public ushort m_derbySeasonNo;
		
		public WebResEnterRecord()
		{
		}
	}
}
