using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// Zero-based: HOMERUNDERBY_CNT is 0 and HOMERUNDERBY_DIS is 1.
	/// </summary>
	public enum eDerbyRecordIndex
	{
		RecIdx_HOMERUNDERBY_CNT,
		RecIdx_HOMERUNDERBY_DIS
	}
}
