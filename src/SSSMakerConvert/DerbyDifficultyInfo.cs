/// <summary>
/// Holds one row of a difficulty table of seven integers, among them a minimum and maximum rate.
/// Text rows fill it through Deserialize(string[]), and binary rows through the same Bind sequence
/// that Serialize uses, so the field order below is the file layout.
/// </summary>
public class DerbyDifficultyInfo : TableElement
{
    public int HRCount;
    public int location;
    public int rate_min;
    public int rate_max;
    public int stuff;
    public int weather;
    public int level;

    public DerbyDifficultyInfo()
    {
        Clear();
    }

    public DerbyDifficultyInfo(DerbyDifficultyInfo rvalue)
    {
        this.HRCount = rvalue.HRCount;
        this.location = rvalue.location;
        this.rate_min = rvalue.rate_min;
        this.rate_max = rvalue.rate_max;
        this.stuff = rvalue.stuff;
        this.weather = rvalue.weather;
        this.level = rvalue.level;
    }

    /// <summary>
    /// Every field returns to zero, the same state the default constructor leaves.
    /// </summary>
    public void Clear()
    {
        HRCount = 0;
        location = 0;
        rate_min = 0;
        rate_max = 0;
        stuff = 0;
        weather = 0;
        level = 0;
    }

    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref HRCount);
        helper.Bind(ref location);
        helper.Bind(ref rate_min);
        helper.Bind(ref rate_max);
        helper.Bind(ref stuff);
        helper.Bind(ref weather);
        helper.Bind(ref level);
    }

    /// <summary>
    /// Expects at least seven columns, in the same order as the Bind calls. A shorter row throws
    /// IndexOutOfRangeException at the first missing column, after the earlier fields are already
    /// set.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int cursor = 0;
        TrySetValue(args[cursor++], out HRCount, string.Empty);
        TrySetValue(args[cursor++], out location, string.Empty);
        TrySetValue(args[cursor++], out rate_min, string.Empty);
        TrySetValue(args[cursor++], out rate_max, string.Empty);
        TrySetValue(args[cursor++], out stuff, string.Empty);
        TrySetValue(args[cursor++], out weather, string.Empty);
        TrySetValue(args[cursor++], out level, string.Empty);
    }

    /// <summary>
    /// Mirrors Serialize call for call, so reordering one without the other breaks reading of files
    /// already written.
    /// </summary>
    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref HRCount);
        helper.Bind(ref location);
        helper.Bind(ref rate_min);
        helper.Bind(ref rate_max);
        helper.Bind(ref stuff);
        helper.Bind(ref weather);
        helper.Bind(ref level);
    }
}
