/*
 * Batter prospect extras: a new-name value, a town training flag, special training levels,
 * potential training and completion.
 */
namespace MaGuPacketLib.PktStruct
{
	public struct PROSPECT_BATTER_EXTRA_INFO
	{
		public uint m_new_name;
		public bool isTownTraining;
		public uint special_training_level;
		public uint special_training_nonelevel;
		public uint poten_training;
		public bool poten_perfect;
	}
} // namespace MaGuPacketLib.PktStruct
