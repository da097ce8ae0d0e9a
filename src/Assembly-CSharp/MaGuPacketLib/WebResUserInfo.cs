/*
 * Holds money, options, uniform, deck, music order, background, attendance, level, rank, career,
 * club, title and point data, the team name and gemCount.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	
	public class WebResUserInfo : WebResultBase
	{
		public uint m_gameMoney;
		
		public MaGuPacketLib.PktStruct.GAME_OPTION m_option;
		
		public byte m_uniform;
		
		public byte m_deckNo;
		
		/// <summary>
		/// A byte array whose length this class does not fix; it stays null until something sets
		/// it.
		/// </summary>
		public byte[] m_bgmOrder;
		
		public byte m_backGround;
		
		public byte m_returnUser;
		
		public byte m_recreateCnt;
		
		public uint m_winRate;
		
		public ushort m_extendLevel;
		
		/// <summary>
		/// Kept as a uint, unlike the string creation date in WebResClubInfo.
		/// </summary>
		public uint m_createDate;
		
		public byte m_attendance;
		
		public byte m_attendanceChain;
		
		public byte m_giftIdxForChain;
		
		public bool m_returnGiftRecved;
		
		public MaGuPacketLib.PktStruct.SINGLE_LEVEL_INFO m_singleLevel;
		
		public MaGuPacketLib.PktStruct.LADDER_RANK_INFO m_ladderRank;
		
		public MaGuPacketLib.PktStruct.TEAM_CAREER_INFO m_teamCareer;
		
		public MaGuPacketLib.PktStruct.CLUB_INFO ClubInfo;

		public MaGuPacketLib.PktStruct.TITLE_LIST Titles;

		public MaGuPacketLib.PktStruct.ELITE_POINT ElitePoint;

		public string m_TeamName;

		public uint gemCount;
	
		public WebResUserInfo()
		{
		}
	}
}
