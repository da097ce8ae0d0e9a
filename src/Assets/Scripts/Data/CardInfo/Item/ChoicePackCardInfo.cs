/// <summary>
/// Item card row for a choice pack that adds a description string to the base item fields.
/// Serialize and both Deserialize methods use the column order index, display name, icon file,
/// description, icon frame index. The copy constructor copies the base fields through ItemCardBase
/// before copying desc.
/// </summary>
public class ChoicePackCardInfo : ItemCardBase
{
    string desc;

	public ChoicePackCardInfo()
	{
		Clear();
	}

    public ChoicePackCardInfo(ChoicePackCardInfo rvalue)
        : base(rvalue as ItemCardBase)
    {
        desc = rvalue.desc;
    }
	
	public void Clear()
	{
		base.Clear();
		desc = string.Empty;
	}
	
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref displayName);
		helper.Bind(ref iconFileName);
		helper.Bind(ref desc);
		helper.Bind(ref iconFrameIndex);
	}
	
	public override void Deserialize(params string[] args)
	{
		int idx = 0;

		TrySetValue(args[idx++], out index, string.Empty);
		TrySetValue(args[idx++], out displayName, string.Empty);
		TrySetValue(args[idx++], out iconFileName, string.Empty);
		TrySetValue(args[idx++], out desc, string.Empty);
		TrySetValue(args[idx++], out iconFrameIndex, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref displayName);
		helper.Bind(ref iconFileName);
		helper.Bind(ref desc);
        // In the Taiwan build this helper-based read stops after desc and does not bind
        // iconFrameIndex.
        if (!AppManager.IsTaiwan)
        {
            helper.Bind(ref iconFrameIndex);
        }
    }
}
