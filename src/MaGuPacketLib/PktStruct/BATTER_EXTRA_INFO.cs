/*
 * Holds a batter card's training index and training state, a town training flag, and two
 * second-training level values.
 */
namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_EXTRA_INFO
    {
        public uint m_training_index;
        public uint m_is_training_now;
        public bool isTownTraining;
        public uint second_training_level;
        public uint second_training_nonelevel;
    };
}
