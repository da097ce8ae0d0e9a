/*
 * Holds a derby career for one season and for all time. Each half has a home run count, a rank and
 * a grade, then two groups of six fields, one suffixed _HR and one suffixed _Dis.
 */
using MaGuPacketLib.Enum;
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct DERBY_CAREER_INFO
    {
        public UInt16 mSeasonNo;

        /// <summary>
        /// mSeasonHR and mTotalHR are bytes, so each can count at most 255.
        /// </summary>
        public byte mSeasonHR;
        public UInt16 mSeasonRank;
        public byte mSeasonGrade;
        /// <summary>
        /// Each group holds a float distance, a card index, a signed 64-bit UID, a ground byte,
        /// extra info and an extra extend value, the same set that DERBY_RECORD carries.
        /// </summary>
        public float mSeasonFlydis_HR;
        public UInt32 mSeasonCardIndex_HR;
        public Int64 mSeasonUID_HR;
        public byte mSeasonGround_HR;
        public UInt16 mSeasonETCInfo_HR;
        public UInt32 mSeasonETCExtend_HR;

        public float mSeasonFlydis_Dis;
        public UInt32 mSeasonCardIndex_Dis;
        public Int64 mSeasonUID_Dis;
        public byte mSeasonGround_Dis;
        public UInt16 mSeasonETCInfo_Dis;
        public UInt32 mSeasonETCExtend_Dis;

        /// <summary>
        /// The total half repeats the season half field for field, with Total in place of Season.
        /// </summary>
        public byte mTotalHR;
        public UInt16 mTotalRank;
        public byte mTotalGrade;
        public float mTotalFlydis_HR;
        public UInt32 mTotalCardIndex_HR;
        public Int64 mTotalUID_HR;
        public byte mTotalGround_HR;
        public UInt16 mTotalETCInfo_HR;
        public UInt32 mTotalETCExtend_HR;

        public float mTotalFlydis_Dis;
        public UInt32 mTotalCardIndex_Dis;
        public Int64 mTotalUID_Dis;
        public byte mTotalGround_Dis;
        public UInt16 mTotalETCInfo_Dis;
        public UInt32 mTotalETCExtend_Dis;
    }
}
