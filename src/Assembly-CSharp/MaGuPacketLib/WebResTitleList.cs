/*
 * Holds a clear flag, an int count, the current title, and an int array of title indexes.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResTitleList : WebResultBase
	{
		public bool m_needtoClear;
		
		public int m_titleCount;
		
		public int m_curTitle;
		
		public int[] m_titleIdxes;
		
		public WebResTitleList()
		{
		}
	}
}
