using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// Values run 0 to 3 in declared order; reordering changes each rank's number.
	/// </summary>
	public enum eClubRank
	{
		CLUB_MEMBER_WAIT,
		CLUB_MEMBER,
		CLUB_SUB_MASTER,
		CLUB_MASTER
	}
}
