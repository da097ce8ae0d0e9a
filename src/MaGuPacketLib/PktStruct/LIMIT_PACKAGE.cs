/*
 * Pairs a limited package index with its count.
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct LIMIT_PACKAGE
    {
        public UInt32 Index;
        public UInt32 Count;
    }
}
