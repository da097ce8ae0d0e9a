using System;

using MaGuPacketLib.PktStruct;

namespace MaGuPacketLib.PktStruct
{
	public struct PITCHER_RECORD
	{
		public uint Index;
		public ulong Uid;	// 이젠 이름말고 유일값으로 key를 받아 온다.
		/// <summary>
		/// Teamname is a string and stays null in a default record.
		/// </summary>
		public string Teamname; // 해당 팀 명
		public int SeasonNo;
		public PITCHER_CAREERINFO<ushort> Career;	// 해당 시즌 기록
	}	// struct PITCHER_RECORD
} // namespace MaGuPacketLib.PktStruct
