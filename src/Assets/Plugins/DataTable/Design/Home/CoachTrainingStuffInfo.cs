/// <summary>
/// Holds one record of seven fields: three indexes and two pitch index and name pairs. It has a
/// reset method, a field-by-field copy constructor, and text and serializer loading that follow
/// declaration order.
/// </summary>
public class CoachTrainingStuffInfo : TableElement
{
	public int		index		= 0;
	public int		trainingIndex	= 0;
	public int		typeIndex	= 0;
	public int		pitchIndex0	= 0;
	public string	pitchName0	= string.Empty;
	public int		pitchIndex1	= 0;
	public string	pitchName1	= string.Empty;

	/// <summary>
	/// Clear sets the same values as the field initializers, so a new instance starts with zeros
	/// and empty strings.
	/// </summary>
	public CoachTrainingStuffInfo ()
	{
		Clear ();
	}

	/// <summary>
	/// Copies all seven fields directly, without calling Clear.
	/// </summary>
	public CoachTrainingStuffInfo (CoachTrainingStuffInfo rvalue)
	{
		index = rvalue.index;
		trainingIndex = rvalue.trainingIndex;
		typeIndex = rvalue.typeIndex;
		pitchIndex0 = rvalue.pitchIndex0;
		pitchName0 = rvalue.pitchName0;
		pitchIndex1 = rvalue.pitchIndex1;
		pitchName1 = rvalue.pitchName1;
	}

	public void Clear ()
	{
		index = 0;
		trainingIndex = 0;
		typeIndex = 0;
		pitchIndex0 = 0;
		pitchName0 = string.Empty;
		pitchIndex1 = 0;
		pitchName1 = string.Empty;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref trainingIndex);
		helper.Bind(ref typeIndex);
		helper.Bind(ref pitchIndex0);
		helper.Bind(ref pitchName0);
		helper.Bind(ref pitchIndex1);
		helper.Bind(ref pitchName1);
	}
	
	public override void Deserialize(params string[] args)
	{
		int i = 0;

		// Reads args[0] to args[6] in declaration order; a shorter row throws
		// IndexOutOfRangeException.
		TrySetValue(args[i++], out index, string.Empty);
		TrySetValue(args[i++], out trainingIndex, string.Empty);
		TrySetValue(args[i++], out typeIndex, string.Empty);
		TrySetValue(args[i++], out pitchIndex0, string.Empty);
		TrySetValue(args[i++], out pitchName0, string.Empty);
		TrySetValue(args[i++], out pitchIndex1, string.Empty);
		TrySetValue(args[i++], out pitchName1, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		// Same order as Serialize, which BinaryTableReader needs because it reads in sequence:
		// here five Int32 values and two strings.
		helper.Bind(ref index);
		helper.Bind(ref trainingIndex);
		helper.Bind(ref typeIndex);
		helper.Bind(ref pitchIndex0);
		helper.Bind(ref pitchName0);
		helper.Bind(ref pitchIndex1);
		helper.Bind(ref pitchName1);
	}
}
