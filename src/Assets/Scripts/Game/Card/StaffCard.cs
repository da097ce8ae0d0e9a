/*
 * A card type with no added members that passes its type byte, default 48, to BasicInfoCard.
 */
using MaGuPacketLib.PktStruct;

public class StaffCard : BasicInfoCard
{
	public StaffCard(byte _type = 48) : base(_type)
	{
	}
}
