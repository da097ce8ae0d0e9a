using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// ENTER_MAX is 6, one past ENTER_KARA_05 at 5.
	/// </summary>
	public enum eEntertainerCard
	{
		ENTER_NONE,
		ENTER_KARA_01,
		ENTER_KARA_02,
		ENTER_KARA_03,
		ENTER_KARA_04,
		ENTER_KARA_05,
		ENTER_MAX
	}
}
