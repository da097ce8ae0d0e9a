/*
 * Holds a batter's career summary for one card: card number and slot, batting average as a float,
 * home runs, RBI, fielder position, and three batter info blocks.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_CAREER
    {
        public uint card_num;
        public ushort card_slot_idx;
        public float AVG;
        public ushort home_run;
        public ushort rbi;
        public byte fielder_pos;
        public BATTER_COMMON_INFO cinfo;
        public BATTER_EXTEND_INFO einfo;
        public BATTER_EXPAND_INFO ainfo;
        /// <summary>
        /// uid is private, so code outside this struct cannot read or set it.
        /// </summary>
        private ulong uid;
    };
}
