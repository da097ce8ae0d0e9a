/// <summary>
/// Holds one record of seven fields, with probability last. Loading from text and binding through a
/// serializer both follow declaration order.
/// </summary>
public class AttendanceChainInfo : TableElement
{
	public int		idx		= 0;
	public int		type	= 0;
	public int		guny	= 0;
	public int		reward	= 0;
	public int		count	= 0;
	public string	rewardName	= string.Empty;
	public int		probability	= 0;

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref idx);
		helper.Bind(ref type);
		helper.Bind(ref guny);
		helper.Bind(ref reward);
		helper.Bind(ref count);
		helper.Bind(ref rewardName);
		helper.Bind(ref probability);
	}
	
	public override void Deserialize(params string[] args)
	{
		int i = 0;

		// Reads args[0] to args[6] by position. Fewer than seven entries throws
		// IndexOutOfRangeException, and extra entries are ignored.
		TrySetValue(args[i++], out idx, string.Empty);
		TrySetValue(args[i++], out type, string.Empty);
		TrySetValue(args[i++], out guny, string.Empty);
		TrySetValue(args[i++], out reward, string.Empty);
		TrySetValue(args[i++], out count, string.Empty);
		TrySetValue(args[i++], out rewardName, string.Empty);
		TrySetValue(args[i++], out probability, string.Empty);
	}
	
	public override void Deserialize(TableElementSerializer helper)
	{
		// The order must match Serialize. BinaryTableReader reads values in sequence, so any swap
		// shifts every later field.
		helper.Bind(ref idx);
		helper.Bind(ref type);
		helper.Bind(ref guny);
		helper.Bind(ref reward);
		helper.Bind(ref count);
		helper.Bind(ref rewardName);
		helper.Bind(ref probability);
	}
}
