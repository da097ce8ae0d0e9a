/// <summary>
/// Defines one row of the leadership table and the three value blocks it embeds: integer ability
/// bonuses, float weather factors and float leader variables. LeadershipInfo is filled either from
/// a TableElementSerializer or from a string array, and is written back through the same
/// serializer. All three paths walk the same 56 columns in one fixed order, so a change to one must
/// be made in all three. Each embedded struct has a copy constructor and a Clear, and
/// LeadershipInfo.Clear calls these to reset the blocks in place. The integer block clears to 0,
/// while both float blocks clear to 1.0.
/// </summary>
public struct LeadershipAbility
{
	public int power;           //파워
	public int contact;         //컨택
	public int speed;           //스피드
	public int thro;            //송구
	public int stamina;         //체력
	public int control;         //제구
	public int defense;         //방어
	public int fastball;        //구속
	public int curvball;        //변화구
	
	//궁합별 능력
	public int wType;           //물주전
	public int aType;           //물추신
	public int sType;           //땅주전
	public int dType;           //땅추신
	public int zType;           //불주전
	public int xType;           //불추신
	public int cType;           //흙주전
	public int fType;           //흙추신
	
	/// <summary>
	/// Copies all 17 fields one at a time. For a struct this gives the same result as plain
	/// assignment, which is what LeadershipInfo's copy constructor uses.
	/// </summary>
	public LeadershipAbility(LeadershipAbility rvalue)
	{
        power = rvalue.power;
		contact = rvalue.contact;
		speed = rvalue.speed;
		thro = rvalue.thro;
		stamina = rvalue.stamina;
		control = rvalue.control;
		defense = rvalue.defense;
		fastball = rvalue.fastball;
		curvball = rvalue.curvball;
		
		wType = rvalue.wType;
		aType = rvalue.aType;
		sType = rvalue.sType;
		dType = rvalue.dType;
		zType = rvalue.zType;
		xType = rvalue.xType;
		cType = rvalue.cType;
		fType = rvalue.fType;
	}
	
	/// <summary>
	/// Zeroes all 17 fields. It must be called on the field itself, as LeadershipInfo.Clear does,
	/// because calling it on a copy of the struct would reset only that copy.
	/// </summary>
	public void Clear()
	{
		power = 0;
		contact = 0;
		speed = 0;
		thro = 0;
		stamina = 0;
		control = 0;
		defense = 0;
		fastball = 0;
		curvball = 0;
		
		wType = 0;
		aType = 0;
		sType = 0;
		dType = 0;
		zType = 0;
		xType = 0;
		fType = 0;
		cType = 0;
	}
}

/// <summary>
/// Float counterpart of LeadershipAbility with the same 17 field names. It is filled from the
/// weather columns of the row.
/// </summary>
public struct LeadershipAbilityFloat
{
	public float power;				//파워
	public float contact;			//컨택
	public float speed;				//스피드
	public float thro;				//송구
	public float stamina;			//체력
	public float control;			//제구
	public float defense;			//방어
	public float fastball;			//구속
	public float curvball;			//변화구
	
	public float wType;				//물주전
	public float aType;				//물추신
	public float sType;				//땅주전
	public float dType;				//땅추신
	public float zType;				//불주전
	public float xType;				//불추신
	public float cType;				//흙주전
	public float fType;				//흙추신
	
	public LeadershipAbilityFloat(LeadershipAbilityFloat rvalue)
	{
        power = rvalue.power;
		contact = rvalue.contact;
		speed = rvalue.speed;
		thro = rvalue.thro;
		stamina = rvalue.stamina;
		control = rvalue.control;
		defense = rvalue.defense;
		fastball = rvalue.fastball;
		curvball = rvalue.curvball;
		
		wType = rvalue.wType;
		aType = rvalue.aType;
		sType = rvalue.sType;
		dType = rvalue.dType;
		zType = rvalue.zType;
		xType = rvalue.xType;
		cType = rvalue.cType;
		fType = rvalue.fType;
	}
	
	/// <summary>
	/// Resets every field to 1.0f rather than 0, unlike the integer block, so a freshly cleared row
	/// holds 1.0 in each of the 17 weather values.
	/// </summary>
	public void Clear()
	{
        power = 1.0f;
		contact = 1.0f;
		speed = 1.0f;
		thro = 1.0f;
		stamina = 1.0f;
		control = 1.0f;
		defense = 1.0f;
		fastball = 1.0f;
		curvball = 1.0f;
		
		wType = 1.0f;
		aType = 1.0f;
		sType = 1.0f;
		dType = 1.0f;
		zType = 1.0f;
		xType = 1.0f;
		fType = 1.0f;
		cType = 1.0f;
	}
}

/// <summary>
/// Seven float values, read from the columns that follow the weather block.
/// </summary>
public struct LeaderVariable
{
	public float movement;			//이동량
	public float pitchPenalty;		//투구수 적용 배율
	public float defenseRange;		//수비 범위
	public float staminaConsume;	//스테미나 소비
	public float weatherParam;		//날씨 보정 파라미터
	public float hitProb;			//안타 확률
	public float errorProb;			//실책 확률

	public LeaderVariable(LeaderVariable rvalue)
	{
		movement = rvalue.movement;
		pitchPenalty = rvalue.pitchPenalty;
		defenseRange = rvalue.defenseRange;
		staminaConsume = rvalue.staminaConsume;
		weatherParam = rvalue.weatherParam;
		hitProb = rvalue.hitProb;
		errorProb = rvalue.errorProb;
	}
	
	/// <summary>
	/// Like the weather block, every field resets to 1.0f, not 0.
	/// </summary>
	public void Clear()
	{
		movement = 1.0f;
		pitchPenalty = 1.0f;
		defenseRange = 1.0f;
		staminaConsume = 1.0f;
		weatherParam = 1.0f;
		hitProb = 1.0f;
		errorProb = 1.0f;
	}
}

/// <summary>
/// One row of the leadership table. The scalar header fields come first, then the three embedded
/// blocks, then state and four text fields.
/// </summary>
public class LeadershipInfo : TableElement
{
	public int index;					//인덱스 (테이블 열 번호)
	public int group;					//그룹 (감독 그룹 ID)
	public string name = string.Empty;	//이름 (감독) name == RefugeID
	
	public int target;					//대상 (감독 행동 대상)
	public int starter;					//발동 (감독 발동 대상)
	public int range;					//범위 (감독 능력 적용 범위)
	
	public int limit;					//제한 (제한 값)
	public int prob;					//확률 (감독 행동 발생 %)
	public int charc;					//궁합 (감독 궁합 여부)
	
	public LeadershipAbility basicAbility;	//기본 능력 지표
	public LeadershipAbilityFloat weatherAbility;	//날씨 능력 지표
	public LeaderVariable l_var;			//각종 변수
	
	public int change;					//변신 (감독 변신형 ID)
	public bool action;					//대사 (감독 대사 출력) 1이면 감독커트신 대사(말풍선), 0이면 성우 음성(없음)
	/// <summary>
	/// slot, cardIndex and action are copied and cleared, but none of the three table methods reads
	/// or writes them, so they are not part of the row's columns.
	/// </summary>
	public int slot;					//리더십 슬롯 (리더십 고유 번호)
	public int cardIndex;				//리더십 카드 ID
	public int state;					//레전드 시리즈 번호
	
	public string descChar = string.Empty;		//감독 대사
	public string descBasic = string.Empty;		//인게임 기본능력
	public string descDetail = string.Empty;	//인게임 발동설명
	public string descException = string.Empty; //예외사항

	/// <summary>
	/// Runs Clear, so a new row starts with zeros, an empty name and both float blocks at 1.0. The
	/// four desc strings start empty from their field initializers.
	/// </summary>
	public LeadershipInfo()
	{
		Clear();
	}

	/// <summary>
	/// Field-by-field copy. The three blocks are structs, so assignment copies them by value and
	/// editing the copy's abilities never changes the source. The strings are shared references,
	/// which cannot be altered in place because strings are immutable.
	/// </summary>
	public LeadershipInfo(LeadershipInfo rvalue)
	{
		index = rvalue.index;
		name = rvalue.name;
		group = rvalue.group;
		target = rvalue.target;
		starter = rvalue.starter;
		range = rvalue.range;
		limit = rvalue.limit;
		prob = rvalue.prob;
		charc = rvalue.charc;
		change = rvalue.change;
		action = rvalue.action;
		slot = rvalue.slot;
		cardIndex = rvalue.cardIndex;
		state = rvalue.state;
		
		basicAbility = rvalue.basicAbility;
		weatherAbility = rvalue.weatherAbility;
		l_var = rvalue.l_var;
		
		descChar = rvalue.descChar;
		descBasic = rvalue.descBasic;
		descDetail = rvalue.descDetail;
		descException = rvalue.descException;
	}

	/// <summary>
	/// Resets the scalars and then clears the three struct fields in place. Calling Clear on the
	/// fields directly is what makes the reset reach the stored values.
	/// </summary>
	public void Clear()
	{
		index = 0;
		name = string.Empty;
		group = 0;
		target = 0;
		starter = 0;
		range = 0;
		limit = 0;
		prob = 0;
		charc = 0;
		change = 0;
		action = false;
		slot = 0;
		cardIndex = 0;
		state = 0;

		basicAbility.Clear();
		weatherAbility.Clear();
		l_var.Clear();
	}

	/// <summary>
	/// Writes 56 columns: 9 header fields, 17 basic ability ints, change, 17 weather floats, 7
	/// leader variables, state, and the 4 text fields. In both ability blocks defense is bound
	/// before stamina and control, and the eight type fields come before fastball and curvball. The
	/// bind order here, not the struct declaration order, defines the columns.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref target);
		helper.Bind(ref starter);
		helper.Bind(ref range);
		helper.Bind(ref limit);
		helper.Bind(ref prob);
		helper.Bind(ref charc);
		helper.Bind(ref basicAbility.power);
		helper.Bind(ref basicAbility.contact);
		helper.Bind(ref basicAbility.speed);
		helper.Bind(ref basicAbility.thro);
		helper.Bind(ref basicAbility.defense);
		helper.Bind(ref basicAbility.stamina);
		helper.Bind(ref basicAbility.control);
		helper.Bind(ref basicAbility.wType);
		helper.Bind(ref basicAbility.aType);
		helper.Bind(ref basicAbility.sType);
		helper.Bind(ref basicAbility.dType);
		helper.Bind(ref basicAbility.zType);
		helper.Bind(ref basicAbility.xType);
		helper.Bind(ref basicAbility.cType);
		helper.Bind(ref basicAbility.fType);
		helper.Bind(ref basicAbility.fastball);
		helper.Bind(ref basicAbility.curvball);
		helper.Bind(ref change);

		// Every float in the weather and leader-variable blocks is bound with a second argument of
		// false. The int and string fields use the one-argument form, and
		// Deserialize(TableElementSerializer) repeats the same split.
		helper.Bind(ref weatherAbility.power, false);
		helper.Bind(ref weatherAbility.contact, false);
		helper.Bind(ref weatherAbility.speed, false);
		helper.Bind(ref weatherAbility.thro, false);
		helper.Bind(ref weatherAbility.defense, false);
		helper.Bind(ref weatherAbility.stamina, false);
		helper.Bind(ref weatherAbility.control, false);
		helper.Bind(ref weatherAbility.wType, false);
		helper.Bind(ref weatherAbility.aType, false);
		helper.Bind(ref weatherAbility.sType, false);
		helper.Bind(ref weatherAbility.dType, false);
		helper.Bind(ref weatherAbility.zType, false);
		helper.Bind(ref weatherAbility.xType, false);
		helper.Bind(ref weatherAbility.cType, false);
		helper.Bind(ref weatherAbility.fType, false);
		helper.Bind(ref weatherAbility.fastball, false);
		helper.Bind(ref weatherAbility.curvball, false);

		helper.Bind(ref l_var.movement, false);
		helper.Bind(ref l_var.pitchPenalty, false);
		helper.Bind(ref l_var.defenseRange, false);
		helper.Bind(ref l_var.staminaConsume, false);
		helper.Bind(ref l_var.weatherParam, false);
		helper.Bind(ref l_var.hitProb, false);
		helper.Bind(ref l_var.errorProb, false);
		// state comes after the float blocks and just before the text fields, not next to the
		// other ints at the top of the row.
		helper.Bind(ref state);

		helper.Bind(ref descChar);
		helper.Bind(ref descBasic);
		helper.Bind(ref descDetail);
		helper.Bind(ref descException);
	}

	/// <summary>
	/// Reads the 56 columns by position using a running index. args must hold at least 56 entries
	/// or the indexer throws IndexOutOfRangeException, and any extra entries are ignored. For
	/// example, args[9] feeds basicAbility.power, args[26] feeds change and args[27] starts the
	/// weather block.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int idx = 0;

		TrySetValue(args[idx++], out index, string.Empty);
		TrySetValue(args[idx++], out group, string.Empty);
		TrySetValue(args[idx++], out name, string.Empty);
		TrySetValue(args[idx++], out target, string.Empty);
		TrySetValue(args[idx++], out starter, string.Empty);
		TrySetValue(args[idx++], out range, string.Empty);
		TrySetValue(args[idx++], out limit, string.Empty);
		TrySetValue(args[idx++], out prob, string.Empty);
		TrySetValue(args[idx++], out charc, string.Empty);
		TrySetValue(args[idx++], out basicAbility.power, string.Empty);
		TrySetValue(args[idx++], out basicAbility.contact, string.Empty);
		TrySetValue(args[idx++], out basicAbility.speed, string.Empty);
		TrySetValue(args[idx++], out basicAbility.thro, string.Empty);
		TrySetValue(args[idx++], out basicAbility.defense, string.Empty);
		TrySetValue(args[idx++], out basicAbility.stamina, string.Empty);
		TrySetValue(args[idx++], out basicAbility.control, string.Empty);
		TrySetValue(args[idx++], out basicAbility.wType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.aType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.sType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.dType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.zType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.xType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.cType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.fType, string.Empty);
		TrySetValue(args[idx++], out basicAbility.fastball, string.Empty);
		TrySetValue(args[idx++], out basicAbility.curvball, string.Empty);
		TrySetValue(args[idx++], out change, string.Empty);

		TrySetValue(args[idx++], out weatherAbility.power, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.contact, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.speed, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.thro, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.defense, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.stamina, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.control, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.wType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.aType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.sType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.dType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.zType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.xType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.cType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.fType, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.fastball, string.Empty);
		TrySetValue(args[idx++], out weatherAbility.curvball, string.Empty);
		// The leader variables occupy args[44] through args[50], and state is args[51].
		TrySetValue(args[idx++], out l_var.movement, string.Empty);
		TrySetValue(args[idx++], out l_var.pitchPenalty, string.Empty);
		TrySetValue(args[idx++], out l_var.defenseRange, string.Empty);
		TrySetValue(args[idx++], out l_var.staminaConsume, string.Empty);
		TrySetValue(args[idx++], out l_var.weatherParam, string.Empty);
		TrySetValue(args[idx++], out l_var.hitProb, string.Empty);
		TrySetValue(args[idx++], out l_var.errorProb, string.Empty);
		TrySetValue(args[idx++], out state, string.Empty);

		// The four text columns are args[52] through args[55], the last entries read.
		TrySetValue(args[idx++], out descChar, string.Empty);
		TrySetValue(args[idx++], out descBasic, string.Empty);
		TrySetValue(args[idx++], out descDetail, string.Empty);
		TrySetValue(args[idx++], out descException, string.Empty);
	}

	/// <summary>
	/// Must bind in exactly the order Serialize writes, including the false argument on the float
	/// fields, so that a row written by Serialize reads back into the same fields.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref group);
		helper.Bind(ref name);
		helper.Bind(ref target);
		helper.Bind(ref starter);
		helper.Bind(ref range);
		helper.Bind(ref limit);
		helper.Bind(ref prob);
		helper.Bind(ref charc);
		helper.Bind(ref basicAbility.power);
		helper.Bind(ref basicAbility.contact);
		helper.Bind(ref basicAbility.speed);
		helper.Bind(ref basicAbility.thro);
		helper.Bind(ref basicAbility.defense);
		helper.Bind(ref basicAbility.stamina);
		helper.Bind(ref basicAbility.control);
		helper.Bind(ref basicAbility.wType);
		helper.Bind(ref basicAbility.aType);
		helper.Bind(ref basicAbility.sType);
		helper.Bind(ref basicAbility.dType);
		helper.Bind(ref basicAbility.zType);
		helper.Bind(ref basicAbility.xType);
		helper.Bind(ref basicAbility.cType);
		helper.Bind(ref basicAbility.fType);
		helper.Bind(ref basicAbility.fastball);
		helper.Bind(ref basicAbility.curvball);
		helper.Bind(ref change);

		helper.Bind(ref weatherAbility.power, false);
		helper.Bind(ref weatherAbility.contact, false);
		helper.Bind(ref weatherAbility.speed, false);
		helper.Bind(ref weatherAbility.thro, false);
		helper.Bind(ref weatherAbility.defense, false);
		helper.Bind(ref weatherAbility.stamina, false);
		helper.Bind(ref weatherAbility.control, false);
		helper.Bind(ref weatherAbility.wType, false);
		helper.Bind(ref weatherAbility.aType, false);
		helper.Bind(ref weatherAbility.sType, false);
		helper.Bind(ref weatherAbility.dType, false);
		helper.Bind(ref weatherAbility.zType, false);
		helper.Bind(ref weatherAbility.xType, false);
		helper.Bind(ref weatherAbility.cType, false);
		helper.Bind(ref weatherAbility.fType, false);
		helper.Bind(ref weatherAbility.fastball, false);
		helper.Bind(ref weatherAbility.curvball, false);

		helper.Bind(ref l_var.movement, false);
		helper.Bind(ref l_var.pitchPenalty, false);
		helper.Bind(ref l_var.defenseRange, false);
		helper.Bind(ref l_var.staminaConsume, false);
		helper.Bind(ref l_var.weatherParam, false);
		helper.Bind(ref l_var.hitProb, false);
		helper.Bind(ref l_var.errorProb, false);
		helper.Bind(ref state);

		helper.Bind(ref descChar);
		helper.Bind(ref descBasic);
		helper.Bind(ref descDetail);
		helper.Bind(ref descException);
    }
}
