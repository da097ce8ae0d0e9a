/*
 * Slot number with batter career data; only slot_num is public.
 */
namespace MaGuPacketLib.PktStruct
{
	public struct RACE_ORDER
	{
	    public byte slot_num;
	    BATTER_CAREERINFO<ushort> batter;
	}
} // namespace MaGuPacketLib.PktStruct
