/*
 * Holds a card listing that carries a signed nUID, a common info value and two names in place of
 * nMSRP. Both strings default to null.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CARDAQ_SERVER_INFO
    {
        public uint nSeqID;
        public uint nCardIndex;
        public uint nOfferPrice;
        public uint nRegTick;
        public long nUID;
        public uint tCommonInfo;
        public string sMName;
        public string sCName;
    }
}
