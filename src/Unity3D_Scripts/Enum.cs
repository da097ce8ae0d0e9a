/*
 * Numeric codes for session states, card attributes, record scoring and slot numbering. Most enums
 * start with a NONE of 0 and end with an END one past the last regular member, so END works as a
 * count or an exclusive bound. A few declare members after END, such as eCalcType, eCardLeague,
 * eCardPosition and eCardRealLeague, and a check that stops at END misses those members. The three
 * slot enums split one number line with no overlap: deck slots 0–235 with 255 for out of roster,
 * paid slots 256–511, and inventory slots 512–711 with 999 for out of roster.
 */
namespace MaGuPacketLib.Enum
{
	/// <summary>
	/// Declaration order fixes the values: LOBBY 0, WAIT 1, PLAY 2, DECK 3, and so on up to
	/// MAIN_WAIT_MOVE_CHANNEL at 19. PCIN restarts at 100, so PCOUT is 101 and WEBIN 102. Inserting
	/// a member before PCIN shifts every later value below 100.
	/// </summary>
	public enum UserSessionState
	{
		// ${PC, lRoomIndex==0}ой ${LOBBY} <-> ${WAIT, lRoomIndex!=0} <-> ${PLAY}
		LOBBY	= 0,	///< Ц╕╝И╝ЅўсКеJoinChannel├Ё▓ф▓м), aPrevState == PLAYой╝ Aй╧Ё╘ LOBBYй╥ ▒Ф кєСЩПбРПЄПъ
		WAIT,
		PLAY,

		// ${PC}
		DECK,		///< Ц╕╝И╝ЅўсКеCARD_SHOP3_C2S[M_DECKINFO]├Ё▓ф▓м), aPrevState == LOBBYой╝ Aй╧Ё╘ DECKй╥ ▓≈░ф╝УпОўсКеLOBBYё╥ ▒Ф кєСЩПбРПЄПъояКх-(C)В│Рїё╕
		SHOP,
		RECORD,
		GIFT,
		TRANSFER,
		SINGLE,
		SINGLE_REWARD,
		FIND_MATCH,		// PCzis Matchmaking In Lobby state ;
		BATTLE_MODE,	///< ╞Й║ ИЬЅё#рйЁфСўсКеўс░о└╪Дў ┐╙╝Хас╗СпОўсКеў╞Й║ Deck ╝т╝Х day328
		BATTLE_DECK,
		MAIN_READY,
		MAIN_RECREATING,
		MAIN_RENAMING,
		MAIN_WAIT_RESPONSE_CHANNEL,		///< PDK ▒Ц╩ЬるЇйЄЇГё╤╗ДЇдИ╫╝Ы
		MAIN_TRANSFER,
		MAIN_PLAY,
		MAIN_WAIT_MOVE_CHANNEL,			///< PMR ▒Ц╩ЬСў░Ыё╡◊μЈ╓╒ж╙╣ЄМЇг╡иЅеьоВёЗноЄ╞Ц╩Ь▒Ыё╡лК╢РюЄ╬Ц╩Ь▒Ыё╡╦°╦╣кэбШа╢╜╫Вё

		// Web├цЁц▒в╝З Дф╛р ╥╫╝╖╠ы▓ф@2008.10.16
		PCIN	= 100,	// PC█╫рХ хРКЦ ╝ц╝Т╔Э╝Г (PC Client НЇно ╚н╝Ч)
		PCOUT,
		WEBIN
	}

	public enum eAuthType
	{
		DevAuth,
		FenretoAuth,
		Cayenne
	}


	public enum BatterPT
	{
		BatterPT_NONE,
		BatterPT_POW,
		BatterPT_CON,
		BatterPT_SPD,
		BatterPT_THR,
		BatterPT_DEF
	}

	/// <summary>
	/// BUDDY_TYPE_MAX is 2, the count of the types declared before it.
	/// </summary>
	public enum BuddyType
	{
		BUDDY_TYPE_FRIEND,
		BUDDY_TYPE_ENEMY,
		BUDDY_TYPE_MAX
	}

	/// <summary>
	/// These are point amounts, not distinct codes. BHIT, STEAL, BBB, HOLD and K are all 1, RBI and
	/// WIN are both 3, SO, PBB and PHIT are all -1, and LOSE and ER are both -2. Enum.ToString on a
	/// cast number cannot tell such members apart, and a switch with two equal-valued cases does
	/// not compile.
	/// </summary>
	public enum RecordPoint
	{
		POINT_NONE	= 0,
		POINT_RBI	= 3,
		POINT_BHIT	= 1,
		POINT_STEAL	= 1,
		POINT_BBB	= 1,
		POINT_SO	= -1,
		POINT_WIN	= 3,
		POINT_HOLD	= 1,
		POINT_SAVE	= 2,
		POINT_K		= 1,
		POINT_LOSE	= -2,
		POINT_PBB	= -1,
		POINT_ER	= -2,
		POINT_PHIT	= -1
	}

	public enum eBallJudge
	{
		JUDGE_NONE,
		JUDGE_STRIKE,
		JUDGE_BALL,
		JUDGE_STRIKE_OUT,
		JUDGE_BASE_ON_BALLS,
		JUDGE_HIT_BY_PITCH,
		JUDGE_HIT_STRIKE,
		JUDGE_HIT_BALL
	}

	/// <summary>
	/// Each member is a separate bit (1, 2, 4, 8), so several boosts fit in one value. For example,
	/// POINT with DOUBLE is 1 | 4 = 5.
	/// </summary>
	public enum eBoostItem
	{
		BOOST_POINT		= 1 << 0,
		BOOST_GUNY		= 1 << 1,
		BOOST_DOUBLE	= 1 << 2,	// double point
		BOOST_POTENTIAL	= 1 << 3	// potential
	}
	
	/// <summary>
	/// Numbering is zero-based, from AVG at 0 to E at 16, which gives 17 members. Inserting a
	/// member renumbers every member after it.
	/// </summary>
	public enum eBatterRecordIndex
	{
		RecIdx_BATTER_AVG,
		RecIdx_BATTER_TPA,
		RecIdx_BATTER_H,
		RecIdx_BATTER_HR,
		RecIdx_BATTER_RBI,
		RecIdx_BATTER_R,
		RecIdx_BATTER_BB,
		RecIdx_BATTER_HBP,
		RecIdx_BATTER_SO,
		RecIdx_BATTER_OBP,
		RecIdx_BATTER_SLGP,
		RecIdx_BATTER_OPS,
		RecIdx_BATTER_AVGSP,
		RecIdx_BATTER_SB,
		RecIdx_BATTER_SBP,
		RecIdx_BATTER_CSP,
		RecIdx_BATTER_E
	}

	public enum eBattleChance
	{
		BattleChance_NONE,
		BattleChance_GOLDEN_BALL,
		BattleChance_ITEM_CHANCE
	}

	/// <summary>
	/// MAXBASE is 3, the same value as THIRDBASE, so it is the highest base index and not the
	/// number of bases.
	/// </summary>
	public enum Base
	{
		HOMEBASE,
		FIRSTBASE,
		SECONDBASE,
		THIRDBASE,
		MAXBASE = 3
	}

	/// <summary>
	/// CalcType_END is 3, but CALC_AFTER follows it as 4.
	/// </summary>
	public enum eCalcType
	{
		CalcType_NONE = 0,
		CalcType_SIMULATE,
		CalcType_CREATE,
		CalcType_END,
		CalcType_CALC_AFTER
	}

	// ░╗╜┼/╟╧щхэвш мД╝ё
	public enum eBlockTerm
	{
		BlockTerm_NONE = 0,

		BlockTerm_3DAYS,
		BlockTerm_7DAYS,
		BlockTerm_15DAYS,
		BlockTerm_INFINITY,
		BlockTerm_WARNING,	// Ё╕┐╘фн только х╕м╨╣т░н
	
		/// <summary>
		/// END is fixed at 6, one past WARNING at 5. The terms run 3DAYS 1, 7DAYS 2, 15DAYS 3 and
		/// INFINITY 4, so a new term inserted before END would collide with it.
		/// </summary>
		BlockTerm_END = 6	// ╪РабЁ╫Ёщ ╝ЁцЁ╘╠╦Ф
	}

	/// <summary>
	/// Numbering starts at 1, so 0 names no operation.
	/// </summary>
	public enum eBlockChatOperation
	{
		BlockChat = 1,
		AcceptChat,		///< ░╗╜┼
		BlockGift,
	}

	public enum eBlockedReason
	{
		BlockedReason_NONE = 0,

		BlockedReason_CASH_TRADE,
		BlockedReason_BUG_ABUSE,
		BlockedReason_BUG_USAGE,
		BlockedReason_OP_IMPERSONATION,
		BlockedReason_INAPPROPRIATE_TEAM_NAME,
		BlockedReason_COMMERCIAL_ACTIVITY,
		BlockedReason_SWEARING,
		BlockedReason_BOTHERING,
		BlockedReason_OBSTRUCTION,
		BlockedReason_ILLEGAL_PROGRAM,
		BlockedReason_RUMORING,
		BlockedReason_ACCOUNT_CHEAT,
		BlockedReason_ACCOUNT_CHEAT_SUSPECT,
		
		/// <summary>
		/// END is fixed at 14, one past ACCOUNT_CHEAT_SUSPECT at 13, so a reason inserted above it
		/// would share the value 14.
		/// </summary>
		BlockedReason_END = 14,

		/// <summary>
		/// Each W_ member equals its plain reason plus 50. CASH_TRADE 1 becomes 51 and
		/// ACCOUNT_CHEAT_SUSPECT 13 becomes 63, so W_END is 64. The offset holds only while both
		/// groups list the same reasons in the same order.
		/// </summary>
		BlockedReason_W_START = 51,
		
		BlockedReason_W_CASH_TRADE = BlockedReason_W_START,
		BlockedReason_W_BUG_ABUSE,
		BlockedReason_W_BUG_USAGE,
		BlockedReason_W_OP_IMPERSONATION,
		BlockedReason_W_INAPPROPRIATE_TEAM_NAME,
		BlockedReason_W_COMMERCIAL_ACTIVITY,
		BlockedReason_W_SWEARING,
		BlockedReason_W_BOTHERING,
		BlockedReason_W_OBSTRUCTION,
		BlockedReason_W_ILLEGAL_PROGRAM,
		BlockedReason_W_RUMORING,
		BlockedReason_W_ACCOUNT_CHEAT,
		BlockedReason_W_ACCOUNT_CHEAT_SUSPECT,

		BlockedReason_W_END
	}

	// XSD (lcs:game=xsd.cards.card.BatterModel.PositionVarieties.PositionVariety)
	public enum eCardBats
	{
		CardBats_NONE	= 0,
		CardBats_RIGHT,
		CardBats_LEFT,
		CardBats_SWITCH,
		CardBats_RIGHTOVER,
		CardBats_RIGHTSIDE,
		CardBats_RIGHTUNDER,
		CardBats_LEFTOVER,
		CardBats_LEFTSIDE,
		CardBats_LEFTUNDER,
		CardBats_END
	}

	public enum eCardChangeType
	{
		CardChangeType_NONE,
		CardChangeType_BATTER,
		CardChangeType_PITCHER,
		CardChangeType_POSITION,
	}

	/// <summary>
	/// Values are set explicitly and do not follow declaration order. None is 0, and VeryLow 1
	/// rises to VeryHigh 5.
	/// </summary>
	public enum eCardCondition
	{
		CardCondition_VeryHigh	= 5,
		CardCondition_High		= 4,
		CardCondition_Normal	= 3,
		CardCondition_Low		= 2,
		CardCondition_VeryLow	= 1,
		CardCondition_None		= 0
	}

	public enum eCardDecade
	{
		CardDecade_NONE = 0,

		CardDecade_80,
		CardDecade_90,
		CardDecade_00,
		CardDecade_10,

		CardDecade_END
	}

	/// <summary>
	/// Each block begins one after the previous block's end, so changing any size moves every later
	/// slot. Traced: batter 0–48, pitcher 49–76, S block 77–94, items 95–118, first staff 119–125,
	/// second set 126–153, third set 154–194, staff two and three 195–208, R staff 209–235.
	/// </summary>
	public enum eCardDeckSlot
	{
		CardDeckSlot_BEGIN = 0,

		CardDeckSlot_B_BEGIN = 0,		// Ё╘Ц╜ ╝фп╝
		CardDeckSlot_B_R_BEGIN = 0,		// Ё╘Ц╜ ╝фп╝ (╘рцЁ╘Ф) - 9 x1
		CardDeckSlot_B_R_END = 8,
		CardDeckSlot_B_S_BEGIN = CardDeckSlot_B_R_END + 1,	// Ё╘Ц╜ ╝фп╝ (╘бЁц╤Ф) - 9 x2
		/// <summary>
		/// B_S spans 9 to 35 (9 + 27 - 1). END_FREE stops at 26, so 9–26 are the free part and
		/// 27–35 lie past it.
		/// </summary>
		CardDeckSlot_B_S_END_FREE = 26,
		CardDeckSlot_B_S_END = CardDeckSlot_B_S_BEGIN + 9 + 9 + 9 - 1,	// 35;
		/// <summary>
		/// B_R2 is 36–44. B_END adds four more slots, giving 48, so 45–48 have no named sub-range.
		/// </summary>
		CardDeckSlot_B_R2_BEGIN = CardDeckSlot_B_S_END + 1,	// Ё╘Ц╜ ╝фп╝ (╘рцЁ╘Ф) - 9 x2
		CardDeckSlot_B_R2_END = CardDeckSlot_B_R2_BEGIN + 9 - 1,	// 44;
		CardDeckSlot_B_END = CardDeckSlot_B_R2_END + 4,

		/// <summary>
		/// Pitcher slots: S2 49–53, S 54–58 and RC 59–76. RC_END_FREE at 67 closes the first nine
		/// RC slots.
		/// </summary>
		CardDeckSlot_P_BEGIN = CardDeckSlot_B_END + 1,	// └╨кФё╛рЄё╥
		CardDeckSlot_P_S2_BEGIN = CardDeckSlot_P_BEGIN,	// └╨кФё╛рЄё╥ (шялЄш╒)
		CardDeckSlot_P_S2_END = CardDeckSlot_P_S2_BEGIN + 5 - 1,
		CardDeckSlot_P_S_BEGIN = CardDeckSlot_P_S2_END + 1,	// └╨кФё╛рЄё╥ (мЖ╝╓)
		CardDeckSlot_P_S_END = CardDeckSlot_P_S_BEGIN + 5 - 1,
		CardDeckSlot_P_RC_BEGIN = CardDeckSlot_P_S_END + 1,
		CardDeckSlot_P_RC_END_FREE = CardDeckSlot_P_RC_BEGIN + 9 - 1,
		CardDeckSlot_P_RC_END = CardDeckSlot_P_RC_BEGIN + 9 + 9 - 1,
		CardDeckSlot_P_END = CardDeckSlot_P_RC_END,

		CardDeckSlot_S_BEGIN = CardDeckSlot_P_END + 1,	// ░▄╛р
		CardDeckSlot_S_END = CardDeckSlot_S_BEGIN + 18 - 1,
		
		/// <summary>
		/// Normal items take 95–100, SP items 101–106, LADDER 107–112 and D 113–118. I_END shares
		/// 118 with D_END, so it covers all four groups.
		/// </summary>
		CardDeckSlot_I_BEGIN = CardDeckSlot_S_END + 1,	// └ч╟Ы((3)Н╜╟н)
		CardDeckSlot_I_N_BEGIN = CardDeckSlot_I_BEGIN,	// └ч╟Ы - Ё╤╬⌠
		CardDeckSlot_I_GLOVES = CardDeckSlot_I_BEGIN,
		CardDeckSlot_I_BATTING_GLOVES = CardDeckSlot_I_BEGIN + 1,
		CardDeckSlot_I_UNIFORM = CardDeckSlot_I_BEGIN + 2,
		CardDeckSlot_I_BALL = CardDeckSlot_I_BEGIN + 3,
		CardDeckSlot_I_BAT = CardDeckSlot_I_BEGIN + 4,
		CardDeckSlot_I_SHOES = CardDeckSlot_I_BEGIN + 5,
		CardDeckSlot_I_N_END = CardDeckSlot_I_SHOES,	// 100
		CardDeckSlot_I_SP_BEGIN = CardDeckSlot_I_N_END + 1,	// └ч╟Ы - ╣ЄЁ▒
		CardDeckSlot_I_GOGGLES = CardDeckSlot_I_SP_BEGIN,	// Ё╔Ц╜!!
		CardDeckSlot_I_NECKLACE = CardDeckSlot_I_SP_BEGIN + 1,
		CardDeckSlot_I_EARRING = CardDeckSlot_I_SP_BEGIN + 2,
		CardDeckSlot_I_ELBOW_BAND = CardDeckSlot_I_SP_BEGIN + 3,
		CardDeckSlot_I_WRIST_BAND = CardDeckSlot_I_SP_BEGIN + 4,
		CardDeckSlot_I_LEG_GUARD = CardDeckSlot_I_SP_BEGIN + 5,
		CardDeckSlot_I_SP_END = CardDeckSlot_I_LEG_GUARD,	// 106
	
		CardDeckSlot_LADDER_BEGIN = CardDeckSlot_I_SP_END + 1,	// └ч╟Ы - ╜╫╝╖╠ы
		CardDeckSlot_LADDER_GLOVES = CardDeckSlot_LADDER_BEGIN,
		CardDeckSlot_LADDER_BATTING_GLOVES = CardDeckSlot_LADDER_BEGIN + 1,
		CardDeckSlot_LADDER_UNIFORM = CardDeckSlot_LADDER_BEGIN + 2,
		CardDeckSlot_LADDER_BALL = CardDeckSlot_LADDER_BEGIN + 3,
		CardDeckSlot_LADDER_BAT = CardDeckSlot_LADDER_BEGIN + 4,
		CardDeckSlot_LADDER_SHOES = CardDeckSlot_LADDER_BEGIN + 5,
		CardDeckSlot_LADDER_END = CardDeckSlot_LADDER_SHOES,	// 112
		
		CardDeckSlot_D_BEGIN = CardDeckSlot_LADDER_END + 1,		// └ч╟Ы - ░шоќФйСЯ
		CardDeckSlot_D_GLOVES = CardDeckSlot_D_BEGIN,
		CardDeckSlot_D_BATTING_GLOVES = CardDeckSlot_D_BEGIN + 1,
		CardDeckSlot_D_UNIFORM = CardDeckSlot_D_BEGIN + 2,
		CardDeckSlot_D_BALL = CardDeckSlot_D_BEGIN + 3,
		CardDeckSlot_D_BAT = CardDeckSlot_D_BEGIN + 4,
		CardDeckSlot_D_SHOES = CardDeckSlot_D_BEGIN + 5,
		CardDeckSlot_D_END = CardDeckSlot_D_SHOES,		// 118
		CardDeckSlot_I_END = CardDeckSlot_D_SHOES,		// 118
		
		/// <summary>
		/// The first staff block runs 119–125. The HD member is spelled CardDeckslot with a
		/// lower-case s here and in block two, so a search must match that spelling.
		/// </summary>
		CardDeckSlot_STAFF1_S_BEGIN = CardDeckSlot_I_END + 1,	// └ф╫Ы╝╛м╨
		CardDeckSlot_STAFF1_S_MANAGER = CardDeckSlot_STAFF1_S_BEGIN,	// ░н├╝
		CardDeckslot_STAFF1_S_HD = CardDeckSlot_STAFF1_S_MANAGER + 1, // HD
		CardDeckSlot_STAFF1_S_HC = CardDeckslot_STAFF1_S_HD + 1, // HC
		CardDeckSlot_STAFF1_S_BC = CardDeckSlot_STAFF1_S_HC + 1, // BC
		CardDeckSlot_STAFF1_S_PC = CardDeckSlot_STAFF1_S_BC + 1, // PC
		CardDeckSlot_STAFF1_S_DC = CardDeckSlot_STAFF1_S_PC + 1, // DC
		CardDeckSlot_STAFF1_S_CHEERGIRL = CardDeckSlot_STAFF1_S_DC + 1, //└■╝╝╝╨й╩¤═h
		CardDeckSlot_STAFF1_S_END = CardDeckSlot_STAFF1_S_CHEERGIRL,	// 125
		
		/// <summary>
		/// Second-set sizes come from the first set's free ranges. B_S2 is 126–143 (18 slots),
		/// P_RC2 is 144–152 (9 slots), and 2ND_END is P_RC2_END + 1 = 153.
		/// </summary>
		CardDeckSlot_2ND_BEGIN = CardDeckSlot_STAFF1_S_END + 1,	// ║Кё╕
		CardDeckSlot_B_S2_BEGIN = CardDeckSlot_2ND_BEGIN,	// Ё╘Ц╜ ╝фп╝ (╘бЁц╤Ф)
		CardDeckSlot_B_S2_END = CardDeckSlot_B_S2_BEGIN + (CardDeckSlot_B_S_END_FREE - CardDeckSlot_B_S_BEGIN + 1) - 1,
		CardDeckSlot_P_RC2_BEGIN = CardDeckSlot_B_S2_END + 1,
		CardDeckSlot_P_RC2_END = CardDeckSlot_P_RC2_BEGIN + (CardDeckSlot_P_RC_END_FREE - CardDeckSlot_P_RC_BEGIN + 1) - 1,
		CardDeckSlot_2ND_END = CardDeckSlot_P_RC2_END + 1,
		
		/// <summary>
		/// The third set starts at 154. B_R3 is 154–162, B_S3 163–180, P_S3 181–185 and P_RC3
		/// 186–194, each sized from a first-set range.
		/// </summary>
		CardDeckSlot_3RD_BEGIN = CardDeckSlot_2ND_END + 1,	// ^jНЇI
		CardDeckSlot_B3_BEGIN = CardDeckSlot_3RD_BEGIN,		// Ё╘Ц╜ ╝фп╝

		CardDeckSlot_B_R3_BEGIN = CardDeckSlot_B3_BEGIN,		// Ё╘Ц╜ ╝фп╝ (╘рцЁ╘Ф)
		CardDeckSlot_B_R3_END = CardDeckSlot_B_R3_BEGIN + (CardDeckSlot_B_R_END - CardDeckSlot_B_R_BEGIN + 1) - 1,
		CardDeckSlot_B_S3_BEGIN = CardDeckSlot_B_R3_END + 1,	// Ё╘Ц╜ ╝фп╝ (╘бЁц╤Ф)
		CardDeckSlot_B_S3_END = CardDeckSlot_B_S3_BEGIN + (CardDeckSlot_B_S_END_FREE - CardDeckSlot_B_S_BEGIN + 1) - 1,
		CardDeckSlot_B3_END = CardDeckSlot_B_S3_END,
		CardDeckSlot_P3_BEGIN = CardDeckSlot_B_S3_END + 1,	// └╨кФё╛рЄё╥
		CardDeckSlot_P_S3_BEGIN = CardDeckSlot_P3_BEGIN,	// └╨кФё╛рЄё╥ (мЖ╝╓)
		CardDeckSlot_P_S3_END = CardDeckSlot_P_S3_BEGIN + (CardDeckSlot_P_S_END - CardDeckSlot_P_S_BEGIN + 1) - 1,
		CardDeckSlot_P_RC3_BEGIN = CardDeckSlot_P_S3_END + 1,
		CardDeckSlot_P_RC3_END = CardDeckSlot_P_RC3_BEGIN + (CardDeckSlot_P_RC_END_FREE - CardDeckSlot_P_RC_BEGIN + 1) - 1,
		CardDeckSlot_P3_END = CardDeckSlot_P_RC3_END,
		CardDeckSlot_3RD_END = CardDeckSlot_P3_END,
		
		CardDeckSlot_STAFF2_S_BEGIN = CardDeckSlot_3RD_END + 1,	// ║Кё╕ш╒╝╛м╨
		CardDeckSlot_STAFF2_S_MANAGER = CardDeckSlot_STAFF2_S_BEGIN,	// ░н├╝
		CardDeckslot_STAFF2_S_HD = CardDeckSlot_STAFF2_S_MANAGER + 1, // HD
		CardDeckSlot_STAFF2_S_HC = CardDeckslot_STAFF2_S_HD + 1, // HC
		CardDeckSlot_STAFF2_S_BC = CardDeckSlot_STAFF2_S_HC + 1, // BC
		CardDeckSlot_STAFF2_S_PC = CardDeckSlot_STAFF2_S_BC + 1, // PC
		CardDeckSlot_STAFF2_S_DC = CardDeckSlot_STAFF2_S_PC + 1, // DC
		CardDeckSlot_STAFF2_S_CHEERGIRL = CardDeckSlot_STAFF2_S_DC + 1, //└■╝╝╝╨й╩¤═h
		CardDeckSlot_STAFF2_S_END = CardDeckSlot_STAFF2_S_CHEERGIRL,
		
		CardDeckSlot_STAFF3_S_BEGIN = CardDeckSlot_STAFF2_S_END + 1,	// ^jНЇI╝╛м╨
		CardDeckSlot_STAFF3_S_MANAGER = CardDeckSlot_STAFF3_S_BEGIN,	// ░н├╝
		CardDeckSlot_STAFF3_S_HD = CardDeckSlot_STAFF3_S_MANAGER + 1, // HD
		CardDeckSlot_STAFF3_S_HC = CardDeckSlot_STAFF3_S_HD + 1, // HC
		CardDeckSlot_STAFF3_S_BC = CardDeckSlot_STAFF3_S_HC + 1, // BC
		CardDeckSlot_STAFF3_S_PC = CardDeckSlot_STAFF3_S_BC + 1, // PC
		CardDeckSlot_STAFF3_S_DC = CardDeckSlot_STAFF3_S_PC + 1, // DC
		CardDeckSlot_STAFF3_S_CHEERGIRL = CardDeckSlot_STAFF3_S_DC + 1, //└■╝╝╝╨й╩¤═h
		CardDeckSlot_STAFF3_S_END = CardDeckSlot_STAFF3_S_CHEERGIRL,
		
		/// <summary>
		/// Each R block adds 8 to its begin, which gives nine slots: 209–217, 218–226 and 227–235.
		/// </summary>
		CardDeckSlot_STAFF1_R_BEGIN = CardDeckSlot_STAFF3_S_END + 1, //╟шйь╝╛м╨
		CardDeckSlot_STAFF1_R_END = CardDeckSlot_STAFF1_R_BEGIN + 8,
		CardDeckSlot_STAFF2_R_BEGIN = CardDeckSlot_STAFF1_R_END + 1,
		CardDeckSlot_STAFF2_R_END = CardDeckSlot_STAFF2_R_BEGIN + 8,
		CardDeckSlot_STAFF3_R_BEGIN = CardDeckSlot_STAFF2_R_END + 1,
		CardDeckSlot_STAFF3_R_END = CardDeckSlot_STAFF3_R_BEGIN + 8,
		CardDeckSlot_END = CardDeckSlot_STAFF3_R_END,			// 235
		/// <summary>
		/// MAX is 236, one past END. OUT_OF_ROSTER at 255 lies outside 0..MAX.
		/// </summary>
		CardDeckSlot_MAX = CardDeckSlot_END + 1,				// вц╟Ы дцёХ╠Ы

	    // ╠рготёпЁц╪РЁц┬Й╩╝ ╝╓╝г
		CardDeckSlot_OUT_OF_ROSTER = 255
	}

	public enum eCardEnchant
	{
		CardEnchant_NONE = 0,
		CardEnchant_MAX = 7,
		CardEnchant_END
	}

	/// <summary>
	/// Values are explicit and have gaps: 27–39 and 41–49 are unnamed. BLACK_7DAYS is 50 + 7 = 57,
	/// and END is 58.
	/// </summary>
	public enum eCardGrade
	{
		CardGrade_NONE			=  0,
		CardGrade_NORMAL		=  1,	// ╣╔ЁЇ
		CardGrade_SPECIAL		=  2,	// ╣ЄЁ▒
		CardGrade_RARE			=  3,	// ЁцмъаЄ
		CardGrade_ELITE			=  4,	// ╩Р╠тг§
		CardGrade_CHANGEABLE	=  5,	// нФ╝ж╪Р─ю
		CardGrade_PROMOTION		=  6,	// ╠рняг§╟ь
		CardGrade_BRONZE		=  7,	// ╣╨╚╕ 
		CardGrade_SILVER		=  8,	// ▒╕╠щ
		CardGrade_GOLD			=  9,	// м╫═На╥╕■
		CardGrade_ENTERTAINER	= 10,	// мЮ╚ё
		CardGrade_LEGEND		= 11,	// мДел
		CardGrade_LEGENDPROMOTION= 12,	// ╠рняг§╟ь
		CardGrade_REPLACE		= 13,	// ╠рняг§╟ь - лЖ╚еап╠ы╩╝ ╥╫╝╖╠ы
		CardGrade_LEGENDPROMOTION2 = 14,// ╠рняг§╟ь2
		CardGrade_LEGEND_7DAYS  = 15,	// ╝╠╡ 7└пйш▒÷
		CardGrade_ELITE_7DAYS	= 16,	// ┐ьйяйш▒÷
		CardGrade_SPECIAL_7DAYS	= 17,	// ╣ЄЁ▒7└пйш▒÷
		CardGrade_ROOKIE_PROSPECT	= 18,	// ╦╜▒╨(Рз├╫)
		CardGrade_BEST_PROSPECT		= 19,	// м ┬≥
		CardGrade_SUPER_PROSPECT	= 20,	// ╝╨┼л
		CardGrade_SPECIAL_LIVE		= 21,	// ╣ЄЁ▒(Live) - Event█╫рХ
		CardGrade_RARE_LIVE			= 22,	// ЁцмъаЄ(Live) - Event█╫рХ
		CardGrade_ELITE_LIVE		= 23,	// ╩Р╠тг§(Live) - Event█╫рХ
		CardGrade_SILVER_ND			= 24,	// 거래 불가 실버
		CardGrade_BRONZE_ND			= 25,	// 거래 불가 브론즈
		CardGrade_ROOKIE			= 26,
        CardGrade_FREE_ELITE        = 40,   // (Eventй╥) Pay to win в╦╝ы┼ф╦╔Ф
		CardGrade_BLACK				= 50,
		CardGrade_BLACK_7DAYS		= CardGrade_BLACK+7,
		CardGrade_END				= 58
	}

	/// <summary>
	/// CardGrowth_MAX and Card_7Growth_MAX are both 7. END follows the last member declared, so it
	/// is 8.
	/// </summary>
	public enum eCardGrowth
	{
		CardGrowth_NONE = 0,
		CardGrowth_MAX = 7,
		Card_5Growth_MAX = 5,
		Card_6Growth_MAX = 6,
		Card_7Growth_MAX = 7,
		CardGrowth_END
	}

	///< Card nIndexй╥ └п╟Ч▓≈░ффй└╠╦Ф 
	public enum eCardIndices
	{
		/// <summary>
		/// Pitchers, batters and the two TW groups have only start indices. The prospect groups
		/// give both ends: 360001–399999 for pitchers and 900001–999999 for batters.
		/// </summary>
		CardIndex_Pitcher		= 100001,
		CardIndex_Batter		= 200001,
		CardIndex_ProspectBatter	= 900001,
		CardIndex_ProspectBatterEnd	= 999999,
		CardIndex_ProspectPitcher	= 360001,
		CardIndex_ProspectPitcherEnd	= 399999,
		CardIndex_TW_Pitcher	= 1100001,
		CardIndex_TW_Batter		= 1200001,
	}

	/// <summary>
	/// There are 200 slots, 512 to 711, starting right after eCardPaidSlot's MAX of 511. MAX 712 is
	/// END + 1.
	/// </summary>
	public enum eCardInvenSlot
	{
		CardInvenSlot_BEGIN = 512,		///< ╠рготёпЁц╪РЁц┬Й╩╝╝фп╝ ш╒╝╛
		CardInvenSlot_END = 711,
		CardInvenSlot_MAX = 712,		

		// ╠рготёпЁц╪РЁц┬Й╩╝ ╝╓╝г
		CardInvenSlot_OUT_OF_ROSTER = 999
	}

	public enum eCardLeadership
	{
		CardLeadership_NONE	= 0,
		CardLeadership_1	= 1,
		CardLeadership_2	= 2,
		CardLeadership_3	= 3,
		CardLeadership_4	= 4,
		CardLeadership_END
	}

	/// <summary>
	/// KOREA_END aliases MLB at 2. League_Beginner follows END (7), so it is 8.
	/// </summary>
	public enum eCardLeague
	{
		CardLeague_NONE = 0,

		CardLeague_KBO,
		CardLeague_MLB,
		CardLeague_KOREA_END = CardLeague_MLB,		// XSD + ╫Жмус╙ и╙╝
		CardLeague_CPBL,
		CardLeague_NPB_CENTRAL,
		CardLeague_NPB_PACIFIC,
		CardLeague_WORLD,			// ╝╠╡╟╫ч╠ь┼ф╦╔Ф - TW ╟ю┼С
		CardLeague_END,
		League_Beginner,			// 초보 구장 (더비: 방이 아니면 빼고, 리그로 주면 모든 구장)
	}

	/// <summary>
	/// Paid slots start at 256. B2 and B3 take B_R's size of 9, giving 256–264 and 265–273. P2 and
	/// P3 take the free RC size of 9, giving 274–282 and 283–291. MAX 511 reserves the space up to
	/// 512.
	/// </summary>
	public enum eCardPaidSlot
	{
		CardPaidSlot_BEGIN = 256,		///< ╠рготёпЁц╪РЁц┬Й╩╝╝фп╝ ш╒╝╛

		CardPaidSlot_B2_BEGIN = CardPaidSlot_BEGIN,
		CardPaidSlot_B2_END = CardPaidSlot_B2_BEGIN + (eCardDeckSlot.CardDeckSlot_B_R_END - eCardDeckSlot.CardDeckSlot_B_R_BEGIN +1) -1,	//264
		CardPaidSlot_B3_BEGIN = CardPaidSlot_B2_END+1,
		CardPaidSlot_B3_END = CardPaidSlot_B3_BEGIN + (eCardDeckSlot.CardDeckSlot_B_R_END - eCardDeckSlot.CardDeckSlot_B_R_BEGIN +1) -1,	//par: 273
		CardPaidSlot_P2_BEGIN = CardPaidSlot_B3_END +1,
		CardPaidSlot_P2_END = CardPaidSlot_P2_BEGIN + (eCardDeckSlot.CardDeckSlot_P_RC_END_FREE - eCardDeckSlot.CardDeckSlot_P_RC_BEGIN +1) -1,	//282
		CardPaidSlot_P3_BEGIN = CardPaidSlot_P2_END+1,
		CardPaidSlot_P3_END = CardPaidSlot_P3_BEGIN + (eCardDeckSlot.CardDeckSlot_P_RC_END_FREE - eCardDeckSlot.CardDeckSlot_P_RC_BEGIN +1) -1,
		CardPaidSlot_END = CardPaidSlot_P3_END, // 291
		CardPaidSlot_MAX = 511,
	}

	// XSD (xsd.cards.card.PitcherModel.PositionVarieties.PositionVariety)
	public enum eCardPosition
	{
		/// <summary>
		/// Field positions run from DH 1 to CP 12. The manager is 13, the coaches 14–24, and END
		/// and MAX are both 25.
		/// </summary>
		CardPosition_NONE = 0,
		CardPosition_DH,
		CardPosition_C,
		CardPosition_1B,
		CardPosition_2B,
		CardPosition_3B,
		CardPosition_SS,
		CardPosition_LF,
		CardPosition_CF,
		CardPosition_RF,
		CardPosition_SP,
		CardPosition_RP,
		CardPosition_CP,

		CardPosition_M,			// ╞л╦ц░َ

		CardPosition_HD,		// Head Coach
		CardPosition_HC,		// Head
		CardPosition_BC,		// Batting Coach
		CardPosition_PC,		// Pitcher Coach
		CardPosition_DC,		// Defense Coach

		CardPosition_IFC,		// IF(InField) Coach
		CardPosition_OFC,		// OF(OutField) Coach
		CardPosition_SPC,		// SP(Pitcher) Coach
		CardPosition_BPC,		// BP(Pitcher) Serv Coach
		CardPosition_ABC,		// AB(Attack Batter) Coach
		CardPosition_APC,		// AP(Attack Pitcher) Coach
		CardPosition_END,
		CardPosition_MAX = CardPosition_END,
		/// <summary>
		/// Members after END jump to the explicit values 28, 29, 31, 32, 33 and 35. IF, OF and IOF
		/// then continue as 36, 37 and 38, which leaves 26, 27, 30 and 34 unnamed.
		/// </summary>
		Position_28_Starting_Pitcher = 28,	// 응원단: 선발 투수
		Position_29_Relief_Pitcher = 29,	// 응원단: 구원 투수
		Position_31_Batter = 31,			// 응원단: 타자
		Position_32_Designated_Batter = 32,	// 응원단: 지명 타자
		Position_33_Sub_Pitcher = 33,		// 응원단: 불펜 투수
		Position_35_Staff = 35,				// 응원단: 스태프
		CardPosition_IF,		// 응원단: 내야수
		CardPosition_OF,		// 응원단: 외야수
		CardPosition_IOF,		// 응원단: 내·외야수

	}

	public enum eCardPotential
	{
		CardPotential_NONE	= 0,
		CardPotential_1		= 1,
		CardPotential_2		= 2,
		CardPotential_3		= 3,
		CardPotential_END
	}

	public enum eCardRealLeague
	{
		CardRealLeague_NONE = 0,

		CardRealLeague_KBO,			///< Каят KBO
		CardRealLeague_CBPL,		///< Каят CBPL
		CardRealLeague_AL,			///< Каят ML American League
		CardRealLeague_NL,			///< Каят ML National League
		CardRealLeague_END,			///< ^mчxч╩╝╝
		/// <summary>
		/// CHANGABLE_EAST shares 5 with END. END therefore bounds the real leagues 1–4 and also
		/// starts the changeable ones, with CENTER at 6 and WEST at 7.
		/// </summary>
		CardRealLeague_CHANGABLE_EAST = CardRealLeague_END,	///< East wh┘a╡fKЁsЉl
		CardRealLeague_CHANGABLE_CENTER,	///< Central wh┘a╡fKЁsЉl
		CardRealLeague_CHANGABLE_WEST		///< West wh┘a╡fKЁsЉl
	}

	// Ё╪Ц╜ ╝╓Ёхё╕ ╝фп╝ ©ПйКх╒Ф╝Ё * ╚╣╛р ╝фп╝┐Н╝│ё╢вё┼еЁц▓ф▒в
	// day170 - ╚╣╛р ╝фп╝╝ЁцЁ╘╠╦ФпФ ╟╧щхэвшЁц▄╦╛йап╠ы Жзмы
	public enum eCardRecruit
	{
		/// <summary>
		/// SUCCESS is 4, one above MAX at 3, so the two values stay distinct.
		/// </summary>
		CardRecruit_NONE = 0,
		CardRecruit_MAX = 3,
		CardRecruit_SUCCESS = 4
	}
}
