/// <summary>
/// Holds one team row with twenty fields covering ratings, names, years, ground, logo, league and
/// prospect settings. Serialize and the binary Deserialize bind all twenty fields in the same
/// order, leagueIndex included, so a written row reads back unchanged. The string Deserialize reads
/// only nineteen positional columns, because leagueIndex is not among them. It then works out
/// leagueIndex from teamIndex instead.
/// </summary>
public class TeamInfo : TableElement
{
    public int teamIndex;
    public string teamNotes = string.Empty;
    public float stamina;
    public int control;
    public int power;
    public int contact;
    public int speed;
    public int throwing;
    public int defense;
    public string teamName = string.Empty;
    public int fromYear;
    public int toYear;
    public bool isBasic;
    public int homeGroundIndex;
    public string logo = string.Empty;
    /// <summary>
    /// Comes from the binary data when read through the serializer, but is computed from teamIndex
    /// when read from strings.
    /// </summary>
    public int leagueIndex;
    public int prospectEnable;
    public int prospectSkinColor;
    public int leagueForBasic;
    public int comebackPackIndex;

    public TeamInfo()
    {
        Clear();
    }

    public TeamInfo(TeamInfo rvalue)
    {
        this.teamIndex = rvalue.teamIndex;
        this.teamNotes = rvalue.teamNotes;
        this.stamina = rvalue.stamina;
        this.control = rvalue.control;
        this.power = rvalue.power;
        this.contact = rvalue.contact;
        this.speed = rvalue.speed;
        this.throwing = rvalue.throwing;
        this.defense = rvalue.defense;
        this.teamName = rvalue.teamName;
        this.fromYear = rvalue.fromYear;
        this.toYear = rvalue.toYear;
        this.isBasic = rvalue.isBasic;
        this.homeGroundIndex = rvalue.homeGroundIndex;
        this.logo = rvalue.logo;
        this.leagueIndex = rvalue.leagueIndex;
        this.prospectEnable = rvalue.prospectEnable;
        this.prospectSkinColor = rvalue.prospectSkinColor;
        this.leagueForBasic = rvalue.leagueForBasic;
        this.comebackPackIndex = rvalue.comebackPackIndex;
    }

    /// <summary>
    /// Sets every field to zero, false or an empty string. Both constructors depend on this, the
    /// default one by calling it.
    /// </summary>
    public void Clear()
    {
        this.teamIndex = 0;
        this.teamNotes = string.Empty;
        this.stamina = 0f;
        this.control = 0;
        this.power = 0;
        this.contact = 0;
        this.speed = 0;
        this.throwing = 0;
        this.defense = 0;
        this.teamName = string.Empty;
        this.fromYear = 0;
        this.toYear = 0;
        this.isBasic = false;
        this.homeGroundIndex = 0;
        this.logo = string.Empty;
        this.leagueIndex = 0;
        this.prospectEnable = 0;
        this.prospectSkinColor = 0;
        this.leagueForBasic = 0;
        this.comebackPackIndex = 0;
    }

    /// <summary>
    /// The order here must match Deserialize(TableElementSerializer) field for field; moving or
    /// adding a Bind on only one side shifts every field after it.
    /// </summary>
    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.teamIndex);
        helper.Bind(ref this.teamNotes);
        // stamina is the only field bound with the extra false argument, and the reading side
        // passes the same flag.
        helper.Bind(ref this.stamina, false);
        helper.Bind(ref this.control);
        helper.Bind(ref this.power);
        helper.Bind(ref this.contact);
        helper.Bind(ref this.speed);
        helper.Bind(ref this.throwing);
        helper.Bind(ref this.defense);
        helper.Bind(ref this.teamName);
        helper.Bind(ref this.fromYear);
        helper.Bind(ref this.toYear);
        helper.Bind(ref this.isBasic);
        helper.Bind(ref this.homeGroundIndex);
        helper.Bind(ref this.logo);
        helper.Bind(ref this.leagueIndex);
        helper.Bind(ref this.prospectEnable);
        helper.Bind(ref this.prospectSkinColor);
        helper.Bind(ref this.leagueForBasic);
        helper.Bind(ref this.comebackPackIndex);
    }

    /// <summary>
    /// Expects at least nineteen strings in args; fewer throws IndexOutOfRangeException partway
    /// through, after some fields are already set.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int index = 0;
        this.TrySetValue(args[index++], out this.teamIndex, string.Empty);
        this.TrySetValue(args[index++], out this.teamNotes, string.Empty);
        this.TrySetValue(args[index++], out this.stamina, string.Empty);
        this.TrySetValue(args[index++], out this.control, string.Empty);
        this.TrySetValue(args[index++], out this.power, string.Empty);
        this.TrySetValue(args[index++], out this.contact, string.Empty);
        this.TrySetValue(args[index++], out this.speed, string.Empty);
        this.TrySetValue(args[index++], out this.throwing, string.Empty);
        this.TrySetValue(args[index++], out this.defense, string.Empty);
        this.TrySetValue(args[index++], out this.teamName, string.Empty);
        this.TrySetValue(args[index++], out this.fromYear, string.Empty);
        this.TrySetValue(args[index++], out this.toYear, string.Empty);
        this.TrySetValue(args[index++], out this.isBasic, string.Empty);
        this.TrySetValue(args[index++], out this.homeGroundIndex, string.Empty);
        this.TrySetValue(args[index++], out this.logo, string.Empty);
        // Column 15 goes to prospectEnable, because leagueIndex has no column in this layout;
        // leagueIndex is filled in after the loop of reads.
        this.TrySetValue(args[index++], out this.prospectEnable, string.Empty);
        this.TrySetValue(args[index++], out this.prospectSkinColor, string.Empty);
        this.TrySetValue(args[index++], out this.leagueForBasic, string.Empty);
        this.TrySetValue(args[index++], out this.comebackPackIndex, string.Empty);

        // leagueIndex defaults to 1 and is chosen from teamIndex modulo 1000. For example, 1030
        // gives 30, which maps to 1. 1075 gives 75, which maps to 3. 150 maps to 2. A remainder of
        // exactly 100, or of 200 and above, matches no branch and stays 1. A negative teamIndex
        // gives a negative remainder, so it also maps to 1.
        int leagueIndex = 1;
        if (teamIndex % 1000 < 50)
            leagueIndex = 1;
        else if (teamIndex % 1000 >= 50 && teamIndex % 1000 < 100)
            leagueIndex = 3;
        else if (teamIndex % 1000 > 100 && teamIndex % 1000 < 200)
            leagueIndex = 2;

        // Only a teamIndex of exactly 39 gets league 6; 1039 still takes the modulo result, which
        // is 1.
        if (teamIndex == 39)
            leagueIndex = 6;

        this.leagueIndex = leagueIndex;
    }
    /// <summary>
    /// Reads leagueIndex directly from the stream, so no derivation from teamIndex happens on this
    /// path.
    /// </summary>
    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref this.teamIndex);
        helper.Bind(ref this.teamNotes);
        helper.Bind(ref this.stamina, false);
        helper.Bind(ref this.control);
        helper.Bind(ref this.power);
        helper.Bind(ref this.contact);
        helper.Bind(ref this.speed);
        helper.Bind(ref this.throwing);
        helper.Bind(ref this.defense);
        helper.Bind(ref this.teamName);
        helper.Bind(ref this.fromYear);
        helper.Bind(ref this.toYear);
        helper.Bind(ref this.isBasic);
        helper.Bind(ref this.homeGroundIndex);
        helper.Bind(ref this.logo);
        helper.Bind(ref this.leagueIndex);
        helper.Bind(ref this.prospectEnable);
        helper.Bind(ref this.prospectSkinColor);
        helper.Bind(ref this.leagueForBasic);
        helper.Bind(ref this.comebackPackIndex);
    }
}
