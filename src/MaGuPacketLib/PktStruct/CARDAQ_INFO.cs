/*
 * Holds one card listing: sequence id, card index, offer price, registration tick and MSRP.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CARDAQ_INFO
    {
        public uint nSeqID;
        public uint nCardIndex;
        public uint nOfferPrice;
        public uint nRegTick;
        public uint nMSRP;
    }
}
