/*
 * One title entry: an index, an int Active flag, an eTitleType and three uint values.
 */
using System;
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
	public struct TITLE_INFO
	{
		public uint Index;
		public int Active;
		public eTitleType Type;
		public uint Value1;
		public uint Value2;
		public uint Value3;
	}
} // namespace MaGuPacketLib.PktStruct
