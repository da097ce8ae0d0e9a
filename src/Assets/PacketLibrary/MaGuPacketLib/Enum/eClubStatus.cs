using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// ClubStatus_END is 2, the number of members declared before it.
	/// </summary>
	public enum eClubStatus
	{
		ClubStatus_Free,
		ClubStatus_InUse,
		ClubStatus_END
	}
}
