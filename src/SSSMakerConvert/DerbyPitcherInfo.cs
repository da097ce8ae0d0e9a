/// <summary>
/// Holds one pitcher row of an index, a level and a name, read from text columns or bound in that
/// same order to a TableElementSerializer.
/// </summary>
public class DerbyPitcherInfo : TableElement
{
    public int idx;
    public int level;
    public string name = string.Empty;

    public DerbyPitcherInfo()
    {
        Clear();
    }

    public DerbyPitcherInfo(DerbyPitcherInfo rvalue)
    {
        this.idx = rvalue.idx;
        this.level = rvalue.level;
        this.name = rvalue.name;
    }

    public void Clear()
    {
        idx = 0;
        level = 0;
        name = string.Empty;
    }

    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref idx);
        helper.Bind(ref level);
        helper.Bind(ref name);
    }

    /// <summary>
    /// Three columns in the order idx, level, name. Extra columns are ignored, and fewer than three
    /// throw IndexOutOfRangeException.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int cursor = 0;
        TrySetValue(args[cursor++], out idx, string.Empty);
        TrySetValue(args[cursor++], out level, string.Empty);
        TrySetValue(args[cursor++], out name, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref idx);
        helper.Bind(ref level);
        helper.Bind(ref name);
    }
}
