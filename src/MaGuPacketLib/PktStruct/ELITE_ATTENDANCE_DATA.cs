/*
 * Holds the last elite attendance date, a count, and a list of gifts that is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace MaGuPacketLib.PktStruct
{
    public struct ELITE_ATTENDANCE_DATA
    {
        public UInt32 LastDate;
        public byte Count;
        public List<ELITE_ATTENDANCE_GIFT> Elites;
    }
}
