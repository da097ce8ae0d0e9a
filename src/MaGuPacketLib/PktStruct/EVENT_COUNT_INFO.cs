/*
 * Pairs an event type byte with a ushort count for that event.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct EVENT_COUNT_INFO
    {
        public byte m_eventType;
        public ushort m_eventCnt;
    };
}
