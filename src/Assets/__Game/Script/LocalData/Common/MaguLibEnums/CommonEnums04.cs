/*
 * Two card expiry kinds with default numbering: DAYS is zero, COUNTS is one.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eCashCardExpireType
	{
		CashCardExpireType_DAYS,
		CashCardExpireType_COUNTS
	}
}
