using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// FriendState_OFFLINE is 0, so an unset value reads as offline, not NONE; NONE is 2.
	/// </summary>
	public enum eFriendState
	{
		FriendState_OFFLINE,
		FriendState_ONLINE,
		FriendState_NONE
	}
}
