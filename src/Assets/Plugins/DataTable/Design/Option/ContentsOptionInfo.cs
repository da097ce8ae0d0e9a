/// <summary>
/// Holds a key and an array of option strings. It loads from a row whose column count is one plus
/// options.Length, which is four with the default of three options.
/// </summary>
public class ContentsOptionInfo : TableElement
{
	public 		string 		key			= string.Empty;
	public 		int 		OPTION_COUNT = 3;
	public 		string[]	options = null;
	
	public ContentsOptionInfo()
	{
		// Allocated before Clear, because Clear loops over options and needs the array to exist.
		options = new string[OPTION_COUNT];
		
		Clear();
	}
	
	public ContentsOptionInfo(ContentsOptionInfo rvalue)
	{
		key			= rvalue.key;
		// Uses a fixed length of 3 rather than OPTION_COUNT and reads rvalue.options[0] to [2], so
		// rvalue needs at least three options.
		options = new string[3];
		for(int i = 0; i < options.Length; i++)
		{
			options[i] = rvalue.options[i];
		}
	}
	
	public void Clear()
	{
		key			= string.Empty;
		for(int i = 0; i < options.Length; i++)
		{
			options[i] = string.Empty;
		}
	}
	
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref key);
		for(int i = 0; i < options.Length; i++)
			helper.Bind(ref options[i]);
	}
	
	public override void Deserialize(params string[] args)
	{
		int i = 0;
		
		TrySetValue(args[i++], out key, string.Empty);
		for(int j = 0; j < options.Length; j++)
			TrySetValue(args[i++], out options[j], string.Empty);
	}
	
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref key);
		for(int i = 0; i < options.Length; i++)
			helper.Bind(ref options[i]);
	}
}
