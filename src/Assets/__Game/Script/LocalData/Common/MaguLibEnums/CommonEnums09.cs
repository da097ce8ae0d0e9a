/*
 * Numbers channeling values from NONE at zero to END at four.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eChanneling
	{
		Channeling_NONE,
		Channeling_PARAN,
		Channeling_HANGAME,
		Channeling_NATE,
		Channeling_END
	}
}
