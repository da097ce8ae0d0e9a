/*
 * Shared record for one setdeck: its index, team, year, ability values, home and away uniform and
 * spike items, a logo and a team name, plus isStaff, which tells player and staff records apart.
 * The player and staff subclasses extend Serialize and Deserialize by binding their own fields
 * after the base ones, so the base order fixes the start of every record. The string Deserialize
 * here reads nothing and leaves row parsing to the subclasses.
 */
using UnityEngine;


public abstract class SetdeckInfoBase : TableElement
{
	public int index;
	public int teamIndex;
	public int teamLine;
	public int year;
	public int power;
	public int contact;
	public int speed;
	public int thro;
	public int defense;
	public int control;
	public int fastball;
	public int curvball;
	public int itemIndexUniform;
	public int itemIndexUniformAway;
	public int itemIndexSpike;
	public int itemIndexSpikeAway;
	/// <summary>
	/// The base serializers do not bind this field; each subclass binds it at its own position
	/// after the base fields.
	/// </summary>
	public int myteamUniformAllstar;

	public string logo = string.Empty;
	public string teamName = string.Empty;
	/// <summary>
	/// Set only by Clear and by copying, never by deserialization. It is false for player records
	/// and true for staff records, and SetdeckTable chooses the copy type from it.
	/// </summary>
	public bool isStaff;

    /// <summary>
    /// Clear is virtual, so a subclass override runs here before the subclass constructor body.
    /// </summary>
    public SetdeckInfoBase()
    {
        Clear();
    }

    public SetdeckInfoBase(SetdeckInfoBase rvalue)
    {
        this.index = rvalue.index;
        this.teamIndex = rvalue.teamIndex;
        this.teamLine = rvalue.teamLine;
        this.year = rvalue.year;
        this.power = rvalue.power;
        this.contact = rvalue.contact;
        this.speed = rvalue.speed;
        this.thro = rvalue.thro;
        this.defense = rvalue.defense;
        this.control = rvalue.control;
        this.fastball = rvalue.fastball;
        this.curvball = rvalue.curvball;
        this.itemIndexUniform = rvalue.itemIndexUniform;
        this.itemIndexUniformAway = rvalue.itemIndexUniformAway;
        this.itemIndexSpike = rvalue.itemIndexSpike;
        this.itemIndexSpikeAway = rvalue.itemIndexSpikeAway;
        this.myteamUniformAllstar = rvalue.myteamUniformAllstar;
        this.logo = rvalue.logo;
        this.teamName = rvalue.teamName;
        this.isStaff = rvalue.isStaff;
    }

    public virtual void Clear()
    {
        index = 0;
		teamIndex = 0;
		teamLine = 0;
		year = 0;
		power = 0;
		contact = 0;
		speed = 0;
		thro = 0;
		defense = 0;
		control = 0;
		fastball = 0;
		curvball = 0;
		itemIndexUniform = 0;
		itemIndexUniformAway = 0;
		itemIndexSpike = 0;
		itemIndexSpikeAway = 0;
		myteamUniformAllstar = 0;

		logo = string.Empty;
		teamName = string.Empty;
		isStaff = false;
	}

    /// <summary>
    /// The order differs from the field declarations (teamName second, spike before away uniform)
    /// and must match Deserialize below.
    /// </summary>
    public override void Serialize(TableElementSerializer helper)
    {
		helper.Bind( ref index );
		helper.Bind( ref teamName);
		helper.Bind( ref teamIndex);
		helper.Bind( ref teamLine);
		helper.Bind( ref year);
		helper.Bind( ref power);
		helper.Bind( ref contact);
		helper.Bind( ref speed);
		helper.Bind( ref thro);
		helper.Bind( ref defense);
		helper.Bind( ref control);
		helper.Bind( ref fastball);
		helper.Bind( ref curvball);
		helper.Bind( ref itemIndexUniform );
		helper.Bind( ref itemIndexSpike );
		helper.Bind( ref itemIndexUniformAway );
		helper.Bind( ref itemIndexSpikeAway );
		helper.Bind( ref logo);
    }

    public override void Deserialize(params string[] args)
    {
    }

    public override void Deserialize(TableElementSerializer helper)
    {
		helper.Bind( ref index );
		helper.Bind( ref teamName);
		helper.Bind( ref teamIndex);
		helper.Bind( ref teamLine);
		helper.Bind( ref year);
		helper.Bind( ref power);
		helper.Bind( ref contact);
		helper.Bind( ref speed);
		helper.Bind( ref thro);
		helper.Bind( ref defense);
		helper.Bind( ref control);
		helper.Bind( ref fastball);
		helper.Bind( ref curvball);
		helper.Bind( ref itemIndexUniform );
		helper.Bind( ref itemIndexSpike );
		helper.Bind( ref itemIndexUniformAway );
		helper.Bind( ref itemIndexSpikeAway );
		helper.Bind( ref logo);
	}
}
