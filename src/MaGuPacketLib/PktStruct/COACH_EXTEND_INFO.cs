/*
 * Holds a single bool, m_isRecycle, for a coach card.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct COACH_EXTEND_INFO
    {
        public bool m_isRecycle;
    }
}
