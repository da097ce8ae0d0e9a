/// <summary>
/// Holds one record of fifteen fields. Text rows have seventeen columns: two are skipped before
/// trainingCost, and isBatter is parsed from an integer column. The serializer binds the fifteen
/// fields in order, with isBatter as a bool.
/// </summary>
public class CoachTrainingInfo : TableElement
{
	public int		index			= 0;
	public string	name			= string.Empty;
	public string	trainingName	= string.Empty;
	public int		abil1			= 0;
	public int		abil1Value		= 0;
	public int		abil2			= 0;
	public int		abil2Value		= 0;
	public int		abil3			= 0;
	public int		abil3Value		= 0;
	public string	comment			= string.Empty;
	public int		openOrder		= 0;
	public int		coachEvent		= 0;
	public int		trainingCost	= 0;
	public int		trainingTime	= 0;
	public bool		isBatter		= false;

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref name);
		helper.Bind(ref trainingName);
		helper.Bind(ref abil1);
		helper.Bind(ref abil1Value);
		helper.Bind(ref abil2);
		helper.Bind(ref abil2Value);
		helper.Bind(ref abil3);
		helper.Bind(ref abil3Value);
		helper.Bind(ref comment);
		helper.Bind(ref openOrder);
		helper.Bind(ref coachEvent);
		helper.Bind(ref trainingCost);
		helper.Bind(ref trainingTime);
		helper.Bind(ref isBatter);
	}
	
	public override void Deserialize(params string[] args)
	{
		int i = 0;

		// Fields index through coachEvent take args[0] to args[11] by position. A row shorter than
		// seventeen entries throws IndexOutOfRangeException.
		TrySetValue(args[i++], out index, string.Empty);
		TrySetValue(args[i++], out name, string.Empty);
		TrySetValue(args[i++], out trainingName, string.Empty);
		TrySetValue(args[i++], out abil1, string.Empty);
		TrySetValue(args[i++], out abil1Value, string.Empty);
		TrySetValue(args[i++], out abil2, string.Empty);
		TrySetValue(args[i++], out abil2Value, string.Empty);
		TrySetValue(args[i++], out abil3, string.Empty);
		TrySetValue(args[i++], out abil3Value, string.Empty);
		TrySetValue(args[i++], out comment, string.Empty);
		TrySetValue(args[i++], out openOrder, string.Empty);
		TrySetValue(args[i++], out coachEvent, string.Empty);

		// Skips args[12] and args[13]; trainingCost and trainingTime come from args[14] and
		// args[15].
		i++;
		i++;
		TrySetValue(args[i++], out trainingCost, string.Empty);
		TrySetValue(args[i++], out trainingTime, string.Empty);
		// args[16] is read as an integer and mapped to isBatter. Any value above 0, such as 1,
		// gives true, while 0 or a negative value gives false.
		int tmpValue = 0;
		TrySetValue(args[i++], out tmpValue, string.Empty);
		isBatter = tmpValue > 0 ? true : false;
	}
	
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref name);
		helper.Bind(ref trainingName);
		helper.Bind(ref abil1);
		helper.Bind(ref abil1Value);
		helper.Bind(ref abil2);
		helper.Bind(ref abil2Value);
		helper.Bind(ref abil3);
		helper.Bind(ref abil3Value);
		helper.Bind(ref comment);
		helper.Bind(ref openOrder);
		helper.Bind(ref coachEvent);
		helper.Bind(ref trainingCost);
		helper.Bind(ref trainingTime);
		// Bound as a bool, so BinaryTableReader reads a single byte with ReadBoolean here, not an
		// Int32.
		helper.Bind(ref isBatter);
	}
	
}
