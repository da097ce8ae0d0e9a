/*
 * Holds a byte slot number, a byte year, a ushort team and three uint reference values.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResSetDeck : WebResultBase
	{
		public byte m_slotNum;

		public byte m_setDeckYear;

		public ushort m_setDeckTeam;
		
		public uint m_setDeck_ref;
		
		public uint m_staffDeck_ref;
		
		public uint m_fullSetDeck_ref;
		
		public WebResSetDeck()
		{
		}
	}
}
