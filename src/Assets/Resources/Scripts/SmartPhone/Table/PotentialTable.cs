/*
 * Defines the row types for several data tables: potential entries, changeable-potential sets, and
 * a group of prospect tables (basic batter and pitcher stats, names, styles, potentials, pitch
 * abilities, added pitches, name changes). It also defines in-memory prospect aggregates that are
 * not table rows. Each TableElement subclass has three load/save paths. Serialize and
 * Deserialize(TableElementSerializer) bind the same fields in the same order through helper.Bind,
 * while Deserialize(params string[]) walks a text row with a running column index and TrySetValue.
 * The text walk can differ from the binder layout by skipping columns or accepting a shorter row.
 * Most classes pair a parameterless constructor that ends in Clear with a copy constructor, and
 * derived classes hide the base Clear with new instead of overriding it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// One potential-table row of 40 text columns. The fields action, slot, cardIndex, dualPos and
/// setdeck appear in none of the three load/save paths, so only Clear and the copy constructor ever
/// set them.
/// </summary>
public class PotentialInfo : TableElement
{
	/// <summary>
	/// Number of columns Deserialize(string[]) reads for a full row: 39 fixed fields plus the
	/// trailing coachTrainingPotentialIndex.
	/// </summary>
	public const int POTENTIAL_TABLE_COLUMN_SIZE_1 = 40;

	/// <summary>
	/// Number of columns in a row that lacks the trailing coachTrainingPotentialIndex.
	/// Deserialize(string[]) tests for this length, written there as the literal 39, and stores
	/// zero instead.
	/// </summary>
	public const int POTENTIAL_TABLE_COLUMN_SIZE_2 = 39;

	public int index;

	public int sindex;

	public int state;

	public int group;

	public string name;

	public int target;

	public int range;

	public int limit;

	public int prob;

	public int charc;

	public bool action;

	public int slot;

	public int cardIndex;

	public bool recruit;

	public int web;

	public bool tab;

	public bool dualPos;

	public bool setdeck;

	/// <summary>
	/// Its nine members are bound one by one inside the row, right after charc. Clear resets it
	/// through its own Clear method.
	/// </summary>
	public potentialAbility potenAblil;

	/// <summary>
	/// Its six members follow the potenAblil block in every load/save path, and Clear resets it
	/// through its own Clear method.
	/// </summary>
	public potentialVar potenVar;

	public string descChar;

	public string descBasic;

	public string descDetail;

	public string descException;

	public bool activeOnDualPos;

	public bool personaOnly;

	public bool setdeckOnly;

	public int playerType;

	public int category1;

	public int category2;

	public bool isHide;

	public int coachTrainingPotentialIndex;

	/// <summary>
	/// Strings are given a value before Clear runs. Clear then also resets the nested potenAblil
	/// and potenVar through their own Clear methods.
	/// </summary>
	public PotentialInfo()
	{
		this.name = string.Empty;
		this.descChar = string.Empty;
		this.descBasic = string.Empty;
		this.descDetail = string.Empty;
		this.descException = string.Empty;
		this.Clear();
	}

	/// <summary>
	/// Assigns every field straight from rvalue, including the five that are never loaded from a
	/// table, without calling Clear first. Sharing the string references is harmless because
	/// strings are immutable.
	/// </summary>
	public PotentialInfo(PotentialInfo rvalue)
	{
		this.index = rvalue.index;
		this.name = rvalue.name;
		this.sindex = rvalue.sindex;
		this.state = rvalue.state;
		this.group = rvalue.group;
		this.target = rvalue.target;
		this.range = rvalue.range;
		this.limit = rvalue.limit;
		this.prob = rvalue.prob;
		this.charc = rvalue.charc;
		this.action = rvalue.action;
		this.slot = rvalue.slot;
		this.cardIndex = rvalue.cardIndex;
		this.recruit = rvalue.recruit;
		this.web = rvalue.web;
		this.tab = rvalue.tab;
		this.dualPos = rvalue.dualPos;
		this.setdeck = rvalue.setdeck;
		this.potenAblil = rvalue.potenAblil;
		this.potenVar = rvalue.potenVar;
		this.descChar = rvalue.descChar;
		this.descBasic = rvalue.descBasic;
		this.descDetail = rvalue.descDetail;
		this.descException = rvalue.descException;
		this.activeOnDualPos = rvalue.activeOnDualPos;
		this.personaOnly = rvalue.personaOnly;
		this.setdeckOnly = rvalue.setdeckOnly;
		this.playerType = rvalue.playerType;
		this.category1 = rvalue.category1;
		this.category2 = rvalue.category2;
		this.isHide = rvalue.isHide;
		this.coachTrainingPotentialIndex = rvalue.coachTrainingPotentialIndex;
	}

	/// <summary>
	/// Returns every field to zero, false or the empty string, and is the only reset step the
	/// parameterless constructor performs.
	/// </summary>
	public void Clear()
	{
		this.index = 0;
		this.name = string.Empty;
		this.sindex = 0;
		this.state = 0;
		this.group = 0;
		this.target = 0;
		this.range = 0;
		this.limit = 0;
		this.prob = 0;
		this.charc = 0;
		this.action = false;
		this.slot = 0;
		this.cardIndex = 0;
		this.recruit = false;
		this.web = 0;
		this.tab = false;
		this.dualPos = false;
		this.setdeck = false;
		this.potenAblil.Clear();
		this.potenVar.Clear();
		this.descChar = string.Empty;
		this.descBasic = string.Empty;
		this.descDetail = string.Empty;
		this.descException = string.Empty;
		this.activeOnDualPos = false;
		this.personaOnly = false;
		this.setdeckOnly = false;
		this.playerType = 0;
		this.category1 = 0;
		this.category2 = 0;
		this.isHide = false;
		this.coachTrainingPotentialIndex = 0;
	}

	/// <summary>
	/// The bind order is the column order, not the declaration order: group comes before name, and
	/// state comes after the potenVar block. It must match Deserialize(TableElementSerializer)
	/// exactly and match the walk in Deserialize(string[]), or every later field shifts.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.sindex);
		helper.Bind(ref this.group);
		helper.Bind(ref this.name);
		helper.Bind(ref this.target);
		helper.Bind(ref this.range);
		helper.Bind(ref this.limit);
		helper.Bind(ref this.prob);
		helper.Bind(ref this.charc);
		helper.Bind(ref this.potenAblil.power);
		helper.Bind(ref this.potenAblil.contact);
		helper.Bind(ref this.potenAblil.speed);
		helper.Bind(ref this.potenAblil.thro);
		helper.Bind(ref this.potenAblil.defense);
		helper.Bind(ref this.potenAblil.stamina);
		helper.Bind(ref this.potenAblil.control);
		helper.Bind(ref this.potenAblil.fastball);
		helper.Bind(ref this.potenAblil.curvball);
		// The six potenVar fields pass an extra false to Bind. Deserialize(TableElementSerializer)
		// passes the same argument, so both directions treat these fields alike.
		helper.Bind(ref this.potenVar.movement, false);
		helper.Bind(ref this.potenVar.pitchPenalty, false);
		helper.Bind(ref this.potenVar.defenseRange, false);
		helper.Bind(ref this.potenVar.staminaConsume, false);
		helper.Bind(ref this.potenVar.weatherParam, false);
		helper.Bind(ref this.potenVar.hitProb, false);
		helper.Bind(ref this.state);
		helper.Bind(ref this.descChar);
		helper.Bind(ref this.descBasic);
		helper.Bind(ref this.descDetail);
		helper.Bind(ref this.descException);
		helper.Bind(ref this.recruit);
		helper.Bind(ref this.web);
		helper.Bind(ref this.tab);
		helper.Bind(ref this.activeOnDualPos);
		helper.Bind(ref this.personaOnly);
		helper.Bind(ref this.setdeckOnly);
		helper.Bind(ref this.playerType);
		helper.Bind(ref this.category1);
		helper.Bind(ref this.category2);
		helper.Bind(ref this.isHide);
		helper.Bind(ref this.coachTrainingPotentialIndex);
	}

	/// <summary>
	/// Reads columns through the running counter num. Worked positions: index is args[0], charc
	/// args[8], potenAblil power..curvball args[9..17], potenVar args[18..23], state args[24], the
	/// four descriptions args[25..28], isHide args[38]. A row shorter than 39 columns throws
	/// IndexOutOfRangeException.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.sindex, string.Empty);
		base.TrySetValue(args[num++], out this.group, string.Empty);
		base.TrySetValue(args[num++], out this.name, string.Empty);
		base.TrySetValue(args[num++], out this.target, string.Empty);
		base.TrySetValue(args[num++], out this.range, string.Empty);
		base.TrySetValue(args[num++], out this.limit, string.Empty);
		base.TrySetValue(args[num++], out this.prob, string.Empty);
		base.TrySetValue(args[num++], out this.charc, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.power, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.contact, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.speed, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.thro, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.defense, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.stamina, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.control, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.fastball, string.Empty);
		base.TrySetValue(args[num++], out this.potenAblil.curvball, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.movement, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.pitchPenalty, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.defenseRange, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.staminaConsume, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.weatherParam, string.Empty);
		base.TrySetValue(args[num++], out this.potenVar.hitProb, string.Empty);
		base.TrySetValue(args[num++], out this.state, string.Empty);
		base.TrySetValue(args[num++], out this.descChar, string.Empty);
		base.TrySetValue(args[num++], out this.descBasic, string.Empty);
		base.TrySetValue(args[num++], out this.descDetail, string.Empty);
		base.TrySetValue(args[num++], out this.descException, string.Empty);
		base.TrySetValue(args[num++], out this.recruit, string.Empty);
		base.TrySetValue(args[num++], out this.web, string.Empty);
		base.TrySetValue(args[num++], out this.tab, string.Empty);
		base.TrySetValue(args[num++], out this.activeOnDualPos, string.Empty);
		base.TrySetValue(args[num++], out this.personaOnly, string.Empty);
		base.TrySetValue(args[num++], out this.setdeckOnly, string.Empty);
		base.TrySetValue(args[num++], out this.playerType, string.Empty);
		base.TrySetValue(args[num++], out this.category1, string.Empty);
		base.TrySetValue(args[num++], out this.category2, string.Empty);
		base.TrySetValue(args[num++], out this.isHide, string.Empty);
		// A 39-column row has no final column, so the literal "0" goes through the same
		// TrySetValue path to give zero. With 40 or more columns args[39] is read, and any columns
		// beyond it are ignored.
		if (args.Length == 39)
		{
			base.TrySetValue("0", out this.coachTrainingPotentialIndex, string.Empty);
		}
		else
		{
			base.TrySetValue(args[num++], out this.coachTrainingPotentialIndex, string.Empty);
		}
	}

	/// <summary>
	/// Mirrors Serialize field for field. Any edit to one bind list must be repeated in the other.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.sindex);
		helper.Bind(ref this.group);
		helper.Bind(ref this.name);
		helper.Bind(ref this.target);
		helper.Bind(ref this.range);
		helper.Bind(ref this.limit);
		helper.Bind(ref this.prob);
		helper.Bind(ref this.charc);
		helper.Bind(ref this.potenAblil.power);
		helper.Bind(ref this.potenAblil.contact);
		helper.Bind(ref this.potenAblil.speed);
		helper.Bind(ref this.potenAblil.thro);
		helper.Bind(ref this.potenAblil.defense);
		helper.Bind(ref this.potenAblil.stamina);
		helper.Bind(ref this.potenAblil.control);
		helper.Bind(ref this.potenAblil.fastball);
		helper.Bind(ref this.potenAblil.curvball);
		helper.Bind(ref this.potenVar.movement, false);
		helper.Bind(ref this.potenVar.pitchPenalty, false);
		helper.Bind(ref this.potenVar.defenseRange, false);
		helper.Bind(ref this.potenVar.staminaConsume, false);
		helper.Bind(ref this.potenVar.weatherParam, false);
		helper.Bind(ref this.potenVar.hitProb, false);
		helper.Bind(ref this.state);
		helper.Bind(ref this.descChar);
		helper.Bind(ref this.descBasic);
		helper.Bind(ref this.descDetail);
		helper.Bind(ref this.descException);
		helper.Bind(ref this.recruit);
		helper.Bind(ref this.web);
		helper.Bind(ref this.tab);
		helper.Bind(ref this.activeOnDualPos);
		helper.Bind(ref this.personaOnly);
		helper.Bind(ref this.setdeckOnly);
		helper.Bind(ref this.playerType);
		helper.Bind(ref this.category1);
		helper.Bind(ref this.category2);
		helper.Bind(ref this.isHide);
		helper.Bind(ref this.coachTrainingPotentialIndex);
	}
}
/// <summary>
/// A position plus five potential indexes, stored as six columns in both the text and binder
/// layouts.
/// </summary>
public class ChangeablePotentialInfo : TableElement
{
	public int position;

	/// <summary>
	/// The field initializer allocates this array before any constructor body runs, so every
	/// instance owns its own five slots. Its Length sets the loop count in every method.
	/// </summary>
	public int[] potentialIndex = new int[5];

	public ChangeablePotentialInfo()
	{
		this.Clear();
	}

	public ChangeablePotentialInfo(ChangeablePotentialInfo rvalue)
	{
		this.position = rvalue.position;
		// Copies rvalue's values into this object's own array instead of sharing rvalue's. CopyTo
		// throws ArgumentException if the source array is longer than five.
		rvalue.potentialIndex.CopyTo(this.potentialIndex, 0);
	}

	public void Clear()
	{
		this.position = 0;
		int i = 0;
		int num = this.potentialIndex.Length;
		while (i < num)
		{
			this.potentialIndex[i] = 0;
			i++;
		}
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.position);
		int i = 0;
		int num = this.potentialIndex.Length;
		while (i < num)
		{
			helper.Bind(ref this.potentialIndex[i]);
			i++;
		}
	}

	/// <summary>
	/// Column layout: position is args[0] and potentialIndex[0..4] are args[1..5].
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.position, string.Empty);
		int i = 0;
		int num2 = this.potentialIndex.Length;
		while (i < num2)
		{
			base.TrySetValue(args[num++], out this.potentialIndex[i], string.Empty);
			i++;
		}
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.position);
		int i = 0;
		int num = this.potentialIndex.Length;
		while (i < num)
		{
			helper.Bind(ref this.potentialIndex[i]);
			i++;
		}
	}
}
/// <summary>
/// A PlayerCardInfo tagged with a 64-bit UID. The first constructor implicitly runs
/// PlayerCardInfo's parameterless constructor, and the copy constructor delegates to
/// PlayerCardInfo's copy constructor before copying UID.
/// </summary>
public class ProspectCardInfo : PlayerCardInfo
{
	public ulong UID;

	public ProspectCardInfo(ulong paramUID)
	{
		this.UID = paramUID;
	}

	public ProspectCardInfo(ProspectCardInfo rvalue) : base(rvalue)
	{
		this.UID = rvalue.UID;
	}
}
/// <summary>
/// Holds the index, position and growth fields shared by batter and pitcher rows, and declares no
/// load/save members itself. Each derived row binds these three fields first, in the order index,
/// position, growth.
/// </summary>
public abstract class ProspectBasicInfoBase : TableElement
{
	public int index;

	public int position;

	public int growth;

	/// <summary>
	/// Runs before any derived constructor body, so the Clear called here is this class's own
	/// non-virtual Clear. It must touch only these three fields, because a derived pitcher's stuff
	/// array is not yet allocated at this point.
	/// </summary>
	public ProspectBasicInfoBase()
	{
		this.Clear();
	}

	public ProspectBasicInfoBase(ProspectBasicInfoBase rvalue)
	{
		this.index = rvalue.index;
		this.position = rvalue.position;
		this.growth = rvalue.growth;
	}

	/// <summary>
	/// Not virtual, and derived classes hide it with new. Calling Clear through a
	/// ProspectBasicInfoBase reference therefore resets only these three fields and leaves the
	/// derived stats unchanged.
	/// </summary>
	public void Clear()
	{
		this.index = 0;
		this.position = 0;
		this.growth = 0;
	}

	/// <summary>
	/// Builds a lookup key from position and growth through ProspectTable.MakeProspectStatKey. Rows
	/// with equal position and growth get equal keys whatever their index.
	/// </summary>
	public int GetProspectStatKey()
	{
		return ProspectTable.MakeProspectStatKey(this.position, this.growth);
	}
}
/// <summary>
/// Batter row of eight columns: index, position, growth, then power, contact, speed, throwing and
/// defense.
/// </summary>
public class ProspectBasicInfoBatter : ProspectBasicInfoBase
{
	public int power;

	public int contact;

	public int speed;

	public int throwing;

	public int defense;

	public ProspectBasicInfoBatter()
	{
		this.Clear();
	}

	public ProspectBasicInfoBatter(ProspectBasicInfoBatter rvalue) : base(rvalue)
	{
		this.power = rvalue.power;
		this.contact = rvalue.contact;
		this.speed = rvalue.speed;
		this.throwing = rvalue.throwing;
		this.defense = rvalue.defense;
	}

	/// <summary>
	/// Hides the base Clear. It calls the base version first for the three shared fields, then
	/// zeroes the five batter stats.
	/// </summary>
	public new void Clear()
	{
		base.Clear();
		this.position = 0;
		this.growth = 0;
		this.power = 0;
		this.contact = 0;
		this.speed = 0;
		this.throwing = 0;
		this.defense = 0;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.position);
		helper.Bind(ref this.growth);
		helper.Bind(ref this.power);
		helper.Bind(ref this.contact);
		helper.Bind(ref this.speed);
		helper.Bind(ref this.throwing);
		helper.Bind(ref this.defense);
	}

	/// <summary>
	/// Reads args[0..7] in the same order that Serialize binds the fields.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.position, string.Empty);
		base.TrySetValue(args[num++], out this.growth, string.Empty);
		base.TrySetValue(args[num++], out this.power, string.Empty);
		base.TrySetValue(args[num++], out this.contact, string.Empty);
		base.TrySetValue(args[num++], out this.speed, string.Empty);
		base.TrySetValue(args[num++], out this.throwing, string.Empty);
		base.TrySetValue(args[num++], out this.defense, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.position);
		helper.Bind(ref this.growth);
		helper.Bind(ref this.power);
		helper.Bind(ref this.contact);
		helper.Bind(ref this.speed);
		helper.Bind(ref this.throwing);
		helper.Bind(ref this.defense);
	}
}
/// <summary>
/// Pitcher row: the three shared fields, stamina, control, and six StuffStatus entries.
/// </summary>
public class ProspectBasicInfoPitcher : ProspectBasicInfoBase
{
	public int stamina;

	public int control;

	/// <summary>
	/// Six StuffStatus objects allocated by each constructor. Every method loops over stuff.Length
	/// rather than a fixed count.
	/// </summary>
	public StuffStatus[] stuff;

	/// <summary>
	/// The array must be filled before Clear runs, because Clear calls Clear on every element and
	/// would throw on an empty slot.
	/// </summary>
	public ProspectBasicInfoPitcher()
	{
		this.stuff = new StuffStatus[6];
		for (int i = 0; i < this.stuff.Length; i++)
		{
			this.stuff[i] = new StuffStatus();
		}
		this.Clear();
	}

	/// <summary>
	/// base(rvalue) already copies index, position and growth. Each stuff slot gets a new
	/// StuffStatus built from rvalue's, so the copy shares no StuffStatus objects and rvalue must
	/// hold at least six of them.
	/// </summary>
	public ProspectBasicInfoPitcher(ProspectBasicInfoPitcher rvalue) : base(rvalue)
	{
		this.position = rvalue.position;
		this.growth = rvalue.growth;
		this.stamina = rvalue.stamina;
		this.control = rvalue.control;
		this.stuff = new StuffStatus[6];
		for (int i = 0; i < this.stuff.Length; i++)
		{
			this.stuff[i] = new StuffStatus(rvalue.stuff[i]);
		}
	}

	public new void Clear()
	{
		base.Clear();
		this.stamina = 0;
		this.control = 0;
		for (int i = 0; i < this.stuff.Length; i++)
		{
			this.stuff[i].Clear();
		}
	}

	/// <summary>
	/// Binder layout has 17 fields: index, position, growth, stamina, control, then index and
	/// status for each of the six stuff slots.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.position);
		helper.Bind(ref this.growth);
		helper.Bind(ref this.stamina);
		helper.Bind(ref this.control);
		for (int i = 0; i < this.stuff.Length; i++)
		{
			helper.Bind(ref this.stuff[i].index);
			helper.Bind(ref this.stuff[i].status);
		}
	}

	/// <summary>
	/// Text layout has 23 columns: five scalars, then three columns per stuff slot, with the middle
	/// one skipped. Worked example: stuff[0].index is args[5], args[6] is skipped, stuff[0].status
	/// is args[7]; stuff[5] ends at args[22].
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.position, string.Empty);
		base.TrySetValue(args[num++], out this.growth, string.Empty);
		base.TrySetValue(args[num++], out this.stamina, string.Empty);
		base.TrySetValue(args[num++], out this.control, string.Empty);
		for (int i = 0; i < this.stuff.Length; i++)
		{
			base.TrySetValue(args[num++], out this.stuff[i].index, string.Empty);
			// Skips the column between each slot's index and status. The binder layout has no
			// counterpart for it.
			num++;
			base.TrySetValue(args[num++], out this.stuff[i].status, string.Empty);
		}
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.position);
		helper.Bind(ref this.growth);
		helper.Bind(ref this.stamina);
		helper.Bind(ref this.control);
		for (int i = 0; i < this.stuff.Length; i++)
		{
			helper.Bind(ref this.stuff[i].index);
			helper.Bind(ref this.stuff[i].status);
		}
	}
}
/// <summary>
/// Three-column row: maguPCIndex, tableIndex and name, in that order on every path.
/// </summary>
public class ProspectNameInfo : TableElement
{
	public int maguPCIndex;

	public int tableIndex;

	public string name;

	public ProspectNameInfo()
	{
		this.name = string.Empty;
		this.Clear();
	}

	public ProspectNameInfo(ProspectNameInfo rvalue)
	{
		this.maguPCIndex = rvalue.maguPCIndex;
		this.tableIndex = rvalue.tableIndex;
		this.name = rvalue.name;
	}

	public void Clear()
	{
		this.maguPCIndex = 0;
		this.tableIndex = 0;
		this.name = string.Empty;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.maguPCIndex);
		helper.Bind(ref this.tableIndex);
		helper.Bind(ref this.name);
	}

	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.maguPCIndex, string.Empty);
		base.TrySetValue(args[num++], out this.tableIndex, string.Empty);
		base.TrySetValue(args[num++], out this.name, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.maguPCIndex);
		helper.Bind(ref this.tableIndex);
		helper.Bind(ref this.name);
	}
}
/// <summary>
/// Seven-column row whose column order (index, itemName, position, hair, pose, playerName, oldPose)
/// differs from the declaration order. All three load/save paths follow the column order.
/// </summary>
public class ProspectStyleInfo : TableElement
{
	public int index;

	public int position;

	public int hair;

	public int pose;

	public int oldPose;

	public string itemName;

	public string playerName;

	public ProspectStyleInfo()
	{
		this.itemName = string.Empty;
		this.playerName = string.Empty;
		this.Clear();
	}

	public ProspectStyleInfo(ProspectStyleInfo rvalue)
	{
		this.index = rvalue.index;
		this.itemName = rvalue.itemName;
		this.position = rvalue.position;
		this.hair = rvalue.hair;
		this.pose = rvalue.pose;
		this.playerName = rvalue.playerName;
		this.oldPose = rvalue.oldPose;
	}

	public void Clear()
	{
		this.index = 0;
		this.itemName = string.Empty;
		this.position = 0;
		this.hair = 0;
		this.pose = 0;
		this.playerName = string.Empty;
		this.oldPose = 0;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.itemName);
		helper.Bind(ref this.position);
		helper.Bind(ref this.hair);
		helper.Bind(ref this.pose);
		helper.Bind(ref this.playerName);
		helper.Bind(ref this.oldPose);
	}

	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.itemName, string.Empty);
		base.TrySetValue(args[num++], out this.position, string.Empty);
		base.TrySetValue(args[num++], out this.hair, string.Empty);
		base.TrySetValue(args[num++], out this.pose, string.Empty);
		base.TrySetValue(args[num++], out this.playerName, string.Empty);
		base.TrySetValue(args[num++], out this.oldPose, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.itemName);
		helper.Bind(ref this.position);
		helper.Bind(ref this.hair);
		helper.Bind(ref this.pose);
		helper.Bind(ref this.playerName);
		helper.Bind(ref this.oldPose);
	}
}
/// <summary>
/// Two-column row pairing index with potenIndex.
/// </summary>
public class ProspectPotenInfo : TableElement
{
	public int index;

	public int potenIndex;

	public ProspectPotenInfo()
	{
		this.Clear();
	}

	public ProspectPotenInfo(ProspectPotenInfo rvalue)
	{
		this.index = rvalue.index;
		this.potenIndex = rvalue.potenIndex;
	}

	public void Clear()
	{
		this.index = 0;
		this.potenIndex = 0;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.potenIndex);
	}

	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.potenIndex, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.potenIndex);
	}
}
/// <summary>
/// Five-column row: stuffIndex, stuffName, then the three ability values.
/// </summary>
public class ProspectPitchAbilInfo : TableElement
{
	/// <summary>
	/// Equals the length of the ability array below. The methods loop over ability.Length and not
	/// over this constant.
	/// </summary>
	public const int PITCH_ABILITY_COUNT = 3;

	public int stuffIndex;

	public string stuffName;

	public int[] ability = new int[3];

	public ProspectPitchAbilInfo()
	{
		this.stuffName = string.Empty;
		this.Clear();
	}

	/// <summary>
	/// Copies into this object's own three-slot array, which the field initializer allocated, so
	/// the two instances never share it.
	/// </summary>
	public ProspectPitchAbilInfo(ProspectPitchAbilInfo rvalue)
	{
		this.stuffIndex = rvalue.stuffIndex;
		this.stuffName = rvalue.stuffName;
		for (int i = 0; i < this.ability.Length; i++)
		{
			this.ability[i] = rvalue.ability[i];
		}
	}

	public void Clear()
	{
		this.stuffIndex = 0;
		this.stuffName = string.Empty;
		int i = 0;
		int num = this.ability.Length;
		while (i < num)
		{
			this.ability[i] = 0;
			i++;
		}
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.stuffIndex);
		helper.Bind(ref this.stuffName);
		int i = 0;
		int num = this.ability.Length;
		while (i < num)
		{
			helper.Bind(ref this.ability[i]);
			i++;
		}
	}

	/// <summary>
	/// Column layout: stuffIndex is args[0], stuffName args[1], and ability[0..2] are args[2..4].
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.stuffIndex, string.Empty);
		base.TrySetValue(args[num++], out this.stuffName, string.Empty);
		int i = 0;
		int num2 = this.ability.Length;
		while (i < num2)
		{
			base.TrySetValue(args[num++], out this.ability[i], string.Empty);
			i++;
		}
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.stuffIndex);
		helper.Bind(ref this.stuffName);
		int i = 0;
		int num = this.ability.Length;
		while (i < num)
		{
			helper.Bind(ref this.ability[i]);
			i++;
		}
	}
}
/// <summary>
/// Row holding growthType and seven stuff values. Its text layout is much wider than its binder
/// layout.
/// </summary>
public class ProspectAddPitchInfo : TableElement
{
	/// <summary>
	/// Equals the length of the stuff array below. The methods loop over stuff.Length.
	/// </summary>
	public const int ADD_PITCH_COUNT = 7;

	public int index;

	public int growthType;

	public int[] stuff = new int[7];

	public ProspectAddPitchInfo()
	{
		this.Clear();
	}

	public ProspectAddPitchInfo(ProspectAddPitchInfo rvalue)
	{
		this.growthType = rvalue.growthType;
		for (int i = 0; i < this.stuff.Length; i++)
		{
			this.stuff[i] = rvalue.stuff[i];
		}
	}

	public void Clear()
	{
		this.growthType = 0;
		int i = 0;
		int num = this.stuff.Length;
		while (i < num)
		{
			this.stuff[i] = 0;
			i++;
		}
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.growthType);
		int i = 0;
		int num = this.stuff.Length;
		while (i < num)
		{
			helper.Bind(ref this.stuff[i]);
			i++;
		}
	}

	/// <summary>
	/// growthType is args[0]. Each stuff[i] is read from args[1 + 3i], and the two columns after it
	/// are skipped: stuff[0] is args[1], stuff[1] is args[4], stuff[6] is args[19]. The row
	/// therefore needs at least 20 columns, while the binder layout has only 8 fields.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.growthType, string.Empty);
		int i = 0;
		int num2 = this.stuff.Length;
		while (i < num2)
		{
			base.TrySetValue(args[num++], out this.stuff[i], string.Empty);
			num += 2;
			i++;
		}
	}

	/// <summary>
	/// Binds growthType and the seven stuff values back to back, matching Serialize, not the
	/// spaced-out text layout.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.growthType);
		int i = 0;
		int num = this.stuff.Length;
		while (i < num)
		{
			helper.Bind(ref this.stuff[i]);
			i++;
		}
	}
}
/// <summary>
/// Value type grouping a team index with a from-year and a to-year. Its constructor only stores the
/// three arguments.
/// </summary>
public struct ProspectCondition
{
	public int teamIndex;

	public int fromYear;

	public int toYear;

	public ProspectCondition(int teamindex, int fromyear, int toyear)
	{
		this.teamIndex = teamindex;
		this.fromYear = fromyear;
		this.toYear = toyear;
	}
}
/// <summary>
/// In-memory batter prospect, not a table row. It combines a basic batter row with two arrays of
/// eight enchantImpl entries. Its own position and growth are fields separate from batter.position
/// and batter.growth, and no method here keeps them in step.
/// </summary>
public class ProspectInfoBatter
{
	public ProspectBasicInfoBatter batter;

	public ProspectInfoBatter.enchantImpl[] normalEnchant;

	public ProspectInfoBatter.enchantImpl[] perfectEnchant;

	public int cardIndex;

	public int year;

	public int team;

	public int position;

	public int growth;

	/// <summary>
	/// Both arrays must be allocated before Clear runs, because Clear walks them.
	/// </summary>
	public ProspectInfoBatter()
	{
		this.batter = new ProspectBasicInfoBatter();
		this.normalEnchant = new ProspectInfoBatter.enchantImpl[8];
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i] = default(ProspectInfoBatter.enchantImpl);
		}
		this.perfectEnchant = new ProspectInfoBatter.enchantImpl[8];
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j] = default(ProspectInfoBatter.enchantImpl);
		}
		this.Clear();
	}

	/// <summary>
	/// Deep copy: it builds a new basic row and new arrays. enchantImpl is a struct, so each
	/// element is an independent copy.
	/// </summary>
	public ProspectInfoBatter(ProspectInfoBatter rvalue)
	{
		this.batter = new ProspectBasicInfoBatter(rvalue.batter);
		this.cardIndex = rvalue.cardIndex;
		this.year = rvalue.year;
		this.team = rvalue.team;
		this.position = rvalue.position;
		this.growth = rvalue.growth;
		this.normalEnchant = new ProspectInfoBatter.enchantImpl[8];
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i] = new ProspectInfoBatter.enchantImpl(rvalue.normalEnchant[i]);
		}
		this.perfectEnchant = new ProspectInfoBatter.enchantImpl[8];
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j] = new ProspectInfoBatter.enchantImpl(rvalue.perfectEnchant[j]);
		}
	}

	/// <summary>
	/// batter.Clear resolves to ProspectBasicInfoBatter's hiding Clear because of the field's
	/// static type, so all eight batter stats are reset. Each enchantImpl is cleared in place
	/// through the array index. A foreach or a local copy would clear only the copy.
	/// </summary>
	public void Clear()
	{
		this.cardIndex = 0;
		this.year = 0;
		this.team = 0;
		this.position = 0;
		this.growth = 0;
		this.batter.Clear();
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i].Clear();
		}
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j].Clear();
		}
	}

	/// <summary>
	/// Five batter stat values held as a value type, so assigning it copies all five.
	/// </summary>
	public struct enchantImpl
	{
		public int power;

		public int contact;

		public int speed;

		public int throwing;

		public int defense;

		public enchantImpl(ProspectInfoBatter.enchantImpl rvalue)
		{
			this.power = rvalue.power;
			this.contact = rvalue.contact;
			this.speed = rvalue.speed;
			this.throwing = rvalue.throwing;
			this.defense = rvalue.defense;
		}

		public void Clear()
		{
			this.power = 0;
			this.contact = 0;
			this.speed = 0;
			this.throwing = 0;
			this.defense = 0;
		}
	}
}
/// <summary>
/// Pitcher counterpart of ProspectInfoBatter. It has the same two eight-entry enchantImpl arrays
/// and the same separate cardIndex, year, team, position and growth fields.
/// </summary>
public class ProspectInfoPitcher
{
	public ProspectBasicInfoPitcher pitcher;

	public ProspectInfoPitcher.enchantImpl[] normalEnchant;

	public ProspectInfoPitcher.enchantImpl[] perfectEnchant;

	public int cardIndex;

	public int year;

	public int team;

	public int position;

	public int growth;

	public ProspectInfoPitcher()
	{
		this.pitcher = new ProspectBasicInfoPitcher();
		this.normalEnchant = new ProspectInfoPitcher.enchantImpl[8];
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i] = default(ProspectInfoPitcher.enchantImpl);
		}
		this.perfectEnchant = new ProspectInfoPitcher.enchantImpl[8];
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j] = default(ProspectInfoPitcher.enchantImpl);
		}
		this.Clear();
	}

	/// <summary>
	/// Deep copy: ProspectBasicInfoPitcher's copy constructor rebuilds the six StuffStatus objects,
	/// and the two struct arrays are reallocated and copied element by element.
	/// </summary>
	public ProspectInfoPitcher(ProspectInfoPitcher rvalue)
	{
		this.pitcher = new ProspectBasicInfoPitcher(rvalue.pitcher);
		this.cardIndex = rvalue.cardIndex;
		this.year = rvalue.year;
		this.team = rvalue.team;
		this.position = rvalue.position;
		this.growth = rvalue.growth;
		this.normalEnchant = new ProspectInfoPitcher.enchantImpl[8];
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i] = new ProspectInfoPitcher.enchantImpl(rvalue.normalEnchant[i]);
		}
		this.perfectEnchant = new ProspectInfoPitcher.enchantImpl[8];
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j] = new ProspectInfoPitcher.enchantImpl(rvalue.perfectEnchant[j]);
		}
	}

	/// <summary>
	/// pitcher.Clear resolves to ProspectBasicInfoPitcher's hiding Clear, which also resets the six
	/// StuffStatus entries. The enchant arrays are cleared in place through their indexes.
	/// </summary>
	public void Clear()
	{
		this.cardIndex = 0;
		this.year = 0;
		this.team = 0;
		this.position = 0;
		this.growth = 0;
		this.pitcher.Clear();
		for (int i = 0; i < this.normalEnchant.Length; i++)
		{
			this.normalEnchant[i].Clear();
		}
		for (int j = 0; j < this.perfectEnchant.Length; j++)
		{
			this.perfectEnchant[j].Clear();
		}
	}

	/// <summary>
	/// Ten int values held as a value type: control plus nine group fields.
	/// </summary>
	public struct enchantImpl
	{
		public int control;

		public int groupW;

		public int groupA;

		public int groupS;

		public int groupD;

		public int groupC;

		public int groupZ;

		public int groupX;

		public int groupF;

		public int groupN;

		public enchantImpl(ProspectInfoPitcher.enchantImpl rvalue)
		{
			this.control = rvalue.control;
			this.groupW = rvalue.groupW;
			this.groupA = rvalue.groupA;
			this.groupS = rvalue.groupS;
			this.groupD = rvalue.groupD;
			this.groupC = rvalue.groupC;
			this.groupZ = rvalue.groupZ;
			this.groupX = rvalue.groupX;
			this.groupF = rvalue.groupF;
			this.groupN = rvalue.groupN;
		}

		public void Clear()
		{
			this.control = 0;
			this.groupW = 0;
			this.groupA = 0;
			this.groupS = 0;
			this.groupD = 0;
			this.groupC = 0;
			this.groupZ = 0;
			this.groupX = 0;
			this.groupF = 0;
			this.groupN = 0;
		}
	}
}
/// <summary>
/// Two-column row: index and name.
/// </summary>
public class ProspectChangeNameInfo : TableElement
{
	public int index;

	public string name;

	public ProspectChangeNameInfo()
	{
		this.name = string.Empty;
		this.Clear();
	}

	public ProspectChangeNameInfo(ProspectChangeNameInfo rvalue)
	{
		this.index = rvalue.index;
		this.name = rvalue.name;
	}

	public void Clear()
	{
		this.index = 0;
		this.name = string.Empty;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.name);
	}

	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.name, string.Empty);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref this.index);
		helper.Bind(ref this.name);
	}
}
/// <summary>
/// Adds a third column, ename, after the base index and name.
/// </summary>
public class ProspectChangeNameMLBInfo : ProspectChangeNameInfo
{
	public string ename;

	/// <summary>
	/// The base constructor runs first and clears index and name. ename is then given a value
	/// before this class's hiding Clear runs, which resets all three fields.
	/// </summary>
	public ProspectChangeNameMLBInfo()
	{
		this.ename = string.Empty;
		this.Clear();
	}

	public ProspectChangeNameMLBInfo(ProspectChangeNameMLBInfo rvalue) : base(rvalue)
	{
		this.ename = rvalue.ename;
	}

	/// <summary>
	/// Hides the base Clear. It resets index and name through the base version, then empties ename.
	/// </summary>
	public new void Clear()
	{
		base.Clear();
		this.ename = string.Empty;
	}

	/// <summary>
	/// Appends ename after the base's index and name, so the binder layout is index, name, ename.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		base.Serialize(helper);
		helper.Bind(ref this.ename);
	}

	/// <summary>
	/// Re-reads index and name here instead of calling the base reader, because the base keeps its
	/// column counter local and could not hand on the position. ename is args[2].
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int num = 0;
		base.TrySetValue(args[num++], out this.index, string.Empty);
		base.TrySetValue(args[num++], out this.name, string.Empty);
		base.TrySetValue(args[num++], out this.ename, string.Empty);
	}

	/// <summary>
	/// Binds index and name through the base, then ename, matching Serialize.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		base.Deserialize(helper);
		helper.Bind(ref this.ename);
	}
}
