/// <summary>
/// Holds one gem cost row of an index, a name and a float cost, filled from three text columns or
/// bound in the same order to a TableElementSerializer.
/// </summary>
public class GemCostInfo : TableElement {
    public int index;
    public string name;
    public float cost;

    public GemCostInfo() {
        Clear();
    }

    public GemCostInfo(GemCostInfo rvalue) {
        this.index = rvalue.index;
        this.name = rvalue.name;
        this.cost = rvalue.cost;
    }

    public void Clear() {
        index = 0;
        name = string.Empty;
        cost = 0.0f;
    }

    /// <summary>
    /// cost uses the float Bind overload with load left false, and BinaryTableWriter ignores that
    /// flag.
    /// </summary>
    public override void Serialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref name);
        helper.Bind(ref cost);
    }

    public override void Deserialize(params string[] args) {
        int cursor = 0;
        TrySetValue(args[cursor++], out index, string.Empty);
        TrySetValue(args[cursor++], out name, string.Empty);
        TrySetValue(args[cursor++], out cost, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref name);
        helper.Bind(ref cost);
    }
}
