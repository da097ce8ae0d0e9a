/// <summary>
/// Holds one title row: an index, a title name and a condition string. The binary paths bind the
/// three fields in that order. The string path reads them from columns 0, 2 and 3.
/// </summary>
public class TitleNameInfo : TableElement
{
    public int index;

    public string titleName = string.Empty;

    public string condition = string.Empty;

    public TitleNameInfo()
    {
        Clear();
    }

    public TitleNameInfo(TitleNameInfo rvalue)
    {
        this.index = rvalue.index;
        this.titleName = rvalue.titleName;
        this.condition = rvalue.condition;
    }

    public void Clear()
    {
        this.index = 0;
        this.titleName = string.Empty;
        this.condition = string.Empty;
    }

    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.index);
        helper.Bind(ref this.titleName);
        helper.Bind(ref this.condition);
    }

    /// <summary>
    /// Column 1 is skipped. Reading stops at the first value TrySetValue reports as failed, so the
    /// fields after it keep their previous values. args needs at least four elements.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        if (false == this.TrySetValue(args[0], out this.index, string.Empty))
            return;
        if (false == this.TrySetValue(args[2], out this.titleName, string.Empty))
            return;
        if (false == this.TrySetValue(args[3], out this.condition, string.Empty))
            return;
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.index);
        helper.Bind(ref this.titleName);
        helper.Bind(ref this.condition);
    }
}
