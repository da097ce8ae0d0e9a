/*
 * Reward pair: a card index and a guny amount, both uint.
 */
namespace MaGuPacketLib.PktStruct
{
	public struct REWARD_INFO
	{
		public uint cardIndex;
		public uint guny;
	}
} // namespace MaGuPacketLib.PktStruct
