/*
 * Groups derby records into three arrays plus one single fly record. The arrays are null until
 * assigned, and copying a DERBY_INFO shares the same arrays.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct DERBY_INFO
    {
        public DERBY_RECORD[] hr_record;
        public DERBY_RECORD fly_record;
        public DERBY_RECORD[] season_record;
        public DERBY_RECORD[] total_record;
    }
}
