/////////////////////////////////////////////////////////////////////////////
//
// 서번트
//

#region servant
namespace MaGuPacketLib.Enum
{
	//
	// 포텐셜 종류
	//	
	public enum ePotentialKind
	{
		/// <summary>
		/// Every member carries an explicit number, so inserting or reordering names leaves
		/// existing values unchanged. The number, not the position in the list, identifies a
		/// potential, and the compiler does not fill the gaps that appear further down.
		/// </summary>
		POTENTIAL_NONE = 0,    // 포텐셜 없음
		POTENTIAL_LEGEND_KILLER = 1,    // 레전드 킬러
		POTENTIAL_NEWHAND_KILLER = 2,    // 신세대 킬러
		POTENTIAL_MLB_KILLER = 3,    // MLB 킬러
		POTENTIAL_KBO_KILLER = 4,    // KBO 킬러
		POTENTIAL_RARE_KILLER = 5,    // 레어 카드 킬러
		POTENTIAL_SPACIAL_KILLER = 6,    // 스페셜 킬러
		/// <summary>
		/// STRAIGHT_ATTEMPT through X_ATTEMPT take the consecutive values 7 to 14, in the order
		/// straight, breaking, D, A, Z, W, C, X.
		/// </summary>
		POTENTIAL_STRAIGHT_ATTEMPT = 7,    // 스트레이트 시도
		POTENTIAL_BREAKING_ATTEMPT = 8,    // 브레이킹 시도
		POTENTIAL_D_ATTEMPT = 9,    // D급 변화구 시도
		POTENTIAL_A_ATTEMPT = 10,    // A급 변화구 시도
		POTENTIAL_Z_ATTEMPT = 11,    // Z급 변화구 시도
		POTENTIAL_W_ATTEMPT = 12,    // W급 변화구 시도
		POTENTIAL_C_ATTEMPT = 13,    // C급 변화구 시도
		POTENTIAL_X_ATTEMPT = 14,    // X급 변화구 시도
		POTENTIAL_RIGHT_PITCHER_KILLER = 15,    // 우투수 킬러
		POTENTIAL_LEFT_PITCHER_KILLER = 16,    // 좌투수 킬러
		POTENTIAL_SIDE_ARM_KILLER = 17,    // 사이드암 투수 킬러
		POTENTIAL_UNDER_HAND_KILLER = 18,    // 언더핸드 투수 킬러
		POTENTIAL_PUSH_HIT = 19,    // 밀어치기
		POTENTIAL_PULL_HIT = 20,    // 잡아당겨치기
		POTENTIAL_OPERATE = 21,    // 운용의 묘
		POTENTIAL_BADBALL_HITTER = 22,    // 배드볼 히터
		POTENTIAL_EXPERT = 23,    // 전문가
		POTENTIAL_HITMASTER = 24,    // 격타자
		POTENTIAL_DOWNMASTER = 25,    // 다운볼 히터
		POTENTIAL_LEVELMASTER = 26,    // 레벨볼 히터
		POTENTIAL_UPPERMASTER = 27,    // 어퍼볼 히터
		POTENTIAL_HIT_SENSOR = 28,    // 히트 센서
		POTENTIAL_FURY = 29,    // 분노
		POTENTIAL_THROWING_HIMSELF = 30,    // 투신
		POTENTIAL_FAN = 31,    // 팬
		POTENTIAL_PINCH_HITTER = 32,    // 대타
		POTENTIAL_CLUTCH_HITTER = 33,
		POTENTIAL_SOLUTION = 34,
		POTENTIAL_PATIENCE = 35,
		POTENTIAL_TABLE_SETTER = 36,
		POTENTIAL_LEADERSHIP = 37,
		POTENTIAL_HOME_ADVENTAGE = 38,    // 홈 어드밴티지
		POTENTIAL_SLOW_STARTER = 39,
		POTENTIAL_MR_FULLSWING = 40,    // 미스터 풀 스윙
		POTENTIAL_GRANDSLAMER = 41,    // 그랜드 슬래머
		POTENTIAL_FINAL_GAME = 42,
		POTENTIAL_SPRIT = 43,
		POTENTIAL_RESCUE = 44,
		POTENTIAL_POWER_HIT = 45,
		POTENTIAL_STIMULATION = 46,
		POTENTIAL_STONE_STRAIGHT = 47,
		POTENTIAL_SNAKY_PERSON = 48,
		/// <summary>
		/// The MASTER block lists the letters as W, A, D, Z, X, C, which is not the attempt order.
		/// No single offset maps an attempt value to its master value. For example, D_ATTEMPT is 9
		/// and D_MASTER is 51, while W_ATTEMPT is 12 and W_MASTER is 49.
		/// </summary>
		POTENTIAL_W_MASTER = 49,    // W급 변화구 히터
		POTENTIAL_A_MASTER = 50,    // A급 변화구 히터
		POTENTIAL_D_MASTER = 51,    // D급 변화구 히터
		POTENTIAL_Z_MASTER = 52,    // Z급 변화구 히터
		POTENTIAL_X_MASTER = 53,    // X급 변화구 히터
		POTENTIAL_C_MASTER = 54,    // C급 변화구 히터
		POTENTIAL_CRISIS_MANAGEMENT = 55,
		POTENTIAL_IRON_HEART = 56,
		POTENTIAL_IRON_ARM = 57,
		/// <summary>
		/// The SPECIAL block keeps the attempt order exactly, so every SPECIAL value is its ATTEMPT
		/// value plus 51. For example, D_ATTEMPT 9 + 51 = 60 = D_SPECIAL, and X_ATTEMPT 14 + 51 =
		/// 65 = X_SPECIAL.
		/// </summary>
		POTENTIAL_STRAIGHT_SPECIAL = 58,
		POTENTIAL_BREAKING_SPECIAL = 59,
		POTENTIAL_D_SPECIAL = 60,
		POTENTIAL_A_SPECIAL = 61,
		POTENTIAL_Z_SPECIAL = 62,
		POTENTIAL_W_SPECIAL = 63,
		POTENTIAL_C_SPECIAL = 64,
		POTENTIAL_X_SPECIAL = 65,
		POTENTIAL_SIDE_GLANCE = 66,   // 곁눈질
		POTENTIAL_INNING_EATER = 67,
		POTENTIAL_RUBBER_ARM = 68,
		POTENTIAL_BASE_STAMINA = 69,    // 기초 체력
		POTENTIAL_RAZOR_BLADE = 70,    // 칼날 제구력
		POTENTIAL_PERSEVERANCE = 71,
		POTENTIAL_QUALITY_START = 72,
		POTENTIAL_HEAD_TO_HEAD = 73,
		POTENTIAL_FAIRY_PITT = 74,    // 페어리 핏
		POTENTIAL_TRACK_N_FIELD_CLUB = 75,
		POTENTIAL_BIG_THIEF = 76,
		POTENTIAL_GREEN_LIGHT = 77,
		POTENTIAL_QUICK_TURN = 78,
		POTENTIAL_BEATEN = 79,
		POTENTIAL_HIGH_JUMP_CATCH = 80,
		POTENTIAL_FENCE_PLAY = 81,
		POTENTIAL_QUICK_THROWING = 82,
		POTENTIAL_QUICK_STAND = 83,
		POTENTIAL_DIVING_MASTER = 84,
		POTENTIAL_KEYSTONE_COMBINATION = 85,
		POTENTIAL_ASSIST = 86,
		POTENTIAL_STRONG_ARM = 87,
		/// <summary>
		/// Values 88 and 89 sit between STRONG_ARM and NETS_DEFENCE under numbered names, so
		/// Enum.IsDefined reports them as defined when they arrive as integers.
		/// </summary>
		POTENTIAL_NOTING_88 = 88,
		POTENTIAL_NOTING_89 = 89,
		POTENTIAL_NETS_DEFENCE = 90,    // 네츠 을 수비
		POTENTIAL_RAZOR_THROW = 91,
		/// <summary>
		/// Values 92 and 93 are held the same way as 88 and 89.
		/// </summary>
		POTENTIAL_NOTING_92 = 92,
		POTENTIAL_NOTING_93 = 93,
		/// <summary>
		/// SUN, CLOUD, SNOW, RAIN and DOME occupy 94 to 98 without a gap, so a range test from 94
		/// to 98 takes in exactly these five.
		/// </summary>
		POTENTIAL_ADAPTED_TO_SUN = 94,
		POTENTIAL_ADAPTED_TO_CLOUD = 95,
		POTENTIAL_ADAPTED_TO_SNOW = 96,
		POTENTIAL_ADAPTED_TO_RAIN = 97,
		POTENTIAL_ADAPTED_TO_DOME = 98,
		POTENTIAL_PITCHER_LEAD = 99,
		POTENTIAL_PITCHOUT = 100,
		POTENTIAL_RUNNER_KILLER = 101,
		POTENTIAL_CONDITION_CONTROL = 102,
		POTENTIAL_CONDITION_GREAT = 103,
		POTENTIAL_BUNT_MASTER = 104,
		POTENTIAL_PUNISHER = 105,
		/// <summary>
		/// The numeric suffix is part of the name, not an offset. FRANCHISE1 is 106 and FRANCHISE2
		/// is 109, with other members in between.
		/// </summary>
		POTENTIAL_FRANCHISE1 = 106,
		POTENTIAL_PUNCH_POWER = 107,
		POTENTIAL_TOUGH_FELLOW = 108,
		POTENTIAL_FRANCHISE2 = 109,
		POTENTIAL_ACE = 110,
		POTENTIAL_LUXURY_DEFENCE = 111,
		POTENTIAL_INFIELD_INSTINCT = 112,
		POTENTIAL_HUSTLER = 113,
		POTENTIAL_SPRINT = 114,
		POTENTIAL_TANK = 115,
		POTENTIAL_GOOD_HIT_GOOD_RUN = 116,
		POTENTIAL_SPEED_OF_STABILITY = 117,
		POTENTIAL_THROWING_OF_STABILITY = 118,
		POTENTIAL_DEFENCE_OF_STABILITY = 119,
		POTENTIAL_CONTECT_OF_STABILITY = 120,
		POTENTIAL_SEAWATER_THROWING = 121,
		POTENTIAL_SON_OF_WIND = 122,
		POTENTIAL_BLUE_BLOOD = 123,
		POTENTIAL_FIGHTING_COCK = 124,
		POTENTIAL_OLD_PINE_TREE = 125,
		POTENTIAL_MOOD_MAKER = 126,
		POTENTIAL_MIRACLE_OF_EIGHTH_INNING = 127,
		POTENTIAL_KUKNO = 128,
		POTENTIAL_BONG_DOCTOR = 129,
		POTENTIAL_DEFENCE_KIM = 130,
		POTENTIAL_RUNNER_KIM = 131,
		POTENTIAL_HOMERUN_KIM = 132,
		POTENTIAL_HIT_MACHINE = 133,
		POTENTIAL_DEFENCE_OF_FLOWER = 134,
		POTENTIAL_HIT_OF_FLOWER = 135,
		POTENTIAL_EIGHTH_INNING_OF_VICTORY = 136,
		POTENTIAL_PERFECT_THROWING = 137,
		POTENTIAL_ACE_OF_NATIONAL_TEAM = 138,
		POTENTIAL_OUTFIELD_INSTINCT = 139,
		POTENTIAL_GOD_OF_YANG = 140,
		POTENTIAL_CHAIRMAN = 141,
		POTENTIAL_SLIDER_OF_EYUM = 142,
		POTENTIAL_LONELY_PRINCE = 143,
		POTENTIAL_SWALLOWTAIL_BUTTERFLY = 144,
		POTENTIAL_BOMBER_OF_MUDUNGSAN = 145,
		POTENTIAL_MANDINGO = 146,
		POTENTIAL_GOD_OF_JONGBUM = 147,
		POTENTIAL_GENIUS = 148,
		POTENTIAL_CRAFTY_BOY = 149,
		POTENTIAL_UNDEFEATED_DAESUNG = 150,
		POTENTIAL_DR_K = 151,
		POTENTIAL_STEEL_MAN = 152,
		POTENTIAL_MR_OB = 153,
		POTENTIAL_GREATE_IMPOSING = 154,
		POTENTIAL_POWER_CURVE = 155,
		POTENTIAL_HORSE_OF_RED_OCHER = 156,
		POTENTIAL_STRONG_BOY = 157,
		POTENTIAL_HERCULES = 158,
		POTENTIAL_LITTLE_CUBA = 159,
		POTENTIAL_LION_KING1 = 160,
		POTENTIAL_BLACK_BEAR = 161,
		POTENTIAL_FLYING_SQUIRREL = 162,
		POTENTIAL_BLACK_GULL = 163,
		POTENTIAL_MAPO = 164,
		POTENTIAL_RUSH_CAPTAIN = 165,
		POTENTIAL_SNIPER = 166,
		POTENTIAL_SNAKE_STRAIGHT_BALL = 167,
		POTENTIAL_RIDER_JOE = 168,
		POTENTIAL_CANNON_HITTER = 169,
		POTENTIAL_HONG_PO = 170,
		POTENTIAL_NATIONAL_CONSTITUENCY_ACE = 171,
		POTENTIAL_GOD_OF_MINHAN = 172,
		POTENTIAL_GAME_OVER = 173,
		POTENTIAL_COOL_GUY = 174,
		POTENTIAL_STONE_BUDA = 175,
		POTENTIAL_NUMBER_4_OF_CHOSHUN = 176,
		POTENTIAL_BIG_BOY = 177,
		POTENTIAL_TAKUN_V = 178,
		POTENTIAL_SWORD_BOY = 179,
		POTENTIAL_QUEEN_BEE = 180,
		POTENTIAL_SUPER_SONIC = 181,
		POTENTIAL_SPEED_DO = 182,
		POTENTIAL_HUSTLE_DO = 183,
		POTENTIAL_STEAL_OF_FIRSTBASE = 184,
		POTENTIAL_MR_THREERUN = 185,
		POTENTIAL_CAPTAIN_OF_JOE = 186,
		POTENTIAL_PAIR_OF_PISTOLS = 187,
		POTENTIAL_WHITE_GULL = 188,
		POTENTIAL_MONSTER = 189,
		POTENTIAL_POWER_DO = 190,
		POTENTIAL_DR_BONG = 191,
		/// <summary>
		/// As with FRANCHISE, LION_KING1 is 160 and LION_KING2 is 192. Likewise MONSTER is 189 and
		/// MONSTER2 is 218, so neighbouring names do not imply neighbouring values.
		/// </summary>
		POTENTIAL_LION_KING2 = 192,
		POTENTIAL_SUPER_BABY = 193,
		POTENTIAL_FOX = 194,
		POTENTIAL_MR_INCHON = 195,
		POTENTIAL_MIRACLE = 196,
		POTENTIAL_HWANGDONGTAK = 197,
		POTENTIAL_BABY_BEAR = 198,
		POTENTIAL_SUPERMAN = 199,
		POTENTIAL_FIREBALLER = 200,
		POTENTIAL_REVIVAL = 201,
		POTENTIAL_BOSS_BEAR = 202,
		POTENTIAL_PRINCE = 203,
		POTENTIAL_NEW_ACE = 204,
		POTENTIAL_BIG_CHOI = 205,
		POTENTIAL_DESCEND = 206,
		POTENTIAL_CANNON_CK = 207,
		POTENTIAL_PRIDE = 208,
		POTENTIAL_BK = 209,
		POTENTIAL_KOREAN_EXPRESS = 210,
		POTENTIAL_ARTIST = 211,
		POTENTIAL_HULK = 212,
		POTENTIAL_TRAIN_CHU_CHU = 213,
		POTENTIAL_CAPTAIN = 214,
		POTENTIAL_GOD_OF_GETBASE = 215,
		POTENTIAL_T_REX = 216,
		POTENTIAL_A_ROD = 217,
		POTENTIAL_MONSTER2 = 218,
		POTENTIAL_COUNTER = 219,
		POTENTIAL_SPIRIT_OF_VICTORY = 220,
		POTENTIAL_POWER_CONTROL = 221,
		POTENTIAL_GUARDIAN = 222,
		POTENTIAL_KING = 223,
		POTENTIAL_PROFESSER = 224,
		POTENTIAL_K_ROD = 225,
		POTENTIAL_BELLS_OF_HELL = 226,
		POTENTIAL_MOUNTAIN_MAN = 227,
		POTENTIAL_BEAST = 228,
		POTENTIAL_MANNY_BING_MANNY = 229,
		POTENTIAL_MACHINE_OF_BATTED = 230,
		POTENTIAL_EFFECT_OF_MANNY = 231,
		POTENTIAL_CAREER_HIGH = 232,
		POTENTIAL_CHIEF = 233,
		POTENTIAL_KILLER_B = 234,
		POTENTIAL_BLOCKING_MASTER = 235,
		POTENTIAL_TEAM_CHEMISTRY = 236,
		POTENTIAL_VETERAN = 237,
		POTENTIAL_MOOSE = 238,
		POTENTIAL_HIT_CATCH = 239,
		POTENTIAL_VICTORY_PARTY = 240,
		POTENTIAL_CHASE = 241,
		POTENTIAL_MENTAL_POWER = 242,
		POTENTIAL_FIRE = 243,
		POTENTIAL_ANIMAL = 244,
		POTENTIAL_SIT_DOWN_N_SHOOT = 245,
		POTENTIAL_IRON_MAN = 246,
		POTENTIAL_MR_ANGEL = 247,
		POTENTIAL_MR_PADRE = 248,
		POTENTIAL_SLAMMING_SEMI = 249,
		POTENTIAL_BIG_HURT = 250,
		POTENTIAL_BIG_CAT = 251,
		POTENTIAL_BIG_DADDY = 252,
		POTENTIAL_CHEF = 253,
		POTENTIAL_KID = 254,
		POTENTIAL_BAGPIPE = 255,
		POTENTIAL_BORDER_DEFENCE = 256,
		POTENTIAL_BROWN_BEAR = 257,
		POTENTIAL_ATTACK_CATCHER = 258,
		POTENTIAL_BB = 259,
		POTENTIAL_BAD_BOY = 260,
		POTENTIAL_MASTER = 261,
		POTENTIAL_ALIEN = 262,
		POTENTIAL_PERFECT = 263,
		POTENTIAL_PASSION = 264,
		POTENTIAL_BIG_UNIT = 265,
		POTENTIAL_REAL_KILLER_B = 266,
		POTENTIAL_BIG_POPPY = 267,
		POTENTIAL_BILLY_THE_KID = 268,
		POTENTIAL_HEART_OF_REDS = 269,
		POTENTIAL_WILD_THING = 270,
		POTENTIAL_AIM_OF_FIRST_PITCH = 271,
		POTENTIAL_TEAM_BATTING = 272,
		POTENTIAL_ADVANCED_HIT_MAKER = 273,
		POTENTIAL_GATHER_HIT = 274,
		POTENTIAL_FUZZY = 275,
		POTENTIAL_ROCKET_MAN = 276,
		POTENTIAL_COMBINE_WITH_ATTACK_N_DEFENCE = 277,
		POTENTIAL_MR_KKANG = 278,
		POTENTIAL_BROCOLI = 279,
		POTENTIAL_PROGRESSIVE_FORM = 280,
		POTENTIAL_POWER_V = 281,
		POTENTIAL_LOTTE_NUMBER_4 = 282,
		POTENTIAL_HIPHOP_BOY = 283,
		POTENTIAL_LOCK_N_LOCK = 284,
		POTENTIAL_DEFENCE_FORCUS = 285,
		POTENTIAL_HITBALL_JUDGE_SENCE = 286,
		POTENTIAL_CONTROL_FAST_N_SLOW = 287,
		POTENTIAL_BREAKING_PITCHING_MASTER = 288,
		POTENTIAL_MR_SEATTLE = 289,
		POTENTIAL_BIG_MAC = 290,
		POTENTIAL_BIG_DEVIL = 291,
		POTENTIAL_SPIDER_MAN = 292,
		POTENTIAL_BALLERINO = 293,
		POTENTIAL_THINKING_BROWN = 294,
		POTENTIAL_LIMA_TIME = 295,
		POTENTIAL_LEAGEND_GREEN = 296,
		POTENTIAL_LEAGEND_BLUE = 297,
		POTENTIAL_NO_23 = 298,
		POTENTIAL_NO_21 = 299,
		POTENTIAL_NO_41 = 300,
		/// <summary>
		/// NO_21 (299) and NO_21_2 (301) are two separate members with different values. The same
		/// holds for NO_23 and NO_23_2, and for NO_5 and NO_5_2.
		/// </summary>
		POTENTIAL_NO_21_2 = 301,
		POTENTIAL_NO_10 = 302, // 천재다
		POTENTIAL_RACCOON = 303, // 너구리
		POTENTIAL_PHOENIX = 304, // 피닉스
		POTENTIAL_STEEL_BACK = 305, // 꺽이지 않는 강철!
		POTENTIAL_STEADY = 306, // 언제나 꾸준하다
		POTENTIAL_NO_33 = 307,
		POTENTIAL_MAN_OF_STEEL = 308, // 철인이다!
		POTENTIAL_NO_5 = 309, // 바람의 아들 여기있다.
		POTENTIAL_WIZARD_OF_OZ = 310, // 오즈의 땅에 강림한 마법사
		POTENTIAL_NO_1 = 311,
		POTENTIAL_NO_19 = 312,
		POTENTIAL_SPARK = 313, // 불꽃투신
		POTENTIAL_NO_4 = 314,
		POTENTIAL_NO_8 = 315,
		POTENTIAL_NO_34 = 316,
		/// <summary>
		/// EMPTY is a real member with the nonzero value 317 and is distinct from NONE (0). A test
		/// against POTENTIAL_NONE does not match it.
		/// </summary>
		POTENTIAL_EMPTY = 317,
		POTENTIAL_NO_23_2 = 318,
		POTENTIAL_HAWK = 319,
		POTENTIAL_BIG_WHEEL = 320,
		POTENTIAL_BOOMER = 321,
		POTENTIAL_NO_43 = 322,
		POTENTIAL_GAMBLER = 323, // 도박사
		POTENTIAL_NO_47 = 324,
		POTENTIAL_BULLDOG = 325, // 불독
		POTENTIAL_DOCTOR = 326, // 닥터
		POTENTIAL_EXPRESS = 327, // 익스프레스
		POTENTIAL_NO_30 = 328,
		POTENTIAL_GIENT_STAR = 329,
		POTENTIAL_BULGING_HEAD = 330,
		/// <summary>
		/// The number in this name is only part of the name. The member's value is 331.
		/// </summary>
		POTENTIAL_181 = 331,
		POTENTIAL_OTHER_SIDE_LOTTE = 332,
		POTENTIAL_NO_5_2 = 333,
		POTENTIAL_NO_27 = 334,
		POTENTIAL_NO_35 = 335,
		POTENTIAL_NO_3 = 336,
		POTENTIAL_NO_7 = 337,
		POTENTIAL_NO_31 = 338,
		POTENTIAL_GOOSE = 339,
		POTENTIAL_LITTLE_PRINCE = 340,
		POTENTIAL_MASTER_OF_HIT = 341, // 타격의 신
		POTENTIAL_SUNNY = 342,
		/// <summary>
		/// Values 343 to 349 are unassigned. An integer in that range still casts to
		/// ePotentialKind, but it matches no name. The two MINOR members resume at 350 and 351.
		/// </summary>
		POTENTIAL_ATTACK_CATCHER_MINOR = 350,
		POTENTIAL_BLOCKING_MASTER_MINOR = 351,

		/// <summary>
		/// The CPBL block starts at 1000, leaving 352 to 999 unused, and runs to 1012, giving
		/// thirteen members. Many values in this enum exceed 255, so it needs its default int
		/// underlying type and cannot be narrowed to a byte without losing members.
		/// </summary>
		POTENTIAL_CPBL_KILLER = 1000,
		POTENTIAL_CPBL_KILLER1 = 1001,
		POTENTIAL_CPBL_KILLER2 = 1002,
		POTENTIAL_CPBL_KILLER3 = 1003,
		POTENTIAL_CPBL_KILLER4 = 1004,
		POTENTIAL_CPBL_KILLER5 = 1005,
		POTENTIAL_CPBL_KILLER6 = 1006,
		POTENTIAL_CPBL_KILLER7 = 1007,
		POTENTIAL_CPBL_KILLER8 = 1008,
		POTENTIAL_CPBL_KILLER9 = 1009,
		POTENTIAL_CPBL_KILLER10 = 1010,
		POTENTIAL_CPBL_KILLER11 = 1011,
		POTENTIAL_CPBL_KILLER12 = 1012
	}

	//
	// 포텐셜 한계선
	//
	public enum ePotentialLimit
	{
		/// <summary>
		/// ATT is 1, DEF is 2 and ALL is 3, which is numerically ATT | DEF. A bitwise test such as
		/// (limit &amp; POTEN_LIMIT_ATT) != 0 is therefore true for both ATT and ALL. The enum has
		/// no Flags attribute, so nothing in the type itself enforces that reading.
		/// </summary>
		POTEN_LIMIT_NONE = 0,
		POTEN_LIMIT_ATT = 1,
		POTEN_LIMIT_DEF = 2,
		POTEN_LIMIT_ALL = 3
	};

	//
	// 포텐셜 적용 범위
	//
	public enum ePotentialRange
	{
		/// <summary>
		/// NONE is 0, OWN_CARD 1, BATTER 2 and PITCHER 3. The single positions from catcher to
		/// right fielder take 4 to 11. The grouped ranges for infield, outfield and all fielders
		/// take 12 to 14. RUNNER, ALLBATTER and ALLPLAYER end the list at 15 to 17.
		/// </summary>
		POTEN_RANGE_NONE = 0,
		POTEN_RANGE_OWN_CARD = 1,
		POTEN_RANGE_BATTER = 2,
		POTEN_RANGE_PITCHER = 3,
		POTEN_RANGE_CATCHER = 4,
		POTEN_RANGE_FIRST = 5,
		POTEN_RANGE_SECOND = 6,
		POTEN_RANGE_THIRD = 7,
		POTEN_RANGE_SHORTSTOP = 8,
		POTEN_RANGE_LEFTFIELDER = 9,
		POTEN_RANGE_CENTERFIELDER = 10,
		POTEN_RANGE_RIGHTFIELDER = 11,
		POTEN_RANGE_INFIELDER = 12,
		POTEN_RANGE_OUTFIELDER = 13,
		POTEN_RANGE_ALLFIELDER = 14,
		POTEN_RANGE_RUNNER = 15,
		POTEN_RANGE_ALLBATTER = 16,
		POTEN_RANGE_ALLPLAYER = 17
	};

	//
	// 포텐셜 적용 대상
	//
	public enum ePotentialTarget
	{
		/// <summary>
		/// NONE is 0, the value default(ePotentialTarget) yields, so an unset target field reads as
		/// no target rather than SELF or OPPR.
		/// </summary>
		POTEN_TARGET_NONE = 0,
		POTEN_TARGET_SELF = 1,
		POTEN_TARGET_OPPR = 2
	}
}
#endregion servant


/////////////////////////////////////////////////////////////////////////////
//
// 유망주
//
#region prospect
namespace MaGuPacketLib.Enum
{
	//
	// 유망주 외형변수들...
	//
	public enum eProspectStyle
	{
		/// <summary>
		/// Only NONE is given a value; the rest count up from it. HAIR is 1, EYE_TYPE 2 and so on
		/// to SKIN at 8, so inserting a member mid-list would renumber everything after it.
		/// </summary>
		ProspectStyle_NONE = 0,
		ProspectStyle_HAIR,
		ProspectStyle_EYE_TYPE,
		ProspectStyle_EYE_COLOR,
		ProspectStyle_BEARD_TYPE,
		ProspectStyle_BEARD_COLOR,
		ProspectStyle_GLASSES,
		ProspectStyle_POSE,
		ProspectStyle_SKIN
	}
}
#endregion prospect


/////////////////////////////////////////////////////////////////////////////
//
// 유저
//

#region user
namespace MaGuPacketLib.Enum
{
	public enum eScoreWinLose
	{
		/// <summary>
		/// A forfeit has its own value, so WIN (1) and GIVEUP_WIN (3) are different numbers. Code
		/// that counts wins has to test both, and likewise LOSE (2) and GIVEUP_LOSE (4).
		/// </summary>
		GameScore_NONE = 0,
		GameScore_WIN = 1,
		GameScore_LOSE = 2,
		GameScore_GIVEUP_WIN = 3,
		GameScore_GIVEUP_LOSE = 4
	}
}
#endregion user


/////////////////////////////////////////////////////////////////////////////
//
// 방
//

#region room
namespace MaGuPacketLib.Enum
{
	public enum eRoomEventType
	{
		/// <summary>
		/// NONE is 0, so default(eRoomEventType) reads as no event. AUTOHOMERUNRACE at 1 is the
		/// only other member.
		/// </summary>
		ROOM_EVENT_NONE = 0,
		ROOM_EVENT_AUTOHOMERUNRACE = 1
	}
}
#endregion room



/////////////////////////////////////////////////////////////////////////////
//
// 팀
//
#region team
namespace MaGuPacketLib.Enum
{
	public enum eRecordType
	{
		/// <summary>
		/// From 0 to 5 the values pair up by subject (pitcher, batter, team), each an even season
		/// value followed by the odd HOF season value. For example, BATTER_SEASON is 2 and
		/// BATTER_HOF_SEASON is 3. The HOF totals at 6 to 8 and TEAM_PAST_SEASON at 9 do not follow
		/// that pairing.
		/// </summary>
		RecType_PITCHER_SEASON = 0,
		RecType_PITCHER_HOF_SEASON = 1,
		RecType_BATTER_SEASON = 2,
		RecType_BATTER_HOF_SEASON = 3,
		RecType_TEAM_SEASON = 4,
		RecType_TEAM_HOF_SEASON = 5,
		RecType_PITCHER_HOF_TOTAL = 6,
		RecType_BATTER_HOF_TOTAL = 7,
		RecType_TEAM_HOF_TOTAL = 8,
		RecType_TEAM_PAST_SEASON = 9
	}
}
#endregion team

/////////////////////////////////////////////////////////////////////////////
//
// 라운지
//
#region Lounge
namespace MaGuPacketLib.Enum
{
	// 슬롯 타입
	public enum eSlotProperty
	{
		/// <summary>
		/// NONE gets 0 implicitly as the first member, and the other four are set explicitly to 1
		/// through 4.
		/// </summary>
		SLOT_PROPERTY_NONE,
		SLOT_PROPERTY_PLAYER = 1,		// 플레이어
		SLOT_PROPERTY_OBSERVER = 2,		// 관람자
		SLOT_PROPERTY_UMPIRE = 3,		// 심판
		SLOT_PROPERTY_NPC = 4			// npc
	};

	// 슬롯 상태
	public enum eSlotState
	{
		/// <summary>
		/// CLOSE is 0, so default(eSlotState) describes a closed slot, not an open one. The
		/// remaining states are numbered explicitly up to 5.
		/// </summary>
		SLOT_STATE_CLOSE = 0,	// 슬롯 닫기
		SLOT_STATE_OPEN = 1,	// 빈 슬롯(사용가능)
		SLOT_STATE_STAY = 2,	// 플레이어가 위치(아직 준비안됨)
		SLOT_STATE_READY = 3,	// 플레이어가 위치(레디)
		SLOT_STATE_LOAD = 4,	// 로딩 완료
		SLOT_STATE_MYINFO = 5	// 상세정보 (사용안함)
	};
}

#endregion Lounge


/////////////////////////////////////////////////////////////////////////////
//
// 라운지 방
//
#region Loungeroom
namespace MaGuPacketLib.Enum
{
	// 라운지 방의 옵션
	public enum eRoomOption
	{
		/// <summary>
		/// OBSERVER is 1 and UMPIRE is 2, which are distinct bits. No member is declared for 3, and
		/// without a Flags attribute a value holding both would print as the number 3, not as
		/// names.
		/// </summary>
		ROOM_OPTION_NONE = 0,
		ROOM_OPTION_OBSERVER = 1,	// 관전 가능
		ROOM_OPTION_UMPIRE = 2		// 심판 가능
	};

	// 방 상태
	public enum eRoomState
	{
		/// <summary>
		/// ALL and CLOSE share the value 0. A switch cannot list both as case labels, because C#
		/// rejects duplicate case values. A test for == ROOM_STATE_CLOSE is also true for ALL, and
		/// ToString on 0 returns one of the two names without specifying which.
		/// </summary>
		ROOM_STATE_ALL = 0,			// 상태 조건 없음
		ROOM_STATE_CLOSE = 0,		// 비활성화
		ROOM_STATE_OPEN = 1,		// 입실 가능
		ROOM_STATE_PLAY = 2,		// 게임중
		ROOM_STATE_FULL = 3			// 입실인원이 가득 참
	}
}

#endregion Loungeroom

/////////////////////////////////////////////////////////////////////////////
//
// 리크루트
//
#region Recruit
namespace MaGuPacketLib.Enum
{
	// 리쿠르트 타입
	public enum eRecruitType
	{
		/// <summary>
		/// The values are implicit: MERCENARY 0, FA 1, NATIONAL_TEAM 2 and END 3. END equals the
		/// number of recruit types before it, so it serves as a count or loop bound only while it
		/// stays last.
		/// </summary>
		Recruit_MERCENARY = 0,		// 용병
		Recruit_FA,					// 자유용병
		Recruit_NATIONAL_TEAM,		// 국대
		Recruit_END
	};

	public enum eReturnCareUserType
	{
		/// <summary>
		/// Numbering starts at 1, so default(eReturnCareUserType), which is 0, matches no member.
		/// An unset field therefore has to be handled apart from NORMAL.
		/// </summary>
		ReturnCareUserType_NORMAL = 1,	// 일반
		ReturnCareUserType_NOVICE = 2,	// 초보
		ReturnCareUserType_RETURN = 3	// 복귀
	}
}
#endregion Recruit


/////////////////////////////////////////////////////////////////////////////
//
// 작두
//
#region Cutting
namespace MaGuPacketLib.Enum
{
	public enum eRecycleResult
	{
		/// <summary>
		/// Zero is success and every failure is nonzero, so a single != SUCCESS test catches all of
		/// them. E_GRADIENTS (7) and E_PROBABILITY (8) carry no description in the code.
		/// </summary>
		SUCCESS = 0,				// 결과에 따라 품질 상승함.
		E_NOT_EXIST_CARD = 1,		// 존재하지 않는 카드.
		E_CANNOT_RECYCLE = 2,		// 작두질 할 수 없는 카드.
		E_NO_LUCKY = 3,				// 행운 구슬이 없음.
		E_NO_KEEP = 4,				// 인내의 구슬이 없음.
		E_EXCEED_AGE = 5,			// 나이가 초과함.
		E_CANNOT_USE_KEEP = 6,		// 인내의 구슬을 사용할 수 없음.
		E_GRADIENTS = 7,
		E_PROBABILITY = 8
	};

	public enum eRecycleUseType
	{
		/// <summary>
		/// Only NONE and LUCKY are explicit. KEEP follows as 2, then LEGEND_KEEP 3, ELITE_KEEP 4,
		/// EPELITE_KEEP 5 and BLACK 6.
		/// </summary>
		RecycleUseType_NONE = 0,
		RecycleUseType_LUCKY = 1,
		RecycleUseType_KEEP,
		RecycleUseType_LEGEND_KEEP,
		RecycleUseType_ELITE_KEEP,
		RecycleUseType_EPELITE_KEEP,
		RecycleUseType_BLACK
	}
}
#endregion Cutting




/////////////////////////////////////////////////////////////////////////////
//
// 게임 매치
//
#region matching
namespace MaGuPacketLib.Enum
{
	// 종료 방식
	public enum eShutdownKind
	{
		/// <summary>
		/// Values start at 1, so 0 is not a named shutdown kind. END (4) sits one past the last
		/// real kind.
		/// </summary>
		SHUTDOWN_KIND_FORCE = 1,		// 관리자 강제 종료
		SHUTDOWN_KIND_SELECTIVE = 2,	// 선택적 종료
		SHUTDOWN_KIND_COOLINGTIME = 3,	// 쿨링 타임 종료
		SHUTDOWN_KIND_END = 4			// 서버 종료 EnD Mark
	}
}
#endregion matching


/////////////////////////////////////////////////////////////////////////////
//
// ETC
//
#region etc
namespace MaGuPacketLib.Enum
{
	//
	// 도박 슬립
	//
	public enum eSlip
	{
		/// <summary>
		/// NONE is 0 and each slip kind takes its own sequential value from 1 to 3. These are plain
		/// numbers, not bits, so one value names one slip.
		/// </summary>
		Slip_NONE = 0,
		Slip_Over_Pitch = 1,		// 구속 초과 도박 슬립
		Slip_Invalid_Catcher = 2,	// 포수 고유포지션 도박 슬립
		Slip_Devil_Lose = 3			// 앙성의 분전 패배 도박 슬립
	};
}

#endregion etc

/////////////////////////////////////////////////////////////////////////////
//
// Event
//
#region event
namespace MaGuPacketLib.Enum
{
	public enum eServerEventEntry
	{
		/// <summary>
		/// Each numbered entry n is 1 &lt;&lt; (n - 1), a single bit, so several entries can be
		/// OR-ed into one mask. For example, entry 5 is 1 &lt;&lt; 4 = 16 = 0x10.
		/// </summary>
		SERVER_EVENT_ENTRY_NONE = 0x0,								// (0x00)
		/// <summary>
		/// This entry is written as a literal, but 0x1 equals 1 &lt;&lt; (1 - 1), so entry 1
		/// follows the same rule as the others.
		/// </summary>
		SERVER_EVENT_ENTRY_1 = 0x1,									// (0x01)

		SERVER_EVENT_ENTRY_2 = (1 << (2 - 1)),						// (0x02)

		SERVER_EVENT_ENTRY_3 = (1 << (3 - 1)),						// (0x04)

		SERVER_EVENT_ENTRY_4 = (1 << (4 - 1)),						// (0x08)

		SERVER_EVENT_ENTRY_5 = (1 << (5 - 1)),						// (0x10)

		SERVER_EVENT_ENTRY_6 = (1 << (6 - 1)),						// (0x20)

		SERVER_EVENT_ENTRY_7 = (1 << (7 - 1)),						// (0x40)

		SERVER_EVENT_ENTRY_8 = (1 << (8 - 1)),						// (0x80)

		SERVER_EVENT_ENTRY_9 = (1 << (9 - 1)),						// (0x100)

		SERVER_EVENT_ENTRY_10 = (1 << (10 - 1)),					// (0x200)

		/// <summary>
		/// Entry 11 is 1 &lt;&lt; 10 = 1024 (0x400), the highest bit defined here. All eleven
		/// entries together fit well inside an int.
		/// </summary>
		SERVER_EVENT_ENTRY_11 = (1 << (11 - 1)),					// (0x400)

		/// <summary>
		/// MAX is 0x400 + 1 = 0x401 (1025), one above the highest single entry, so a comparison
		/// value &lt; MAX_SERVER_EVENT_ENTRY admits every single entry. As a bit pattern, though,
		/// it equals ENTRY_11 | ENTRY_1, not the combination of all eleven bits, which would be
		/// 0x7FF.
		/// </summary>
		MAX_SERVER_EVENT_ENTRY = SERVER_EVENT_ENTRY_11 + 1			// (0x401)
	}
}
#endregion event


/////////////////////////////////////////////////////////////////////////////
//
// 싱글 플레이
//
#region singleplay
namespace MaGuPacketLib.Enum
{
	//
	// 싱글플레이 리그 진요 수
	//
	public enum eSinglePlayDefines
	{
		/// <summary>
		/// The stage limits add up to the game total: 17 pennant-race games plus 3, 5 and 7 for the
		/// semi play-off, play-off and series give 32.
		/// </summary>
		SingleP_MAX_PENNANT_RACE_GAME = 17,
		/// <summary>
		/// This second name has the same value, 17, so the two compare equal, and ToString on 17
		/// may return either name.
		/// </summary>
		SingleP_MAX_PENNENT_RACE_GAME = SingleP_MAX_PENNANT_RACE_GAME,
		SingleP_MAX_SEMI_PLAY_OFF_GAME = 3,
		SingleP_MAX_PLAY_OFF_GAME = 5,
		SingleP_MAX_KOREAN_SERIES_GAME = 7,		
		/// <summary>
		/// MAX_GAME is a separate literal, not computed from the stage limits above, so changing
		/// any stage limit leaves 32 unchanged unless this line is edited too.
		/// </summary>
		SingleP_MAX_GAME = 32,
		/// <summary>
		/// MAX_REWARD_CARD shares this enum but is not part of the game-count sum.
		/// </summary>
		SingleP_MAX_REWARD_CARD = 5
	}

	//
	// 싱글플레이 업적
	//
	public enum eSinglePlayEmblem
	{
		/// <summary>
		/// Implicit numbering pairs each emblem with its _P form: the plain emblem is odd and its
		/// _P form is the next even number. For example, GOLD_MEDAL is 5 and GOLD_MEDAL_P is 6, up
		/// to CROWN at 13 and CROWN_P at 14.
		/// </summary>
		SingleP_EMBLEM_NONE = 0,
		SingleP_EMBLEM_BRONZE_MEDAL,
		SingleP_EMBLEM_BRONZE_MEDAL_P,
		SingleP_EMBLEM_SILVER_MEDAL,
		SingleP_EMBLEM_SILVER_MEDAL_P,
		SingleP_EMBLEM_GOLD_MEDAL,
		SingleP_EMBLEM_GOLD_MEDAL_P,
		SingleP_EMBLEM_BRONZE_TROPHY,
		SingleP_EMBLEM_BRONZE_TROPHY_P,
		SingleP_EMBLEM_SILVER_TROPHY,
		SingleP_EMBLEM_SILVER_TROPHY_P,
		SingleP_EMBLEM_GOLD_TROPHY,
		SingleP_EMBLEM_GOLD_TROPHY_P,
		SingleP_EMBLEM_CROWN,
		SingleP_EMBLEM_CROWN_P,

		/// <summary>
		/// END takes 15, one past CROWN_P, which counts NONE together with the fourteen emblems.
		/// </summary>
		SingleP_EMBLEM_END
	}

	//
	// 싱글플레이 난이도
	//
	public enum eSinglePlayLevel
	{
		/// <summary>
		/// NONE and SAVED share 0, so a level value of 0 cannot tell the two apart.
		/// </summary>
		SingleP_LEVEL_NONE = 0,
		SingleP_LEVEL_SAVED = 0,

		SingleP_LEVEL_NEWBIE = 1,
		SingleP_LEVEL_NEIGHBOR = 2,
		SingleP_LEVEL_AMATEUR = 3,
		SingleP_LEVEL_PRO_MINOR = 4,
		SingleP_LEVEL_PRO_MAJOR = 5,
		SingleP_LEVEL_ALLSTAR = 6,
		SingleP_LEVEL_ELITE = 7,

		/// <summary>
		/// END follows ELITE as 8 and ALL comes next as 9. A check against SingleP_LEVEL_END (value
		/// &lt; 8) therefore takes in NONE through ELITE and excludes ALL.
		/// </summary>
		SingleP_LEVEL_END,
		SingleP_LEVEL_ALL
	}

	
	public enum eSinglePlayResultCodes
	{
		/// <summary>
		/// OK is 0, and the named failures count up implicitly from NOT_ONGOING at 1 to
		/// CANT_SAVE_NOW at 8.
		/// </summary>
		SingleP_RESULT_OK = 0,
		SingleP_RESULT_NOT_ONGOING,
		SingleP_RESULT_ALREADY_ONGOING,
		SingleP_RESULT_NOT_QUALIFIED,
		SingleP_RESULT_NOT_YET_REWARDED,
		SingleP_RESULT_SELECT_CARD,
		SingleP_RESULT_DECK_FULL,
		SingleP_RESULT_NOT_ENOUGH_MONEY,
		SingleP_RESULT_CANT_SAVE_NOW,

		/// <summary>
		/// ERROR jumps to 0xFF (255), leaving 9 to 254 unnamed. All codes still fit in one byte.
		/// </summary>
		SingleP_RESULT_ERROR = 0xFF
	}

	//
	// 포상
	//
	public enum eSinglePlayReward
	{
		/// <summary>
		/// The values are implicit: NONE 0, NORMAL 1 and PERFECT 2.
		/// </summary>
		SingleP_REWARD_NONE = 0,
		SingleP_REWARD_NORMAL,
		SingleP_REWARD_PERFECT
	}

	//
	// 싱글플레이 이어하기 진요
	//
	public enum eSinglePlaySave
	{
		/// <summary>
		/// The hex literals are plain sequential numbers, not bits. PLAYOFF is 3, which is also
		/// PENNANT_RACE | SEMI_PLAYOFF, so OR-ing these values would produce another member. Values
		/// 1 to 3 match the PENNANT_RACE, SEMI_PLAY_OFF and PLAY_OFF numbers in eSinglePlayStages.
		/// </summary>
		SingleP_SAVE_NONE = 0x00,

		SingleP_SAVE_PENNANT_RACE = 0x01,
		/// <summary>
		/// This is a second name for 1, matching the pennant alias in eSinglePlayDefines.
		/// </summary>
		SingleP_SAVE_PENNENT_RACE = SingleP_SAVE_PENNANT_RACE,
		SingleP_SAVE_SEMI_PLAYOFF = 0x02,
		SingleP_SAVE_PLAYOFF = 0x03
	}

	//
	// 싱글플레이 진출 스테이지
	//
	public enum eSinglePlayStages
	{
		/// <summary>
		/// Stages run 1 to 4 in play order, with NONE at 0 before them and END, implicitly 5, after
		/// them.
		/// </summary>
		SingleP_STAGE_NONE = 0,
		SingleP_STAGE_PENNANT_RACE = 1,		// 페넌트 레이스
		SingleP_STAGE_SEMI_PLAY_OFF = 2,	// 준 플레이 오프
		SingleP_STAGE_PLAY_OFF = 3,			// 플레이 오프
		SingleP_STAGE_KOREAN_SERIES = 4,	// 한국시리즈

		SingleP_STAGE_END
	}


	public enum eSinglePlayState
	{
		/// <summary>
		/// The values are implicit in declaration order: NONE 0, ONGOING 1, ONGOING_CLEARED 2 and
		/// CLEARED 3.
		/// </summary>
		SingleP_STATE_NONE = 0,
		SingleP_STATE_ONGOING,
		SingleP_STATE_ONGOING_CLEARED,
		SingleP_STATE_CLEARED
	}
}
#endregion singleplay  ~싱글플레이~

#region Game_PlayInfo
namespace MaGuPacketLib.Enum
{
	public enum eSetDeckType
	{
		/// <summary>
		/// NONE is 0, and ELITE and NPC follow implicitly as 1 and 2.
		/// </summary>
		SetDeckType_NONE = 0,
		SetDeckType_ELITE,				// 에이스 카드
		SetDeckType_NPC					// NPC
	}
}
#endregion Game_PlayInfo

#region eSetDeckYear
namespace MaGuPacketLib.Enum
{
	public enum eSetDeckYear
	{
		/// <summary>
		/// The values are explicit and follow neither a sequence nor the declaration order;
		/// BASIC_TEAM (66) is declared after ONE_TEAM (77), so compare by member, not by position.
		/// NONE is 255, so default(eSetDeckYear), 0, matches no member. All values fit in a byte.
		/// </summary>
		SetDeckYear_NONE = 255,
		SetDeckYear_FULL_DECK = 33,
		SetDeckYear_MULTI_TEAM = 44,
		SetDeckYear_CUSTOM_TEAM = 55,
		SetDeckYear_ONE_TEAM = 77,
		SetDeckYear_BASIC_TEAM = 66,
		SetDeckYear_NPC_ELITE = 82
	}
}
#endregion eSetDeckYear

#region EnumPacket_DEF
namespace MaGuPacketLib.Enum
{
	public enum eReserveExtend
	{
		/// <summary>
		/// The number in each name is not its value. Values count up from 0, so Reserve_Extend_700
		/// is 0, Reserve_Extend_1000 is 3 and Reserve_Extend_1200 is 5.
		/// </summary>
		Reserve_Extend_700 = 0,
		Reserve_Extend_800,
		Reserve_Extend_900,
		Reserve_Extend_1000,
		Reserve_Extend_1100,
		Reserve_Extend_1200
	}

	public enum eScoreType
	{
		/// <summary>
		/// The values are implicit: NONE 0, SOLO 1, TEAM 2 and LADDER 3.
		/// </summary>
		ScoreType_NONE = 0,
		ScoreType_SOLO,
		ScoreType_TEAM,
		ScoreType_LADDER
	}
}
#endregion EnumPacket_DEF

#region PitchResult
namespace MaGuPacketLib.Enum
{
	public enum eRole
	{
		/// <summary>
		/// NONE is 0, and the four roles follow implicitly as BATTER 1, PITCHER 2, RUNNER 3 and
		/// FIELDER 4.
		/// </summary>
		Role_NONE = 0,
		Role_BATTER,	// 타자
		Role_PITCHER,	// 투수
		Role_RUNNER,	// 주자
		Role_FIELDER	// 야수
	}
}
#endregion PitchResult
