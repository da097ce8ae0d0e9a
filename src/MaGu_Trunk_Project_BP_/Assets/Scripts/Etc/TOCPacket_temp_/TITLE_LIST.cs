/*
 * Current title number and a uint array of titles.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
	public struct TITLE_LIST
	{
		public uint CurTitle;
		public uint[] Titles;

	}
} // namespace MaGuPacketLib.PktStruct
