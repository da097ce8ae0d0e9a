/*
 * Pairs a cost type number with a gem count stored as a double.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct GemCost
    {
        public int type;
        public double gemCount;
    }
}
