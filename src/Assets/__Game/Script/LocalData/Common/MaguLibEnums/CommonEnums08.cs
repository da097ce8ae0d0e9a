/*
 * Numbers channel kinds from NONE at zero through MANAGER at twelve.
 */
using System;
namespace MaGuPacketLib.Enum
{
	public enum eChannelTypeNew
	{
		ChannelType_NONE,
		ChannelType_NEWBIE,
		ChannelType_NEIGHBOR,
		ChannelType_AMATEUR,
		ChannelType_PRO_MINOR,
		ChannelType_PRO_MAJOR,
		ChannelType_ALLSTAR,
		ChannelType_FREE,
		ChannelType_TOURNAMENT,
		ChannelType_TRADE,
		ChannelType_CLUB,
		ChannelType_LADDER,
		ChannelType_MANAGER,
		/// <summary>
		/// END equals thirteen, one past MANAGER.
		/// </summary>
		ChannelType_END
	}
}
