/// <summary>
/// Holds the stat values for a pairing of two positions: power, contact, speed, thro, defense,
/// stamina, control and two pitch values. TableManager turns the pair position1, position2 into a
/// uint lookup key. Rows are read from text or bound to a TableElementSerializer in one column
/// order that all three serializing methods share.
/// </summary>
public class DualPositionInfo : TableElement
{
    public int position1;
    public int position2;
    public int power;
    public int contact;
    public int speed;
    public int thro;
    public int defense;
    public int stamina;
    public int control;
    public int fastball;
    public int curvball;

    public DualPositionInfo()
    {
        Clear();
    }

    public DualPositionInfo(DualPositionInfo rvalue)
    {
        this.position1 = rvalue.position1;
        this.position2 = rvalue.position2;
        this.power = rvalue.power;
        this.contact = rvalue.contact;
        this.speed = rvalue.speed;
        this.thro = rvalue.thro;
        this.defense = rvalue.defense;
        this.stamina = rvalue.stamina;
        this.control = rvalue.control;
        this.fastball = rvalue.fastball;
        this.curvball = rvalue.curvball;
    }

    /// <summary>
    /// The positions reset to 1, not 0, while every stat resets to 0.
    /// </summary>
    public void Clear()
    {
        position1 = 1;
        position2 = 1;
        power = 0;
        contact = 0;
        speed = 0;
        thro = 0;
        defense = 0;
        stamina = 0;
        control = 0;
        fastball = 0;
        curvball = 0;
    }

    /// <summary>
    /// Only position1 and position2 feed the key and the stats play no part, so two rows with the
    /// same positions yield the same key.
    /// </summary>
    public uint GetKey()
    {
        return TableManager.GetDualPositionKey(position1, position2);
    }

    /// <summary>
    /// The column order puts curvball before fastball, unlike the field declarations. Both
    /// Deserialize methods keep the same swap, so changing it in one place alone would exchange the
    /// two values.
    /// </summary>
    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref position1);
        helper.Bind(ref position2);
        helper.Bind(ref power);
        helper.Bind(ref contact);
        helper.Bind(ref speed);
        helper.Bind(ref thro);
        helper.Bind(ref defense);
        helper.Bind(ref stamina);
        helper.Bind(ref control);
        helper.Bind(ref curvball);
        helper.Bind(ref fastball);
    }

    /// <summary>
    /// Eleven columns. Zero-based column 9 is curvball and column 10 is fastball.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int cursor = 0;
        TrySetValue(args[cursor++], out position1, string.Empty);
        TrySetValue(args[cursor++], out position2, string.Empty);
        TrySetValue(args[cursor++], out power, string.Empty);
        TrySetValue(args[cursor++], out contact, string.Empty);
        TrySetValue(args[cursor++], out speed, string.Empty);
        TrySetValue(args[cursor++], out thro, string.Empty);
        TrySetValue(args[cursor++], out defense, string.Empty);
        TrySetValue(args[cursor++], out stamina, string.Empty);
        TrySetValue(args[cursor++], out control, string.Empty);
        TrySetValue(args[cursor++], out curvball, string.Empty);
        TrySetValue(args[cursor++], out fastball, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref position1);
        helper.Bind(ref position2);
        helper.Bind(ref power);
        helper.Bind(ref contact);
        helper.Bind(ref speed);
        helper.Bind(ref thro);
        helper.Bind(ref defense);
        helper.Bind(ref stamina);
        helper.Bind(ref control);
        helper.Bind(ref curvball);
        helper.Bind(ref fastball);
    }
}
