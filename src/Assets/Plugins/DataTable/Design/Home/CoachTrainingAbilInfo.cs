/// <summary>
/// Holds one record: header integers and a name, two potentialAbility and two potentialVar groups,
/// five description strings, and four trailing fields. Text rows carry seven extra columns that
/// Deserialize(args) skips, so 55 columns feed 48 fields. Serialize and Deserialize(helper) bind
/// the same 48 fields in one shared order with no gaps. The six-entry stuff array is never loaded
/// or bound here; only Clear resets it, so it must exist before Clear runs.
/// </summary>
public class CoachTrainingAbilInfo : TableElement
{
	public int			index				= 0;
	public int			sindex				= 0;
	public string		name				= string.Empty;
	public int			group				= 0;
	public int			target				= 0;
	public int			range				= 0;
	public int			limit				= 0;
	public int			prob				= 0;
	public int			charc				= 0;

	public potentialAbility		potenAblil1;
	public potentialAbility		potenAblil2;

	public potentialVar			potenVar1;
	public potentialVar			potenVar2;

	public string		descChar			= string.Empty;
	public string		descBasic			= string.Empty;
	public string		descDetail			= string.Empty;
	public string		descException		= string.Empty;
	public string		descSimple			= string.Empty;

	public string		imageFileName		= string.Empty;
	public int			tab_1				= 0;
	public int			tab_2				= 0;
	public int			managerIndex		= 0;

	/// <summary>
	/// Both constructors give this array six entries. Clear calls Clear on each entry, so the array
	/// must exist before Clear is used.
	/// </summary>
	public StuffStatus[]	stuff;

	/// <summary>
	/// Field initializers run first and then Clear overwrites them, so a new instance ends with
	/// index -1 rather than 0 and every string empty.
	/// </summary>
	public CoachTrainingAbilInfo()
	{
		// Created before Clear is called, because Clear iterates stuff and would throw
		// NullReferenceException on a null array.
		stuff			= new StuffStatus[6];

		for (int i = 0; i < stuff.Length; i++)
		{
			stuff[i]	= new StuffStatus();
		}

		Clear();
	}

	/// <summary>
	/// Takes every scalar, string and potential field from rvalue but not its stuff values. This
	/// instance gets its own six new StuffStatus objects, and Clear is not called.
	/// </summary>
	public CoachTrainingAbilInfo(CoachTrainingAbilInfo rvalue)
	{
		stuff	= new StuffStatus[6];

		for (int i = 0; i < stuff.Length; i++)
		{
			stuff[i]	= new StuffStatus();
		}

		index		= rvalue.index;
		sindex		= rvalue.sindex;
		group		= rvalue.group;
		name		= rvalue.name;
		target		= rvalue.target;
		range		= rvalue.range;
		limit		= rvalue.limit;
		prob		= rvalue.prob;
		charc		= rvalue.charc;

		potenAblil1	= rvalue.potenAblil1;
		potenAblil2	= rvalue.potenAblil2;

		potenVar1	= rvalue.potenVar1;
		potenVar2	= rvalue.potenVar2;

		descChar	= rvalue.descChar;
		descBasic	= rvalue.descBasic;
		descDetail	= rvalue.descDetail;
		descException	= rvalue.descException;
		descSimple	= rvalue.descSimple;

		imageFileName	= rvalue.imageFileName;
		tab_1			= rvalue.tab_1;
		tab_2			= rvalue.tab_2;
		managerIndex	= rvalue.managerIndex;
	}

	/// <summary>
	/// Resets each stuff entry and all loaded fields. index becomes -1 while the other integers
	/// become 0.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < stuff.Length; i++)
		{
			stuff[i].Clear();
		}

		index		= -1;
		sindex		= 0;
		group		= 0;
		name		= string.Empty;
		target		= 0;
		range		= 0;
		limit		= 0;
		prob		= 0;
		charc		= 0;

		potenAblil1.Clear();
		potenAblil2.Clear();

		potenVar1.Clear();
		potenVar2.Clear();

		descChar	= string.Empty;
		descBasic	= string.Empty;
		descDetail	= string.Empty;
		descException= string.Empty;
		descSimple	= string.Empty;

		imageFileName	= string.Empty;
		tab_1			= 0;
		tab_2			= 0;
		managerIndex	= 0;
	}

	/// <summary>
	/// Binds 48 values in this order: nine header fields, potenAblil1 (9), potenVar1 (6),
	/// potenAblil2 (9), potenVar2 (6), five descriptions, then imageFileName, tab_1, tab_2 and
	/// managerIndex.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref sindex);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref target);
		helper.Bind(ref range);
		helper.Bind(ref limit);
		helper.Bind(ref prob);
		helper.Bind(ref charc);

		// Ability group 1 follows charc directly here, unlike the text layout, which has two
		// skipped columns between them.
		helper.Bind(ref potenAblil1.power);
		helper.Bind(ref potenAblil1.contact);
		helper.Bind(ref potenAblil1.speed);
		helper.Bind(ref potenAblil1.thro);
		helper.Bind(ref potenAblil1.defense);
		helper.Bind(ref potenAblil1.stamina);
		helper.Bind(ref potenAblil1.control);
		helper.Bind(ref potenAblil1.fastball);
		helper.Bind(ref potenAblil1.curvball);

		helper.Bind(ref potenVar1.movement);
		helper.Bind(ref potenVar1.pitchPenalty);
		helper.Bind(ref potenVar1.defenseRange);
		helper.Bind(ref potenVar1.staminaConsume);
		helper.Bind(ref potenVar1.weatherParam);
		helper.Bind(ref potenVar1.hitProb);

		helper.Bind(ref potenAblil2.power);
		helper.Bind(ref potenAblil2.contact);
		helper.Bind(ref potenAblil2.speed);
		helper.Bind(ref potenAblil2.thro);
		helper.Bind(ref potenAblil2.defense);
		helper.Bind(ref potenAblil2.stamina);
		helper.Bind(ref potenAblil2.control);
		helper.Bind(ref potenAblil2.fastball);
		helper.Bind(ref potenAblil2.curvball);

		helper.Bind(ref potenVar2.movement);
		helper.Bind(ref potenVar2.pitchPenalty);
		helper.Bind(ref potenVar2.defenseRange);
		helper.Bind(ref potenVar2.staminaConsume);
		helper.Bind(ref potenVar2.weatherParam);
		helper.Bind(ref potenVar2.hitProb);

		// The five description strings are bound one after another, although text rows place three
		// skipped columns between descException and descSimple.
		helper.Bind(ref descChar);
		helper.Bind(ref descBasic);
		helper.Bind(ref descDetail);
		helper.Bind(ref descException);
		helper.Bind(ref descSimple);

		helper.Bind(ref imageFileName);
		helper.Bind(ref tab_1);
		helper.Bind(ref tab_2);
		helper.Bind(ref managerIndex);
	}

	/// <summary>
	/// Column layout, traced with i: header fields use args[0] to args[8], and args[9] and args[10]
	/// are skipped. The whole layout needs at least 55 entries, otherwise IndexOutOfRangeException.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int i = 0;

		TrySetValue(args[i++], out index, string.Empty);
		TrySetValue(args[i++], out sindex, string.Empty);
		TrySetValue(args[i++], out group, string.Empty);
		TrySetValue(args[i++], out name, string.Empty);
		TrySetValue(args[i++], out target, string.Empty);
		TrySetValue(args[i++], out range, string.Empty);
		TrySetValue(args[i++], out limit, string.Empty);
		TrySetValue(args[i++], out prob, string.Empty);
		TrySetValue(args[i++], out charc, string.Empty);

		// Skips two columns, moving i from 9 to 11, so potenAblil1.power comes from args[11].
		i++;
		i++;

		// Nine ability values read args[11] to args[19] in the order power, contact, speed, thro,
		// defense, stamina, control, fastball, curvball.
		TrySetValue(args[i++], out potenAblil1.power, string.Empty);
		TrySetValue(args[i++], out potenAblil1.contact, string.Empty);
		TrySetValue(args[i++], out potenAblil1.speed, string.Empty);
		TrySetValue(args[i++], out potenAblil1.thro, string.Empty);
		TrySetValue(args[i++], out potenAblil1.defense, string.Empty);
		TrySetValue(args[i++], out potenAblil1.stamina, string.Empty);
		TrySetValue(args[i++], out potenAblil1.control, string.Empty);
		TrySetValue(args[i++], out potenAblil1.fastball, string.Empty);
		TrySetValue(args[i++], out potenAblil1.curvball, string.Empty);

		// potenVar1 occupies args[20] through args[25].
		TrySetValue(args[i++], out potenVar1.movement, string.Empty);
		TrySetValue(args[i++], out potenVar1.pitchPenalty, string.Empty);
		TrySetValue(args[i++], out potenVar1.defenseRange, string.Empty);
		TrySetValue(args[i++], out potenVar1.staminaConsume, string.Empty);
		TrySetValue(args[i++], out potenVar1.weatherParam, string.Empty);
		TrySetValue(args[i++], out potenVar1.hitProb, string.Empty);

		// Skips args[26] and args[27]. potenAblil2 then reads args[28] to args[36], and potenVar2
		// reads args[37] to args[42].
		i++;
		i++;

		TrySetValue(args[i++], out potenAblil2.power, string.Empty);
		TrySetValue(args[i++], out potenAblil2.contact, string.Empty);
		TrySetValue(args[i++], out potenAblil2.speed, string.Empty);
		TrySetValue(args[i++], out potenAblil2.thro, string.Empty);
		TrySetValue(args[i++], out potenAblil2.defense, string.Empty);
		TrySetValue(args[i++], out potenAblil2.stamina, string.Empty);
		TrySetValue(args[i++], out potenAblil2.control, string.Empty);
		TrySetValue(args[i++], out potenAblil2.fastball, string.Empty);
		TrySetValue(args[i++], out potenAblil2.curvball, string.Empty);

		TrySetValue(args[i++], out potenVar2.movement, string.Empty);
		TrySetValue(args[i++], out potenVar2.pitchPenalty, string.Empty);
		TrySetValue(args[i++], out potenVar2.defenseRange, string.Empty);
		TrySetValue(args[i++], out potenVar2.staminaConsume, string.Empty);
		TrySetValue(args[i++], out potenVar2.weatherParam, string.Empty);
		TrySetValue(args[i++], out potenVar2.hitProb, string.Empty);

		// descChar to descException read args[43] to args[46].
		TrySetValue(args[i++], out descChar, string.Empty);
		TrySetValue(args[i++], out descBasic, string.Empty);
		TrySetValue(args[i++], out descDetail, string.Empty);
		TrySetValue(args[i++], out descException, string.Empty);

		// Skips three columns, args[47] to args[49], between descException and descSimple; the
		// binary order has no such gap.
		i++;
		i++;
		i++;

		// descSimple comes from args[50].
		TrySetValue(args[i++], out descSimple, string.Empty);

		// The last four fields use args[51] to args[54], so i ends at 55.
		TrySetValue(args[i++], out imageFileName, string.Empty);
		TrySetValue(args[i++], out tab_1, string.Empty);
		TrySetValue(args[i++], out tab_2, string.Empty);
		TrySetValue(args[i++], out managerIndex, string.Empty);
	}

	/// <summary>
	/// Mirrors Serialize. With BinaryTableReader the 48 Bind calls read in this order, and any
	/// reordering here shifts every later value.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref sindex);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref target);
		helper.Bind(ref range);
		helper.Bind(ref limit);
		helper.Bind(ref prob);
		helper.Bind(ref charc);

		helper.Bind(ref potenAblil1.power);
		helper.Bind(ref potenAblil1.contact);
		helper.Bind(ref potenAblil1.speed);
		helper.Bind(ref potenAblil1.thro);
		helper.Bind(ref potenAblil1.defense);
		helper.Bind(ref potenAblil1.stamina);
		helper.Bind(ref potenAblil1.control);
		helper.Bind(ref potenAblil1.fastball);
		helper.Bind(ref potenAblil1.curvball);

		helper.Bind(ref potenVar1.movement);
		helper.Bind(ref potenVar1.pitchPenalty);
		helper.Bind(ref potenVar1.defenseRange);
		helper.Bind(ref potenVar1.staminaConsume);
		helper.Bind(ref potenVar1.weatherParam);
		helper.Bind(ref potenVar1.hitProb);

		helper.Bind(ref potenAblil2.power);
		helper.Bind(ref potenAblil2.contact);
		helper.Bind(ref potenAblil2.speed);
		helper.Bind(ref potenAblil2.thro);
		helper.Bind(ref potenAblil2.defense);
		helper.Bind(ref potenAblil2.stamina);
		helper.Bind(ref potenAblil2.control);
		helper.Bind(ref potenAblil2.fastball);
		helper.Bind(ref potenAblil2.curvball);

		helper.Bind(ref potenVar2.movement);
		helper.Bind(ref potenVar2.pitchPenalty);
		helper.Bind(ref potenVar2.defenseRange);
		helper.Bind(ref potenVar2.staminaConsume);
		helper.Bind(ref potenVar2.weatherParam);
		helper.Bind(ref potenVar2.hitProb);

		helper.Bind(ref descChar);
		helper.Bind(ref descBasic);
		helper.Bind(ref descDetail);
		helper.Bind(ref descException);
		helper.Bind(ref descSimple);

		helper.Bind(ref imageFileName);
		helper.Bind(ref tab_1);
		helper.Bind(ref tab_2);
		helper.Bind(ref managerIndex);
	}
}
