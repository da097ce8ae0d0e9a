/*
 * Lists the chat message kinds as implicit values counted from 0 in declaration order, so
 * ChatType_ERR is 13 and ChatType_ERR_BLACKLIST is 18.
 */
using System;

namespace MaGuPacketLib.Enum
{
	public enum eChatType
	{
		ChatType_NONE,
		ChatType_NORMAL,
		ChatType_WHISPER,
		ChatType_TEAM,
		ChatType_GROUP,
		ChatType_ALL,
		ChatType_OPCMD,
		ChatType_NOTICE_CONTENT,
		ChatType_NOTICE_END,
		ChatType_SYSTEM,
		ChatType_OBSERVER,
		ChatType_UMPIRE,
		ChatType_TOURNAMENT,
		ChatType_ERR,
		ChatType_ERR_NO_USER,
		ChatType_ERR_BLOCKED,
		ChatType_ERR_UNABLE,
		ChatType_ERR_BANNED,
		ChatType_ERR_BLACKLIST,
		ChatType_BRAGGING,
		ChatType_CLUB,
		ChatType_HELP,
		ChatType_GROUP_INVITE,
		ChatType_FRIEND_LOGIN,
		ChatType_FRIEND_CLASSUP,
		ChatType_CardInterest_1,
		ChatType_CardInterest_2,
		ChatType_PCBANGELITE,
		ChatType_BROADCAST_START,
		ChatType_TEAMMATCH,
        /// <summary>
        /// ChatType_END is 30, one past ChatType_TEAMMATCH; inserting any member above it shifts
        /// this and every later number.
        /// </summary>
        ChatType_END
	}
}
