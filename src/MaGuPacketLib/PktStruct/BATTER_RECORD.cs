/*
 * Holds one season's batter record for a team, with the career stats in ushort. Teamname is null
 * until it is set.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_RECORD
    {
        public uint Index;
        public ulong Uid;
        public string Teamname;
        public int SeasonNo;
        public BATTER_CAREERINFO<ushort> Career;
    };
}
