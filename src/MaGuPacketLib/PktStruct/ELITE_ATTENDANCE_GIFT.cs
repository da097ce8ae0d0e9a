/*
 * Pairs an elite attendance gift index with its state.
 */
using MaGuPacketLib.Enum;
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct ELITE_ATTENDANCE_GIFT
    {
        public UInt32 Index;
        public eEliteAttendanceState State;
    }
}
