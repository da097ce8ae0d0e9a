using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// EVENT_READ_FIRST is 0, the default; EVENT_READ_STATE_END is 4.
	/// </summary>
	public enum eEventReadState
	{
		EVENT_READ_FIRST,
		EVENT_READ_CONTINUE,
		EVENT_READ_LAST,
		EVENT_READ_ONE_PAGE,
		EVENT_READ_STATE_END
	}
}
