/*
 * Player-side setdeck record that adds a league code and three permission flags to the base
 * fields. Serialize and Deserialize bind the base fields first, then myteamUniformAllstar,
 * leagueCode and the flags, in the same order both ways. The string Deserialize reads a 24-column
 * row by position and skips one column; SetdeckTable loads these rows from its player setdeck
 * table.
 */
using UnityEngine;

public class SetdeckInfoPlayer : SetdeckInfoBase
{
	public int leagueCode;
	public bool isAllowMercenary;
	public bool isAllowFA;
	public bool isAllowKoreanNationalTeam;

    public SetdeckInfoPlayer()
    {
        Clear();
    }

    public SetdeckInfoPlayer(SetdeckInfoPlayer rvalue) : base(rvalue)
    {
        this.leagueCode = rvalue.leagueCode;
        this.isAllowMercenary = rvalue.isAllowMercenary;
        this.isAllowFA = rvalue.isAllowFA;
        this.isAllowKoreanNationalTeam = rvalue.isAllowKoreanNationalTeam;
    }
    /// <summary>
    /// The base already clears isStaff, and it is set false again here. This keeps player records
    /// out of the staff branch in SetdeckTable.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.leagueCode = 0;
        this.isAllowMercenary = false;
        this.isAllowFA = false;
        this.isAllowKoreanNationalTeam = false;
        this.isStaff = false;
    }

    public override void Serialize(TableElementSerializer helper)
    {
        base.Serialize( helper );
		helper.Bind( ref myteamUniformAllstar );
		helper.Bind( ref leagueCode );
        helper.Bind( ref isAllowMercenary);
        helper.Bind( ref isAllowFA );
        helper.Bind( ref isAllowKoreanNationalTeam );
    }

    /// <summary>
    /// Column layout: 0 index, 1 teamName, 2 teamIndex, 3 teamLine, 4 year, 5 to 12 the eight
    /// ability values, 13 skipped, 14 to 17 uniform, spike, away uniform and away spike, 18 logo,
    /// 19 myteamUniformAllstar, 20 leagueCode, 21 to 23 the three flags.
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
        TrySetValue(args[idx++], out curvball, string.Empty);

        // Column 13 is stepped over without being read.
        idx++;
        TrySetValue(args[idx++], out itemIndexUniform, string.Empty);
        TrySetValue(args[idx++], out itemIndexSpike, string.Empty);
        TrySetValue(args[idx++], out itemIndexUniformAway, string.Empty);
        TrySetValue(args[idx++], out itemIndexSpikeAway, string.Empty);
        TrySetValue(args[idx++], out logo, string.Empty);
        TrySetValue(args[idx++], out myteamUniformAllstar, string.Empty);

        TrySetValue(args[idx++], out leagueCode, string.Empty);

        TrySetValue(args[idx++], out isAllowMercenary, string.Empty);
        TrySetValue(args[idx++], out isAllowFA, string.Empty);
        TrySetValue(args[idx++], out isAllowKoreanNationalTeam, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        base.Deserialize(helper);
        helper.Bind(ref myteamUniformAllstar);
        helper.Bind(ref leagueCode);
        helper.Bind(ref isAllowMercenary);
        helper.Bind(ref isAllowFA);
        helper.Bind(ref isAllowKoreanNationalTeam);
    }

}
