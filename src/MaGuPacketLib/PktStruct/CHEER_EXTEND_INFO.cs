/*
 * Holds a single bool, m_isRecycle, for a cheer card.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct CHEER_EXTEND_INFO
    {
        public bool m_isRecycle;
    }
}
