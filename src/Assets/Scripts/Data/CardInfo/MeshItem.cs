/// <summary>
/// Table row naming a mesh item's textures and meshes: an id, a group, a name, six texture file
/// names and three mesh names. Serialize and both Deserialize methods all use that same 12-column
/// order.
/// </summary>
public class MeshItem : TableElement
{
	public int idx;
	public int group = 0;
	public string name = string.Empty;
	public string texFileName1 = string.Empty;
	public string texFileName2 = string.Empty;
	public string texFileName3 = string.Empty;
    public string texFileName4 = string.Empty;
    public string texFileName5 = string.Empty;
    public string texFileName6 = string.Empty;

    public string meshName1 = string.Empty;
	public string meshName2 = string.Empty;
	public string meshName3 = string.Empty;
	
	/// <summary>
	/// There is no Clear. A new instance relies on the field initializers, leaving idx and group at
	/// 0 and every string empty.
	/// </summary>
	public MeshItem()
	{
	}
	
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref idx);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref texFileName1);
        helper.Bind(ref texFileName2);
        helper.Bind(ref texFileName3);
        helper.Bind(ref texFileName4);
        helper.Bind(ref texFileName5);
        helper.Bind(ref texFileName6);
        helper.Bind(ref meshName1);
        helper.Bind(ref meshName2);
        helper.Bind(ref meshName3);
	}

	/// <summary>
	/// Reads 12 columns by position. With fewer than 12 entries, args[cnt++] throws
	/// IndexOutOfRangeException.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int cnt = 0;
		
		TrySetValue(args[cnt++], out idx, string.Empty);
		TrySetValue(args[cnt++], out group, string.Empty);
		TrySetValue(args[cnt++], out name, string.Empty);
        TrySetValue(args[cnt++], out texFileName1, string.Empty);
        TrySetValue(args[cnt++], out texFileName2, string.Empty);
		TrySetValue(args[cnt++], out texFileName3, string.Empty);
        TrySetValue(args[cnt++], out texFileName4, string.Empty);
        TrySetValue(args[cnt++], out texFileName5, string.Empty);
        TrySetValue(args[cnt++], out texFileName6, string.Empty);
		TrySetValue(args[cnt++], out meshName1, string.Empty);
		TrySetValue(args[cnt++], out meshName2, string.Empty);
		TrySetValue(args[cnt++], out meshName3, string.Empty);
    }

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref idx);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref texFileName1);
        helper.Bind(ref texFileName2);
        helper.Bind(ref texFileName3);
        helper.Bind(ref texFileName4);
        helper.Bind(ref texFileName5);
        helper.Bind(ref texFileName6);
        helper.Bind(ref meshName1);
		helper.Bind(ref meshName2);
		helper.Bind(ref meshName3);
	}
}
