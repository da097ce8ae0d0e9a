/*
 * Holds a club's id, name, master name, two emblem values and an emblem note. The strings are null
 * until they are set.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CLUB_BRIEF_INFORMATION
    {
        public uint clubID;
        public string clubName;
        public string clubMasterName;
        public uint emblem1;
        public uint emblem2;
        public string emblemNote;
    }
}
