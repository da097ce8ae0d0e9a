/*
 * Declares the int-backed enumerations of the MaGuPacketLib.Enum namespace. None of them has
 * methods or state, so all they define is which integer each name maps to. A member without an
 * initializer takes the previous member's value plus one. Many enums pin explicit values, give one
 * value two names or skip numbers, so numeric order and declaration order can differ. Casting any
 * int to one of these enums succeeds even where no member has that value, and Enum.IsDefined tells
 * named values from gaps. An unpinned first member is 0, which makes it the default of an unset
 * field.
 */
using System;

namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// Values run from 0 to 26, then KOSHIEN is pinned to 37, so 27 to 36 have no name. Further
	/// pins at 47, 51, 53, 59, 60, 62, 67 and 100 leave more gaps. Walking the integers from
	/// GND_BEGIN (1) up to GND_END (110) therefore passes values that Enum.IsDefined rejects.
	/// </summary>
	public enum eGround
	{
		GND_NONE,
		GND_BEGIN,
		/// <summary>
		/// GND_SEOUL_JAMSIL is set equal to GND_BEGIN, so both names share the value 1.
		/// Enum.ToString may return either name for 1, and a switch cannot list the two names as
		/// separate cases.
		/// </summary>
		GND_SEOUL_JAMSIL = GND_BEGIN,
		GND_PUSAN_SAJIK,
		GND_DAEJUN_HANBAT,
		GND_DAEGU_SIMIN,
		GND_INCHEON_MUNHAK,
		GND_SUWON,
		GND_GWANGJU_MUDEUNG,
		GND_WHITE_DOME,
		GND_SEOUL_JAMSIL_07,
		GND_DAEGU_SIMIN_07,
		GND_GWANGJU_MUDEUNG_07,
		GND_TIENMU,
		GND_FENWAY_PARK,
		GND_YANKEES_STADIUM,
		GND_TOKYO_DOME,
		GND_ATANDT_STADIUM,
		GND_MASAN,
		GND_DODGERS_STADIUM,
		GND_CHUNGJU,
		GND_DONGDAEMUN,
		GND_SAFECO_FIELD,
		GND_ANGELS_STADIUM,
		GND_WRIGLEY_FIELD,
		GND_BALLPARK_ARLINGTON,
		GND_SHEA_STADIUM,
		GND_COORS_FIELD,
		GND_KOSHIEN_STADIUM = 37,
		GND_JACOBS_FIELD,
		GND_METRO_DOME,
		/// <summary>
		/// METRO_DOME is 39, so MINUTEMAID_PARK is 39 + 2 = 41, leaving 40 unnamed, and
		/// SEOUL_MOKDONG follows at 42.
		/// </summary>
		GND_MINUTEMAID_PARK = GND_METRO_DOME + 0x2,
		GND_SEOUL_MOKDONG,
		GND_JEJU_ORA = 47,
		GND_51_DOM = 51,
		GND_MA9_DOME = 53,
		GND_MCAFEE_COLISEUM,
		GND_BALTIMORE,
		GND_SUNGEUI,
		GND_INCHEON_MUNHAK_10,
		GND_JEONJU = 59,
		GND_60_DOM = 60,
		GND_62_DOM = 62,
		/// <summary>
		/// GND_62_DOM + 0x2 gives 64, leaving 63 unnamed. OZDOME then takes 65, and the pin at 67
		/// skips 66.
		/// </summary>
		GND_DOOYOOK = GND_62_DOM + 0x2,
		GND_OZDOME,
		GND_KAUFFMAN = 67,
		GND_CITIZENS_BANK_PARK,
		GND_NEW_YANKEES_STADIUM,
		GND_NC_MASAN,
		GND_SAPPORO_DOME = 100,
		GND_MARINES_STADIUM,
		GND_MEIJI_JINGU,
		GND_JAPAN_DOME,
		GND_GOODWILL_DOME,
		GND_STADIUM_MIYAGI,
		GND_YOKOHAMA_STADIUM,
		GND_OSAKA_DOME,
		GND_HIROSHIMA_STADIUM,
		GND_NAGOYA_DOME,
		/// <summary>
		/// GND_END follows NAGOYA_DOME (109), so it is 110. It bounds only the grounds declared
		/// above it, not the RANDOM entries from 200 up.
		/// </summary>
		GND_END,
		/// <summary>
		/// The three RANDOM entries take 200 to 202, and GND_MAX follows at 203. GND_USER is pinned
		/// to 0xff (255), above GND_MAX.
		/// </summary>
		GND_RANDOM_KBO = 200,
		GND_RANDOM_MLB,
		GND_RANDOM_CPBL,
		GND_MAX,
		GND_USER = 0xff,
	}
	public enum eGrowthBatterType
	{
		GrowthBatterType_NONE,
		GrowthBatterType_POW_THR,
		GrowthBatterType_POW_SPD,
		GrowthBatterType_POW_DEF,
		GrowthBatterType_CON_THR,
		GrowthBatterType_CON_SPD,
		GrowthBatterType_CON_DEF,
		GrowthBatterType_END,
	}

	/// <summary>
	/// There is no NONE member here, so D1 is 0 and is the default value. The ten types take 0 to
	/// 9, and END is 10.
	/// </summary>
	public enum eGrowthPitcherType
	{
		GrowthPitcherType_D1,
		GrowthPitcherType_D2,
		GrowthPitcherType_A1,
		GrowthPitcherType_A2,
		GrowthPitcherType_X1,
		GrowthPitcherType_X2,
		GrowthPitcherType_W1,
		GrowthPitcherType_W2,
		GrowthPitcherType_C,
		GrowthPitcherType_Z,
		GrowthPitcherType_END,
	}

	/// <summary>
	/// Each step pins its own value, rising 20, 30, 50, 70, 100. END is pinned to 101, one above
	/// the top value, so it is not a count of steps.
	/// </summary>
	public enum eGrowthPoint
	{
		GrowthPoint_NONE,
		GrowthPoint_1step = 20,
		GrowthPoint_2step = 30,
		GrowthPoint_3step = 50,
		GrowthPoint_4step = 70,
		GrowthPoint_5step = 100,
		/// <summary>
		/// 5step, 6step and 7step all equal 100, so the three names cannot be told apart at run
		/// time, and ToString of 100 may give any of them.
		/// </summary>
		GrowthPoint_6step = 100,
		GrowthPoint_7step = 100,
		GrowthPoint_END = 101,
	}

	/// <summary>
	/// All seven steps equal 50000, so no step is distinguishable by value. END (50001) is simply
	/// one above that value.
	/// </summary>
	public enum eGrowthPrice
	{
		GrowthPrice_NONE,
		GrowthPrice_1step = 50000,
		GrowthPrice_2step = 50000,
		GrowthPrice_3step = 50000,
		GrowthPrice_4step = 50000,
		GrowthPrice_5step = 50000,
		GrowthPrice_6step = 50000,
		GrowthPrice_7step = 50000,
		GrowthPrice_END = 50001,
	}

	public enum eHistoryType
	{
		HistoryType_NONE,
		HistoryType_CREATE,
		HistoryType_CHANGE_NAME,
		HistoryType_PRIZE_LADDER_100,
		HistoryType_PRIZE_LADDER_10,
		HistoryType_PRIZE_LADDER_3,
		HistoryType_PRIZE_LADDER_2,
		HistoryType_PRIZE_LADDER_1,
		HistoryType_RECORD_100_WIN,
		HistoryType_CLUB_IN,
		HistoryType_CLUB_OUT,
		HistoryType_CLUB_CREATE,
	}

	public enum eHitBallType
	{
		Ball_None,
		Ball_Not_Hit,
		Ball_In_Ground,
		Ball_InField_Fly,
		Ball_FOUL,
		Ball_Slim_HOMERUN,
		Ball_HOMERUN,
		Ball_Wild_Pitch,
		Ball_Wild_InPlay,
		Ball_Wild_NotOut,
	}

	public enum eHitType
	{
		HIT_NONE,
		HIT_1B,
		HIT_2B,
		HIT_3B,
		HIT_HR,
		HIT_MAX,
	}

	/// <summary>
	/// The nine plain zones take 1 to 9, and the POWER zones repeat them in the same order from 10
	/// to 18. Each POWER value is therefore its plain counterpart plus 9: CENTER 1 becomes
	/// POWER_CENTER 10, and DOWN_RIGHT 9 becomes POWER_DOWN_RIGHT 18.
	/// </summary>
	public enum eHitZoneType
	{
		HIT_ZONE_NONE,
		HIT_ZONE_CENTER,
		HIT_ZONE_RIGHT,
		HIT_ZONE_LEFT,
		HIT_ZONE_UP,
		HIT_ZONE_DOWN,
		HIT_ZONE_UP_RIGHT,
		HIT_ZONE_UP_LEFT,
		HIT_ZONE_DOWN_LEFT,
		HIT_ZONE_DOWN_RIGHT,
		HIT_ZONE_POWER_CENTER,
		HIT_ZONE_POWER_RIGHT,
		HIT_ZONE_POWER_LEFT,
		HIT_ZONE_POWER_UP,
		HIT_ZONE_POWER_DOWN,
		HIT_ZONE_POWER_UP_RIGHT,
		HIT_ZONE_POWER_UP_LEFT,
		HIT_ZONE_POWER_DOWN_LEFT,
		HIT_ZONE_POWER_DOWN_RIGHT,
	}

	/// <summary>
	/// Result_Out is 0 and so is the default, while Result_None is pinned to 255. Hit1Base through
	/// Homerun take 1 to 4, the same numbers as HIT_1B through HIT_HR in eHitType, so a cast
	/// between the two enums keeps those four. Under that cast, Out becomes HIT_NONE and Foul (5)
	/// becomes HIT_MAX.
	/// </summary>
	public enum eHomerunBallHitResult
	{
		Result_Out,
		Result_Hit1Base,
		Result_Hit2Base,
		Result_Hit3Base,
		Result_Homerun,
		Result_Foul,
		Result_None = 0xff,
	}

	/// <summary>
	/// Values are pinned out of numeric order: 3, 63, 23, 43, 103, 83.
	/// </summary>
	public enum eItemAttr
	{
		ITEM_ATTR_NONE,
		ITEM_ATTR_STUFF_100 = 0x3,
		ITEM_ATTR_STAMINA_KEEP = 0x3f,
		ITEM_ATTR_CONTROL_100 = 0x17,
		ITEM_ATTR_HOTZONE_EFFECT = 0x2b,
		ITEM_ATTR_BALL_PENALTY_OFF = 0x67,
		ITEM_ATTR_POWER_BATTING = 0x53,
		/// <summary>
		/// ETC has no initializer, so it takes POWER_BATTING plus one, which is 84, not a value
		/// above the largest member (103).
		/// </summary>
		ITEM_ATTR_ETC,
	}

	/// <summary>
	/// Values count up from NONE (0) through LEG_GUARD (16). SEPERATOR is 7, SEPERATOR_2 is 17, and
	/// ACTIVE_COUNT follows at 18.
	/// </summary>
	public enum eItemCardGroup
	{
		ItemCardGroup_NONE,
		ItemCardGroup_UNIFORM,
		ItemCardGroup_GLOVES,
		ItemCardGroup_BALL,
		ItemCardGroup_SHOES,
		ItemCardGroup_BATTING_GLOVES,
		ItemCardGroup_BAT,
		ItemCardGroup_SEPERATOR,
		/// <summary>
		/// OWNED is set equal to SEPERATOR (7), just as ETC below is set equal to SEPERATOR_2 (17),
		/// so each pair shares one value.
		/// </summary>
		ItemCardGroup_OWNED = ItemCardGroup_SEPERATOR,
		ItemCardGroup_ACTIVE,
		ItemCardGroup_PASSIVE,
		ItemCardGroup_SET,
		ItemCardGroup_GOGGLES,
		ItemCardGroup_NECKLACE,
		ItemCardGroup_EARRING,
		ItemCardGroup_ELBOW_BAND,
		ItemCardGroup_WRIST_BAND,
		ItemCardGroup_LEG_GUARD,
		ItemCardGroup_SEPERATOR_2,
		ItemCardGroup_ETC = ItemCardGroup_SEPERATOR_2,
		ItemCardGroup_ACTIVE_COUNT,
		/// <summary>
		/// LADDER_UNIFORM is pinned to 0x15 (21), and the next five follow in the same order as the
		/// base groups. Each LADDER group is therefore its base group plus 20: UNIFORM 1 becomes
		/// 21, and BAT 6 becomes 26. SEPERATOR_3 then takes 27.
		/// </summary>
		ItemCardGroup_LADDER_UNIFORM = 0x15,
		ItemCardGroup_LADDER_GLOVES,
		ItemCardGroup_LADDER_BALL,
		ItemCardGroup_LADDER_SHOES,
		ItemCardGroup_LADDER_BATTING_GLOVES,
		ItemCardGroup_LADDER_BAT,
		ItemCardGroup_SEPERATOR_3,
		/// <summary>
		/// D_UNIFORM is pinned to 0x1f (31), so each D group is its base group plus 30: UNIFORM 1
		/// becomes 31, and BAT 6 becomes 36.
		/// </summary>
		ItemCardGroup_D_UNIFORM = 0x1f,
		ItemCardGroup_D_GLOVES,
		ItemCardGroup_D_BALL,
		ItemCardGroup_D_SHOES,
		ItemCardGroup_D_BATTING_GLOVES,
		ItemCardGroup_D_BAT,
		/// <summary>
		/// END takes 37, and Barn (38) and Capsule (39) are declared after it, so a test of value
		/// &lt; END leaves those two out.
		/// </summary>
		ItemCardGroup_END,
		ItemGroup_Barn,
		ItemGroup_Capsule,
	}

	/// <summary>
	/// 90DAYS is set equal to INFINITE, so both names share 0. The rest count on from there (7DAYS
	/// 1, 15DAYS 2, 30DAYS 3, 1DAY 4, END 5), so a value is not a number of days.
	/// </summary>
	public enum eItemCardValidThru
	{
		ItemCardValidThru_INFINITE,
		ItemCardValidThru_90DAYS = ItemCardValidThru_INFINITE,
		ItemCardValidThru_7DAYS,
		ItemCardValidThru_15DAYS,
		ItemCardValidThru_30DAYS,
		ItemCardValidThru_1DAY,
		ItemCardValidThru_END,
	}

	/// <summary>
	/// SPECIAL_MAX is pinned to 2, so RARE_MAX is 3, ELITE_MAX 4 and END 5, and 1 has no name.
	/// </summary>
	public enum eLeadershipEnchant
	{
		LeadershipEnchant_NONE,
		LeadershipEnchant_SPECIAL_MAX = 2,
		LeadershipEnchant_RARE_MAX,
		LeadershipEnchant_ELITE_MAX,
		LeadershipEnchant_END,
	}

	public enum eLeadershipEnchantCnt
	{
		LeadershipEnchant_CNT_NONE,
		LeadershipEnchant_SPECIAL_CNT_MAX = 2,
		LeadershipEnchant_RARE_CNT_MAX = 4,
		LeadershipEnchant_ELITE_CNT_MAX = 6,
		LeadershipEnchant_CNT_END,
	}

	/// <summary>
	/// Sunday is 0 through Saturday 6, the same numbering as System.DayOfWeek, so a cast between
	/// the two keeps the day.
	/// </summary>
	public enum eLeagueDay
	{
		League_Sunday,
		League_Monday,
		League_Tuesday,
		League_Wednesday,
		League_Thursday,
		League_Friday,
		League_Saturday,
	}

	public enum eLeagueGrade
	{
		LeagueGrade_NONE,
		LeagueGrade_BEGINNER,
		LeagueGrade_ROOKIE,
		LeagueGrade_MINOR,
		LeagueGrade_MAJOR,
		LeagueGrade_LEGEND,
		LeagueGrade_ELITE,
		LeagueGrade_MAX,
	}

	public enum eLeagueTeam
	{
		LeagueTeam_NONE,
		LeagueTeam_USER,
		LeagueTeam_NPC,
	}

	public enum eLeagueType
	{
		LeagueType_NONE,
		LeagueType_EXCISE,
		LeagueType_NORMAL,
		LeagueType_END,
	}

	public enum eMatchListType
	{
		ClubMatch_Day,
		ClubMatch_Season,
		ClubMatch_Total,
		ClubMatch_Week,
	}

	public enum eMissionBoundaryValue
	{
		MissionBoundary_NONE,
		MissionBoundary_DAILY = 200000,
		MissionBoundary_WEEKLY = 300000,
		MissionBoundary_SPECIAL = 400000,
		MissionBoundary_COMEBACK = 600000,
	}

	public enum eMissionChannel
	{
		MissionChannel_NONE,
		MissionChannel_NORMAL,
		MissionChannel_LADDER,
		MissionChannel_CLUB,
		MissionChannel_SINGLE,
		MissionChannel_EX_SINGLE,
	}

	/// <summary>
	/// Each member is a distinct single bit from 0x1 to 0x80, so members combine with | and are
	/// tested with &amp;. OR-ing all eight gives 0xFF. There is no zero member, so the default 0
	/// has no name. Without a Flags attribute, ToString of a combination prints the number rather
	/// than the names.
	/// </summary>
	public enum eMissionExhibiton_Team
	{
		MissionTeam_SAMSUNG = 0x1,
		MissionTeam_DOOSAN = 0x2,
		MissionTeam_KIA = 0x4,
		MissionTeam_SK = 0x8,
		MissionTeam_LG = 0x10,
		MissionTeam_HANHWA = 0x20,
		MissionTeam_LOTTE = 0x40,
		MissionTeam_HEROS = 0x80,
	}

	/// <summary>
	/// END is 6. DAILY, WEEKLY, SPECIAL and COMEBACK each share a name with a member of
	/// eMissionBoundaryValue, but PCBANG (3) has no matching boundary.
	/// </summary>
	public enum eMissionGroup
	{
		MissionGroup_NONE,
		MissionGroup_DAILY,
		MissionGroup_WEEKLY,
		MissionGroup_PCBANG,
		MissionGroup_SPECIAL,
		MissionGroup_COMEBACK,
		MissionGroup_END,
	}

	public enum eMissionInningMode
	{
		MissionInningMode_NONE,
		MissionInningMode_NOSPELL,
		MissionInningMode_CASUAL,
		MissionInningMode_RANDOM,
	}

	public enum eMissionLimit
	{
		MissionLimit_INFINITY,
		MissionLimit_INNING,
		MissionLimit_GAME,
		MissionLimit_DAY,
		MissionLimit_END,
	}

	public enum eMissionRecord
	{
		MissionRecord_NONE,
		MissionRecord_W,
		MissionRecord_HR,
		MissionRecord_SB,
		MissionRecord_HR_SUB,
		MissionRecord_THREEBALL_K,
		MissionRecord_PITCH_CNT,
		MissionRecord_COMPLETE_GAME,
		MissionRecord_HIT_3B,
		MissionRecord_HR_BIG,
		MissionRecord_HIT_2B,
		MissionRecord_RECRUIT_HR,
		MissionRecord_BATTER_HIT,
		MissionRecord_BATTER_R,
		MissionRecord_THREEMAN_K,
		MissionRecord_HR_2RUN,
		MissionRecord_SAVE,
		MissionRecord_HOLD,
		MissionRecord_R,
		MissionRecord_ERROR,
		MissionRecord_HIT,
		MissionRecord_NO_POINT_3B,
	}

	public enum eMissionStatus
	{
		MissionStatus_NONE,
		/// <summary>
		/// COMPLETE is pinned to 65535, which is ushort.MaxValue. Every value from 1 to 65534 is
		/// unnamed.
		/// </summary>
		MissionStatus_COMPLETE = 65535,
	}

	public enum eMissionType
	{
		MissionType_NONE,
		MissionType_RECORD,
		MissionType_COLLECT,
		MissionType_PLAY,
		MissionType_CONNECT,
		MissionType_END,
	}

	public enum eMissionTypeDetail_1
	{
		MissionTypeDetail_1_NONE,
		MissionTypeDetail_1_HIT_1B,
		MissionTypeDetail_1_HIT_2B,
		MissionTypeDetail_1_HIT_3B,
		MissionTypeDetail_1_HIT,
		MissionTypeDetail_1_BUNT_HIT,
		MissionTypeDetail_1_SOLO_HOMERUN,
		MissionTypeDetail_1_2RUN_HOMERUN,
		MissionTypeDetail_1_3RUN_HOMERUN,
		MissionTypeDetail_1_GRANDSLAM_HOMERUN,
		MissionTypeDetail_1_HOMERUN,
		MissionTypeDetail_1_DOUBLE_PLAY,
		MissionTypeDetail_1_TRIPLE_PLAY,
		MissionTypeDetail_1_SF,
		MissionTypeDetail_1_STEAL_2B,
		MissionTypeDetail_1_STEAL_3B,
		MissionTypeDetail_1_SO,
		MissionTypeDetail_1_PITCH_COUNT,
		MissionTypeDetail_1_GROUND_BALL,
		MissionTypeDetail_1_FLY_BALL,
		MissionTypeDetail_1_ERROR,
		MissionTypeDetail_1_BATTER_R,
		MissionTypeDetail_1_RBI,
		MissionTypeDetail_1_PITCHER_R,
		MissionTypeDetail_1_STARTER_R,
		MissionTypeDetail_1_RELIEF_R,
		MissionTypeDetail_1_HOLD,
		MissionTypeDetail_1_SAVE,
		MissionTypeDetail_1_WIN,
		MissionTypeDetail_1_LOSE,
		MissionTypeDetail_1_EXHIBITION_WIN,
		MissionTypeDetail_1_3BALL_K,
		MissionTypeDetail_1_SUB_HR,
		MissionTypeDetail_1_STEAL_BASE,
		MissionTypeDetail_1_COMPLETE_GAME,
		MissionTypeDetail_1_130M_HR,
		/// <summary>
		/// 130M_HR is 35 and 3MAN_K is pinned to 0x25 (37), so 36 has no name. NOPOINT_3B and
		/// RECRUIT_HR follow at 38 and 39.
		/// </summary>
		MissionTypeDetail_1_3MAN_K = 0x25,
		MissionTypeDetail_1_NOPOINT_3B,
		MissionTypeDetail_1_RECRUIT_HR,
	}

	public enum eMissionTypeDetail_2
	{
		MissionTypeDetail_2_NONE,
		MissionTypeDetail_2_GET_ELITE_IN_30PACK,
		MissionTypeDetail_2_GET_RARE_IN_30PACK,
		MissionTypeDetail_2_GET_SPECIAL_IN_30PACK,
		MissionTypeDetail_2_GET_RARE_IN_3PACK,
		MissionTypeDetail_2_GET_SPECIAL_IN_3PACK,
		MissionTypeDetail_2_GET_RARE_IN_RECYCLE_RARE,
		MissionTypeDetail_2_GET_SPECIAL_IN_RECYCLE_RARE,
		MissionTypeDetail_2_GET_NORMAL_IN_RECYCLE_RARE,
		MissionTypeDetail_2_GET_RARE_IN_RECYCLE_SPECIAL,
		MissionTypeDetail_2_GET_SPECIAL_IN_RECYCLE_SPECIAL,
		MissionTypeDetail_2_GET_NORMAL_IN_RECYCLE_SPECIAL,
		MissionTypeDetail_2_GET_RARE_IN_RECYCLE_NORMAL,
		MissionTypeDetail_2_GET_SPECIAL_IN_RECYCLE_NORMAL,
		MissionTypeDetail_2_GET_NORMAL_IN_RECYCLE_NORMAL,
		MissionTypeDetail_2_SELL_ELITE_AT_TRADE,
		MissionTypeDetail_2_SELL_RARE_AT_TRADE,
		MissionTypeDetail_2_SELL_SPECIAL_AT_TRADE,
		MissionTypeDetail_2_SELL_NORMAL_AT_TRADE,
		MissionTypeDetail_2_BUY_ELITE_AT_TRADE,
		MissionTypeDetail_2_BUY_RARE_AT_TRADE,
		MissionTypeDetail_2_BUY_SPECIAL_AT_TRADE,
		MissionTypeDetail_2_BUY_NORMAL_AT_TRADE,
		MissionTypeDetail_2_GET_SPECIAL_AT_GAME,
		MissionTypeDetail_2_KBOCARD_OWNED,
		MissionTypeDetail_2_MLBCARD_OWNED,
		MissionTypeDetail_2_BATTERCARD_OWNED,
		MissionTypeDetail_2_PITCHERCARD_OWNED,
		MissionTypeDetail_2_RARECARD_OWNED,
		MissionTypeDetail_2_SPECIALCARD_OWNED,
		MissionTypeDetail_2_NORMALCARD_OWNED,
		MissionTypeDetail_2_BUY_30PACK_AT_SHOP,
	}

	public enum eMissionTypeDetail_3
	{
		MissionTypeDetail_3_NONE,
		MissionTypeDetail_3_MATCH_PLAY,
		MissionTypeDetail_3_SOLO_MATCH,
		MissionTypeDetail_3_MULTI_MATCH,
		MissionTypeDetail_3_CONN_TIME,
	}

	public enum eMissionTypeDetail_4
	{
		MissionTypeDetail_4_NONE,
		MissionTypeDetail_4_CONNECT,
		MissionTypeDetail_4_REG_DECK,
		MissionTypeDetail_4_REG_MINOR,
		MissionTypeDetail_4_WATCH_BROADCAST,
	}

	/// <summary>
	/// There is no NONE member, so BUY_SHOP is 0 and is the default. The twenty reasons take 0 to
	/// 19, and MAX, at 20, equals their count.
	/// </summary>
	public enum eMoneyReason
	{
		MoneyReason_BUY_SHOP,
		MoneyReason_AFTER_GAME,
		MoneyReason_GIVE_EXCHANGE,
		MoneyReason_SIGN_AFTER,
		MoneyReason_GIFT_RECV,
		MoneyReason_EVENT_PCBANG,
		MoneyReason_OP_GIFT,
		MoneyReason_CASH_BONUS_MONEY,
		MoneyReason_PYRAMID_EVENT,
		MoneyReason_SURPRISE_BOX,
		MoneyReason_TOURNAMENT_CREATE,
		MoneyReason_TOURNAMENT_RETURN,
		MoneyReason_SINGLE_SAVE,
		MoneyReason_ENCHANT,
		MoneyReason_CLUB,
		MoneyReason_WEEKLYPT,
		MoneyReason_PROSPECT,
		MoneyReason_BATTLE,
		MoneyReason_DERBY,
		MoneyReason_DAILY_PICKUP,
		MoneyReason_MAX,
	}

	/// <summary>
	/// Steps count up from NONE (0) to CLEAR (22) with no gaps, so numeric order matches
	/// declaration order and two steps can be compared with &lt; or &gt;.
	/// </summary>
	public enum eNEWTutorialStep
	{
		NEWTUTORIAL_STEP_NONE,
		NEWTUTORIAL_STEP_TUTORIAL_READY,
		NEWTUTORIAL_STEP_TUTORIAL_START,
		NEWTUTORIAL_STEP_TUTORIAL_END,
		NEWTUTORIAL_STEP_MISSON_NOTICE_START,
		NEWTUTORIAL_STEP_MISSON_NOTICE_STEP_1,
		NEWTUTORIAL_STEP_MISSON_NOTICE_STEP_2,
		NEWTUTORIAL_STEP_MISSON_NOTICE_STEP_3,
		NEWTUTORIAL_STEP_MISSON_NOTICE_END,
		NEWTUTORIAL_STEP_SINGLE_PLAY_START,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_1,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_2,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_3,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_4,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_5,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_6,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_7,
		NEWTUTORIAL_STEP_SINGLE_PLAY_STEP_8,
		NEWTUTORIAL_STEP_SINGLE_PLAY_END,
		NEWTUTORIAL_STEP_SINGLE_PLAY_REWARD_START,
		NEWTUTORIAL_STEP_SINGLE_PLAY_REWARD_STEP1,
		NEWTUTORIAL_STEP_SINGLE_PLAY_REWARD_END,
		NEWTUTORIAL_STEP_CLEAR,
	}

	public enum eNPCMatchType
	{
		MATCH_NONE,
		MATCH_EXHIBITION,
		MATCH_COM,
	}

	/// <summary>
	/// Post is 0, so an unset eOption reads as Post.
	/// </summary>
	public enum eOption
	{
		Post,
		Delete,
		Get,
		Put,
	}

	public enum eOut
	{
		OUT_NONE,
		OUT_FLYOUT,
		OUT_FORCEOUT,
		OUT_TAGOUT,
		OUT_STEALOUT,
		OUT_STRIKEOUT,
	}

	public enum ePackOfCardGroup
	{
		NONE,
		Player,
		Spell,
		Item,
		Cash,
		Mixed,
		Staff,
		FixedPlayer,
		FixedLeague,
	}

	/// <summary>
	/// DH is 1, so C is 2, 1B is 3 and so on up to P at 10. END and MAX both equal 11.
	/// </summary>
	public enum ePackOfCardPosition
	{
		PackOfCardPosition_NONE,
		PackOfCardPosition_DH,
		PackOfCardPosition_C,
		PackOfCardPosition_1B,
		PackOfCardPosition_2B,
		PackOfCardPosition_3B,
		PackOfCardPosition_SS,
		PackOfCardPosition_LF,
		PackOfCardPosition_CF,
		PackOfCardPosition_RF,
		PackOfCardPosition_P,
		PackOfCardPosition_END,
		PackOfCardPosition_MAX = PackOfCardPosition_END,
	}

	public enum ePitcherPT
	{
		PitcherPT_NONE,
		PitcherPT_groupW,
		PitcherPT_groupA,
		PitcherPT_groupD,
		PitcherPT_groupC,
		PitcherPT_groupZ,
		PitcherPT_groupX,
		PitcherPT_groupF,
	}

	/// <summary>
	/// Seventeen members are numbered 0 to 16 with no gaps, so an array indexed by them needs 17
	/// slots.
	/// </summary>
	public enum ePitcherRecordIndex
	{
		RecIdx_PITCHER_GAME,
		RecIdx_PITCHER_IP,
		RecIdx_PITCHER_ERA,
		RecIdx_PITCHER_W,
		RecIdx_PITCHER_L,
		RecIdx_PITCHER_HLD,
		RecIdx_PITCHER_SV,
		RecIdx_PITCHER_K,
		RecIdx_PITCHER_WPCT,
		RecIdx_PITCHER_ER,
		RecIdx_PITCHER_HR,
		RecIdx_PITCHER_BB,
		RecIdx_PITCHER_HBP,
		RecIdx_PITCHER_H,
		RecIdx_PITCHER_HPCT,
		RecIdx_PITCHER_OBA,
		RecIdx_PITCHER_WHIP,
	}

	public enum ePlayerCardValidThru
	{
		PlayerCardValidThru_30DAYS,
		PlayerCardValidThru_7DAYS,
		PlayerCardValidThru_END,
	}

	/// <summary>
	/// P is 0 here, unlike in ePackOfCardPosition: C is 1 in this enum but 2 there. A cast between
	/// the two enums therefore does not keep the position, and converting needs a member-by-member
	/// mapping.
	/// </summary>
	public enum ePosition
	{
		POS_P,
		POS_C,
		POS_1B,
		POS_2B,
		POS_3B,
		POS_SS,
		POS_LF,
		POS_CF,
		POS_RF,
		POS_MAX,
		/// <summary>
		/// DH is 10, after MAX (9), so a loop from POS_P while below POS_MAX covers P through RF (0
		/// to 8) and leaves DH out. NOT_DEFINED is pinned to 0x63 (99).
		/// </summary>
		POS_DH,
		POS_NOT_DEFINED = 0x63,
	}

	/// <summary>
	/// Members count on from NONE (0) with no gaps to GROUP_S_PITCH at 41. The six WEATHER penalty
	/// members take 29 to 34, and the six WEATHER bonus-up members take 35 to 40.
	/// </summary>
	public enum ePotentialCharacter
	{
		POTEN_CHAR_NONE,
		POTEN_CHAR_HIT_PROB_UP,
		POTEN_CHAR_CON_BONUS,
		POTEN_CHAR_POW_BONUS,
		POTEN_CHAR_MOV_UP,
		POTEN_CHAR_MOV_DN,
		POTEN_CHAR_HIT_SPEED_FIX,
		POTEN_CHAR_HIT_ANGLE_FIX,
		POTEN_CHAR_HIT_BALL_FIX,
		POTEN_CHAR_PENALTY_DN,
		POTEN_CHAR_LEAD_RANGE_UP,
		POTEN_CHAR_STEAL_SPEED_UP,
		POTEN_CHAR_RUNNER_ABIL_UP,
		POTEN_CHAR_QUICK_TURN,
		POTEN_CHAR_QUICK_STAND,
		POTEN_CHAR_STAND_THROW_UP,
		POTEN_CHAR_QUICK_MOTION,
		POTEN_CHAR_DEF_RANGE_UP,
		POTEN_CHAR_DEF_HEIGHT_UP,
		POTEN_CHAR_STAMINA_CONSUME_DN,
		POTEN_CHAR_STAMINA_RECOVER_UP,
		POTEN_CHAR_PITCHER_ABIL_UP,
		POTEN_CHAR_WEATHER_SPECIAL,
		POTEN_CHAR_WEATHER_EXTRA_BONUS,
		POTEN_CHAR_DEF_THROW_UP,
		POTEN_CHAR_OPP_ANALY,
		POTEN_CHAR_CHANGE_CNT,
		POTEN_CHAR_ERR_PROB_DN,
		POTEN_CHAR_ABIL_UP_STAMINA_CONSUME_DN,
		POTEN_CHAR_WEATHER_ALL_PENALTY_DN,
		POTEN_CHAR_WEATHER_POW_PENALTY_DN,
		POTEN_CHAR_WEATHER_CON_PENALTY_DN,
		POTEN_CHAR_WEATHER_SPD_PENALTY_DN,
		POTEN_CHAR_WEATHER_THR_PENALTY_DN,
		POTEN_CHAR_WEATHER_DEF_PENALTY_DN,
		POTEN_CHAR_WEATHER_ALL_BONUS_UP,
		POTEN_CHAR_WEATHER_SUNNY_BONUS_UP,
		POTEN_CHAR_WEATHER_CLOUDY_BONUS_UP,
		POTEN_CHAR_WEATHER_SNOW_BONUS_UP,
		POTEN_CHAR_WEATHER_RAIN_BONUS_UP,
		POTEN_CHAR_WEATHER_DONTCARE_BONUS_UP,
		POTEN_CHAR_GROUP_S_PITCH,
	}

	public enum ePotentialGroup
	{
		POTEN_GROUP_NONE,
		POTEN_GROUP_ABIL_CHANGE,
		POTEN_GROUP_PASSIVE,
		POTEN_GROUP_MOVMENT,
		POTEN_GROUP_HIT_BONUS,
		POTEN_GROUP_ETC,
	}
}
