/*
 * Holds a grade enum, a byte count, a float distance, uint point and received values, a ushort
 * rank and a reward array.
 */
namespace MaGuPacketLib
{
	using PacketLib;
	using System;
	
	public class WebResDerbyResult : WebResultBase
	{
		public MaGuPacketLib.Enum.eDerbyResultGrade grade;
		
		public byte homerunCnt;
		
		public float flyDistance;
		
		public uint derbyPoint;
		
		public uint gunnyReceived;
		
		public uint titleReceived;
		
		public ushort seasonRank;
		
		/// <summary>
		/// Stays null until set, because the constructor allocates nothing.
		/// </summary>
		public MaGuPacketLib.PktStruct.REWARD_INFO[] itemReceived;
		
		public WebResDerbyResult()
		{
		}
	}
}
