/*
 * Single-play level data: two eSinglePlayLevel values plus a byte league level.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
	public struct SINGLE_LEVEL_INFO
	{
		public eSinglePlayLevel m_nLevel;
		public eSinglePlayLevel m_nCurLevel;
		public byte  m_nLeagueLevel;
	}
} // namespace MaGuPacketLib.PktStruct
