/// <summary>
/// Holds one table row of three integers: an index, a team index and a position. The row can be
/// filled from a string array, or read and written through a serializer. Every path uses the same
/// field order: index, teamIndex, position. Clear resets only index and position, so teamIndex
/// keeps whatever value it had before.
/// </summary>
public class StarPlayerInfo : TableElement
{
    public int index;

    public int teamIndex;

    public int position;

    public StarPlayerInfo()
    {
        Clear();
    }

    public StarPlayerInfo(StarPlayerInfo rvalue)
    {
        this.index = rvalue.index;
        this.teamIndex = rvalue.teamIndex;
        this.position = rvalue.position;
    }

    public void Clear()
    {
        this.index = 0;
        this.position = 0;
    }

    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.index);
        helper.Bind(ref this.teamIndex);
        helper.Bind(ref this.position);
    }

    public override void Deserialize(params string[] args)
    {
        int index = 0;
        this.TrySetValue(args[index++], out this.index, string.Empty);
        this.TrySetValue(args[index++], out this.teamIndex, string.Empty);
        this.TrySetValue(args[index++], out this.position, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.index);
        helper.Bind(ref this.teamIndex);
        helper.Bind(ref this.position);
    }
}
