using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// ClubSeason_Current is 0, so an unset value means the current season.
	/// </summary>
	public enum eClubSeason
	{
		ClubSeason_Current,
		ClubSeason_Previous
	}
}
