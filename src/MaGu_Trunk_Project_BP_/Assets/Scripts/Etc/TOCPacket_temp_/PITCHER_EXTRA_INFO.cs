/*
 * Pitcher training extras: an index, an in-progress value kept as uint, a town flag and two
 * second-training levels.
 */
namespace MaGuPacketLib.PktStruct
{
	public struct PITCHER_EXTRA_INFO
	{
		public uint m_training_index;
		public uint m_is_training_now;
		public uint m_training_stuff; // 반드시 사용할 아이템
		public bool  isTownTraining;
		public uint  second_training_level;
		public uint  second_training_nonelevel;
	}
} // namespace MaGuPacketLib.PktStruct
