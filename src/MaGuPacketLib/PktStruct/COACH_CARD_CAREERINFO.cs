/*
 * Pairs a coach's season totals, in UInt16, with the lifetime totals, in UInt32.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct COACH_CARD_CAREERINFO
    {
        public COACH_CAREERINFO<UInt16> seasonCareer;
        public COACH_CAREERINFO<UInt32> totalCareer;
    };
}
