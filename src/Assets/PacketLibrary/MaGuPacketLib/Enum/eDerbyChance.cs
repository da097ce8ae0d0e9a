using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// DerbyChance_NONE is 0; DerbyChance_ERROR_BALL is 4, the last value.
	/// </summary>
	public enum eDerbyChance
	{
		DerbyChance_NONE,
		DerbyChance_GOLDEN_BALL,
		DerbyChance_LAST_BALL,
		DerbyChance_LAST_GOLDEN_BALL,
		DerbyChance_ERROR_BALL
	}
}
