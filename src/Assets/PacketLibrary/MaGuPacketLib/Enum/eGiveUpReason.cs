using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// REASON_NONE is 0; REASON_AUTO_PITCHING is 1, the only other member.
	/// </summary>
	public enum eGiveUpReason
	{
		REASON_NONE,
		REASON_AUTO_PITCHING
	}
}
