/*
 * Holds one attendance record: the last attendance date, three byte counters that each hold 0 to
 * 255, and a count of months.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct ATTENDANCE_DATA
    {
        public uint lastAttendanceDate;
        public byte attendantCount;
        public byte attendantChainCount;
        public byte attendantChainGiftIdx;
        public int monthsOfAttendance;
    };
}
