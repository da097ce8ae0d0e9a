/// <summary>
/// Holds one row of a buff item table: an index, a type, names for the buff and its sprite, a mesh
/// index, a price, power and contact values and a tooltip. Rows arrive in two ways.
/// Deserialize(string[]) fills the fields from text columns by position. The two helper methods
/// pass each field by ref to a TableElementSerializer in the same fixed order, so binary output and
/// input line up field for field.
/// </summary>
public class DerbyBuffItemInfo : TableElement {
    public int index;
    public int type;
    public string buffName = string.Empty;
    public string spriteName = string.Empty;
    public int meshIndex;
    public int price;
    public int power;
    public int contact;
    public string toolTip = string.Empty;

    public DerbyBuffItemInfo() {
        Clear();
    }

    /// <summary>
    /// Copies field by field, and strings are immutable, so the copy and rvalue can't change each
    /// other afterward.
    /// </summary>
    public DerbyBuffItemInfo(DerbyBuffItemInfo rvalue) {
        this.index = rvalue.index;
        this.type = rvalue.type;
        this.buffName = rvalue.buffName;
        this.spriteName = rvalue.spriteName;
        this.meshIndex = rvalue.meshIndex;
        this.price = rvalue.price;
        this.power = rvalue.power;
        this.contact = rvalue.contact;
        this.toolTip = rvalue.toolTip;
    }

    public void Clear() {
        index = 0;
        type = 0;
        buffName = string.Empty;
        spriteName = string.Empty;
        meshIndex = 0;
        price = 0;
        power = 0;
        contact = 0;
        toolTip = string.Empty;
    }

    /// <summary>
    /// The Bind order is the binary column order, and it must match
    /// Deserialize(TableElementSerializer) exactly or every later field reads the wrong bytes.
    /// </summary>
    public override void Serialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref type);
        helper.Bind(ref buffName);
        helper.Bind(ref spriteName);
        helper.Bind(ref meshIndex);
        helper.Bind(ref price);
        helper.Bind(ref power);
        helper.Bind(ref contact);
        helper.Bind(ref toolTip);
    }

    /// <summary>
    /// Reads nine columns by position, args[0] to args[8]. A shorter row throws
    /// IndexOutOfRangeException, and the fields before the missing column are already set.
    /// </summary>
    public override void Deserialize(params string[] args) {
        int cursor = 0;
        TrySetValue(args[cursor++], out index, string.Empty);
        TrySetValue(args[cursor++], out type, string.Empty);
        TrySetValue(args[cursor++], out buffName, string.Empty);
        TrySetValue(args[cursor++], out spriteName, string.Empty);
        TrySetValue(args[cursor++], out meshIndex, string.Empty);
        TrySetValue(args[cursor++], out price, string.Empty);
        TrySetValue(args[cursor++], out power, string.Empty);
        TrySetValue(args[cursor++], out contact, string.Empty);
        TrySetValue(args[cursor++], out toolTip, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref type);
        helper.Bind(ref buffName);
        helper.Bind(ref spriteName);
        helper.Bind(ref meshIndex);
        helper.Bind(ref price);
        helper.Bind(ref power);
        helper.Bind(ref contact);
        helper.Bind(ref toolTip);
    }
}
