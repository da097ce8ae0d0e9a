/*
 * Holds one derby batting state: a side flag, the con, pow and stuff values, swing timing, hit
 * zone, home run and out counts, a seed, movement, ball speed, fly distance, and the sPos and ePos
 * vectors.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct DerbyBattingData
    {
        public Boolean isRight;
        public int con;
        public int pow;
        public int stuff;
        public int swingTiming;
        public int hitZone;
        public int homerunCount;
        public int outCount;
        public uint seed;
        public float movement;
        public float ballSpeed;
        public float flyDistance;
        public BallFuncs.vector3 sPos;
        public BallFuncs.vector3 ePos;
    }
}
