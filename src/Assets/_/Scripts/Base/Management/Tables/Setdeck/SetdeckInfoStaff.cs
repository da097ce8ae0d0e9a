/*
 * Staff-side setdeck record that adds a second logo string, slogo, to the base fields and keeps
 * isStaff true through Clear. Binary serialization appends slogo and then myteamUniformAllstar
 * after the base fields. The string Deserialize reads a 20-column row by position.
 */
using UnityEngine;

public class SetdeckInfoStaff : SetdeckInfoBase
{
	public string slogo = string.Empty;

    public SetdeckInfoStaff()
    {
        Clear();
    }

    public SetdeckInfoStaff(SetdeckInfoStaff rvalue) : base(rvalue)
    {
        this.slogo = rvalue.slogo;
    }

	/// <summary>
	/// This runs from the base constructor as well as from this class's own constructor, so every
	/// default-built staff record ends with isStaff true.
	/// </summary>
	public override void Clear()
	{
		base.Clear ();
		slogo = string.Empty;
		isStaff = true;
	}

    public override void Serialize(TableElementSerializer helper)
    {
        base.Serialize( helper );
        helper.Bind( ref slogo );
        helper.Bind( ref myteamUniformAllstar );
    }

    /// <summary>
    /// Columns: 0 to 3 are index, teamName, teamIndex and teamLine, 4 is year, 5 to 11 are the
    /// abilities up to fastball, 12 is skipped, 13 to 16 are the four item indices, 17 logo, 18
    /// slogo, 19 myteamUniformAllstar.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int idx = 0;
        TrySetValue(args[idx++], out index, string.Empty);
        TrySetValue(args[idx++], out teamName, string.Empty);
        TrySetValue(args[idx++], out teamIndex, string.Empty);
        TrySetValue(args[idx++], out teamLine, string.Empty);

        TrySetValue(args[idx++], out year, string.Empty);
        TrySetValue(args[idx++], out power, string.Empty);
        TrySetValue(args[idx++], out contact, string.Empty);
        TrySetValue(args[idx++], out speed, string.Empty);
        TrySetValue(args[idx++], out thro, string.Empty);
        TrySetValue(args[idx++], out defense, string.Empty);
        TrySetValue(args[idx++], out control, string.Empty);
        TrySetValue(args[idx++], out fastball, string.Empty);
        idx++;
        TrySetValue(args[idx++], out itemIndexUniform, string.Empty);
        TrySetValue(args[idx++], out itemIndexSpike, string.Empty);
        TrySetValue(args[idx++], out itemIndexUniformAway, string.Empty);
        TrySetValue(args[idx++], out itemIndexSpikeAway, string.Empty);
        TrySetValue(args[idx++], out logo, string.Empty);
        TrySetValue(args[idx++], out slogo, string.Empty);
        TrySetValue(args[idx++], out myteamUniformAllstar, string.Empty);

    }

    public override void Deserialize(TableElementSerializer helper)
    {
        base.Deserialize(helper);
        helper.Bind(ref slogo);
        helper.Bind(ref myteamUniformAllstar);
    }
}
