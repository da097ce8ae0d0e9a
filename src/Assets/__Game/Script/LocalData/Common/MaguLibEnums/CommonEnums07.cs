/*
 * Numbers channel kinds from ALL at zero through CLUB at five.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eChannelType
	{
		CH_TYPE_ALL,
		CH_TYPE_LEAGUE,
		CH_TYPE_FREE,
		CH_TYPE_TRADE,
		CH_TYPE_TOURNAMENT,
		CH_TYPE_CLUB
	}
}
