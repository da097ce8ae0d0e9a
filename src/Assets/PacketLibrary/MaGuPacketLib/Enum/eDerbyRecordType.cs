using System;

namespace MaGuPacketLib.Enum
{
	public enum eDerbyRecordType
	{
		/// <summary>
		/// Numbering starts at 15, giving 15, 16 and 17, and RecType_END is 18; zero matches no
		/// member.
		/// </summary>
		RecType_HOMERUN_DERBY_SEASON = 15,
		RecType_HOMERUN_DERBY_HOF_SEASON,
		RecType_HOMERUN_DERBY_GROUND,
		RecType_END
	}
}
