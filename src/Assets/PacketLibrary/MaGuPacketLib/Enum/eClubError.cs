using System;

namespace MaGuPacketLib.Enum
{
	public enum eClubError
	{
		ClubError_No_Error,
		ClubError_System,
		ClubError_In_Process,
		ClubError_In_Club,
		ClubError_Not_Enough_Level,
		ClubError_Wrong_Privacy,
		ClubError_Has_No_Card,
		ClubError_Dup_Name,
		ClubError_Dup_URL,
		ClubError_Invalid_Club,
		ClubError_Not_In_Club,
		ClubError_No_Right,
		ClubError_Not_Joined_Club,
		ClubError_Already_ClubMember,
		ClubError_Too_Many_Members,
		ClubError_ClubUser_Not_Exists,
		ClubError_Not_Accepted_Club,
		ClubError_Too_Many_Sub_Master,
		ClubError_NewMaster_Not_Exists,
		ClubError_Wrong_PWD,
		ClubError_Not_Joinable,
		/// <summary>
		/// ClubError_Privacy_Not_Joinable is 21; each value depends on its position, so inserting a
		/// member earlier renumbers it.
		/// </summary>
		ClubError_Privacy_Not_Joinable
	}
}
