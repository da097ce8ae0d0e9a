using System;

namespace MaGuPacketLib.Enum
{
	public enum eEliteAttendanceState
	{
		None,
		Closed,
		Open,
		Abandoned,
		Selected,
		Prepare,
		End,
		/// <summary>
		/// Value 7 is skipped: End is 6, New is 8 and Reset is 9.
		/// </summary>
		New = 8,
		Reset = 9
	}
}
