/// <summary>
/// Holds one record of six integers, idx followed by five values. It loads from text columns or a
/// TableElementSerializer in that same order.
/// </summary>
public class BasicTeamItem : TableElement
{
	public int idx			= 0;
	public int bat			= 0;
	public int gloves		= 0;
	public int battingGloves	= 0;
	public int uniform		= 0;
	public int shoes		= 0;

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref idx);
		helper.Bind(ref bat);
		helper.Bind(ref gloves);
		helper.Bind(ref battingGloves);
		helper.Bind(ref uniform);
		helper.Bind(ref shoes);
	}
	
	public override void Deserialize(params string[] args)
	{
		int i = 0;
		
		// Uses args[0] to args[5]; a shorter row throws IndexOutOfRangeException.
		TrySetValue(args[i++], out idx, string.Empty);
		TrySetValue(args[i++], out bat, string.Empty);
		TrySetValue(args[i++], out gloves, string.Empty);
		TrySetValue(args[i++], out battingGloves, string.Empty);
		TrySetValue(args[i++], out uniform, string.Empty);
		TrySetValue(args[i++], out shoes, string.Empty);
	}
	
	public override void Deserialize(TableElementSerializer helper)
	{
		// These are six Bind(ref int) calls. With BinaryTableReader each reads a 4-byte Int32, so
		// a record takes 24 bytes.
		helper.Bind(ref idx);
		helper.Bind(ref bat);
		helper.Bind(ref gloves);
		helper.Bind(ref battingGloves);
		helper.Bind(ref uniform);
		helper.Bind(ref shoes);
	}
}
