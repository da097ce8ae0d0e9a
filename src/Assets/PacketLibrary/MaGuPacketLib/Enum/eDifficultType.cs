using System;

namespace MaGuPacketLib.Enum
{
	public enum eDifficultType
	{
		DifficultType_NONE,
		/// <summary>
		/// Value 1 is skipped: NEIGHBOR is 2, so ALLSTAR is 6 and END is 7.
		/// </summary>
		DifficultType_NEIGHBOR = 2,
		DifficultType_AMATEUR,
		DifficultType_PRO_MINOR,
		DifficultType_PRO_MAJOR,
		DifficultType_ALLSTAR,
		DifficultType_END
	}
}
