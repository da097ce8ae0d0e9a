/*
 * Stores a ladder attendance date as day, month and year bytes, each from 0 to 255, along with a
 * count and a season number.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct LADDER_ATTENDENCE_INFO
    {
        public byte day;
        public byte month;
        public byte year;
        public byte count;
        public UInt16 season;
    }
}
