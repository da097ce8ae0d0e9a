/*
 * Pairs a pitcher's season totals, in UInt16, with the lifetime totals, in UInt32.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct PITCHER_CARD_CAREERINFO
    {
        public PITCHER_CAREERINFO<UInt16> seasonCareer;
        public PITCHER_CAREERINFO<UInt32> totalCareer;
    }
}
