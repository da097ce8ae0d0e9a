/*
 * Wraps a club's brief information with the MyRank byte, a creation date kept as text, the club
 * rank and the season number.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct CLUB_INFO
    {
        public CLUB_BRIEF_INFORMATION Info;
        public byte MyRank;
        public string CreationDate;
        public eClubRank ClubRank;
        public int ClubSeasonNo;
    }
}
