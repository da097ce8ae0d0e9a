using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// DERBY_BUFF_NONE is 0; the three buffs after it take 1 to 3.
	/// </summary>
	public enum eDerbyBuff
	{
		DERBY_BUFF_NONE,
		DERBY_BUFF_POWCON,
		DERBY_BUFF_LAST_GOLDEN_BALL,
		DERBY_BUFF_TAIL_WIND
	}
}
