using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// DEFENCE_NONE is 0, which is distinct from DEFENCE_DEFAULT at 1.
	/// </summary>
	public enum eDefenceType
	{
		DEFENCE_NONE,
		DEFENCE_DEFAULT,
		DEFENCE_ROTATION
	}
}
