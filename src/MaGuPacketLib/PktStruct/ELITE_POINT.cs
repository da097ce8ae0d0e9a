/*
 * Holds elite point figures for a date. TotalPoint is a byte that holds at most 255, while
 * DailyPoint is an int.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct ELITE_POINT
    {
        public UInt32 Date;
        public byte ReceiveCount;
        public byte TotalPoint;
        public int DailyPoint;
        public byte GiveUpCount;
    }
}
