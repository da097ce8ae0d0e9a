using System;

namespace MaGuPacketLib.Enum
{
	public enum eClubPrivacy
	{
		ClubPrivacy_NONE,
		ClubPrivacy_ENTER_PW,
		ClubPrivacy_Join_PW,
		ClubPrivacy_All_PW,
		ClubPrivacy_Join_NO,
		ClubPrivacy_ENTER_PW_JOIN_NO,
		/// <summary>
		/// These three alias All_PW, Join_PW and ENTER_PW, so ToString may return either name.
		/// </summary>
		ClubPrivacy_All = 3,
		ClubPrivacy_Join = 2,
		ClubPrivacy_ENTER = 1
	}
}
