/*
 * Holds one derby ranking entry: team and club names, rank, card index, home run count, fly
 * distance, ground, season number and UID.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct DERBY_RECORD
    {
        public string TeamName;
        public string ClubName;
        public UInt16 Rank;
        public UInt32 CardIndex;
        public UInt16 HomerunCount;
        public float FlyDistance;
        public byte Ground;
        public UInt16 SeasonNo;
        /// <summary>
        /// Uid is unsigned here, while DERBY_CAREER_INFO keeps its UIDs as signed Int64.
        /// </summary>
        public UInt64 Uid;
        public UInt16 etc_info;
        public UInt32 etc_extend;
    }
}
