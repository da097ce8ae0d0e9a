/*
 * Pairs a batter's season totals, held in ushort up to 65535, with the lifetime totals, held in
 * uint.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_CARD_CAREERINFO
    {
        public BATTER_CAREERINFO<ushort> seasonCareer;
        public BATTER_CAREERINFO<uint> totalCareer;
    };
}
