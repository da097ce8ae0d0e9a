using System;

namespace MaGuPacketLib.Define
{
	/// <summary>
	/// These limits are const, so every assembly that references them copies the value at compile
	/// time. After changing one, rebuild everything that uses it, or the two sides will disagree.
	/// </summary>
	public static class MaxValues
	{
		public const int MAX_AUTHKEY_LEN = 10;				// Ао§ў└┌ FIND_ID_PW_S2C ╞╨┼ўА╗ ░р▒┬(768-л╙л╢жострстссСу БЩмННЄ П└ЇА ╬Ы╦И╫н ╫ь╪Р
		public const int MAX_IP_LEN = 15;
		public const int MAX_ID_LEN = 50;
		public const int MAX_TEAM_NAME_LEN = 16;
		public const int MAX_ROOM_NAME_LEN = 20;
		public const int MAX_PASSWORD_LEN = 4;
		public const int MAX_CHANNEL_CNT = 50;
		public const int MAX_CHANNEL_NAME_LEN = 12;
		public const int MAX_USER_IN_ROOM = 30;				// ╠рготёпЁц╪Р ▒в╝З
		public const int MAX_MASTER_NAME_LEN = 50;			// ╣лёшХпЁц▓ф▒в(акЄфёч ╦Э╝ж ╚╕├╝╚╕╔ь)
		public const int MAX_CHAR_NAME_LEN = 16;			// ╣лёшХпЁц▓ф▒в(Ё╢╔Щ╝зЮфёч ╦Э╝ж ╚╕├╝╚╕╔ь)
		
		public const int MAX_REGULAR = 10;					// ├ц╪Р мДмшЁц╠Ы▒в╝З
		public const int MAX_TEAM_REGULAR = 30;				// └╨кФёфдц▒┌кЁ▒в╝З
		public const int MAX_SIMUL_REGULAR = 17;			// шХ╚н╝з╬╜▓▄▒в╝З(═ї╚НП└ыдд╔Т)
		/// <summary>
		/// Four bases, the same span as the Base enum from HOMEBASE (0) to THIRDBASE (3).
		/// </summary>
		public const int MAX_BASE = 4;						// └пЁц▓ф▒в╝З
		public const int MAX_GAP_REWARD = 3;				// └п╦╜жСыЮ▓ф▒в
		public const int MAX_GIFT_PER_EVENT = 7;
		public const int MAX_ROOM_CNT_PER_PAGE = 7;			// ▒М╣ж(м▀╣ж№╜▓ф▒в╝З)
		public const int MAX_TRADE_CNT_PER_PAGE = 10;		// ╩Ф╝╨(м▀╣ж№╜▓ф▒в╝З)
		public const int MAX_TEAM_CNT_PER_PACKET = 40;			// android client 512 byte limitation.
		public const int MAX_SLOT_CNT = 30;					// ┐╣╗Ж╪РЁц├ц╣ф╚ь ╝фп╝ЁцЁ╘╠╦ФпФпф▒в╝З
		public const int MAX_SPELL_ORDER = 4;				// ┐╣╗Ж╪Рдц└пЁц╛Рмгдц╝Ряю╠Ы▒в╝З
		public const int MAX_CARDS_PER_PACKET = 7;			// тцп╝Г╝ЁцЁ╘╠╦Ф(@64к─╗я)
		public const int MAX_RESERVE_CARDS_PER_PACKET = 50;	// ╠ЁЁц╛рЄё╥Ц┼ФЁц╪РЁц(@64к─╗я)
		public const int MAX_CARD_UPDATES_PER_PACKET = 7;	// ▓▄щхэвшХИтцп╝Г╝Ё(@64к─╗я)
		public const int MAX_CARD_EXPIRED_PER_PACKET = 18;	// ▓▄щхэвш╬шэС╝╤н(@512к─╗я)
		public const int MAX_PACK_OF_CARD_SIZE = 30;		// ▓▄щхэвш╝╚╚╕ЁцЁ╘┼ф╦╔Ф(@512к─╗я)
		public const int MAX_SETDECK_HISTORY_PER_PACKET = 200;
		public const int MAX_CAREER_HISTORY_PER_PACKET = 30;
		public const int MAX_TITLE_LIST_PER_PACKET = (50);	// П└ЇА ┐┬бж╝╚╕ё мДмг╩╝╝Ё САфъ┼ф╦╔Ф(@512к─╗я)

		// chatting
        public const int MAX_CHAT_GROUP_TITLE_LEN = 51;
        public const int MAX_CHAT_GROUP_PASSWORD_LEN = 11;
        public const int MAX_CHAT_GROUP_COUNT = 100;				// ▓▄щхэв├ф╣ь ╝фп╝ЁцЁ╘╠╦Ф мДме (╝нп о├цд≥╝гЄшФпф█Ё╢ЄфййИ L: 50->100)
        public const int MAX_CHAT_GROUP_MEMBER_COUNT = 50;
        public const int MAX_CHAT_LEN = 100;
		public const int MAX_NUM_FRIENDS = (50);	// ╟╧щхэвш m┐╣╗Ж╪Рc ╝фп╝ЁцЁ╘╠╦Ф
		public const int MAX_NUM_TM_FRIENDS = (64);
		/// <summary>
		/// This is a literal, but it equals MAX_NUM_FRIENDS + MAX_NUM_TM_FRIENDS (50 + 64 = 114).
		/// Update it by hand when either of those changes.
		/// </summary>
		public const int MAX_TOTAL_FRIENDS =	114;
		public const int MAX_REGISTERED_CARD = 3; 			// тцп╝Г╝Ё ╠╦╠Ы╔Ь
		public const int MAX_TRADE_ITEM_NUM = (6);	// тцп╝Г╝Ё ╚м╝╚(mac รดฑโฐช 10)
		public const int MAX_PACK_ITEMS = (7);		// ╝╚╚╕┐╣╗Ж╪Рдц╠╦▓╢ Ё╘Ц╜их╚╕ЁцЁ╘┼ф╦╔Ф(└п╬╜ ┼ю╔Уф┬ 3)
		/// <summary>
		/// This is long, not int, because 4,000,000,000 is above int.MaxValue (2,147,483,647).
		/// Storing it in an int overflows.
		/// </summary>
		public const long MAX_MONEY = (4000000000);	 // └пЮ╜(up to 40Ѕ╓)
		public const int MAX_GIFTS_PER_PACKET_NEW = 6;		// тцп╝Г╝Ё╪Р╠╦╠Ы(6╝▓╝т)
		public const int MAX_GIFTS_PER_PACKET = 9;			// тцп╝Г╝Ё╪Р╠╦╠Ы(9╝▓╝т)
		public const int MAX_CARDS_PER_RECYCLE = 9;			// тцп╝Г╝ЁцЁ╘╠╦Ф(@512к─╗я)
		public const int MAX_P2P_RELAY_LEN = (1024);		// └ф╪Ръю╪Р(@512к─╗я)
		
		public const int MAX_OBSERVER = 4;			// ╠прдац╬╨╝З
		public const int MAX_UMPIRE = 1;			// й│╝Л╝З
		public const int MAX_SPECTATOR = 5;			// ╫э╝У└цд▄╝З(On╟╘─╫╖м╔©Ё╢)

		public const int MAX_ITEM_MERGE_CNT = 500;	// ░·╣╔ЁцЁ╘╝Ё ╝фп╝ ╚ю╝┘

		public const int MAX_NPC_TEAM = 28;			// NPCЁц┐╣╗Ж╪РЁ▒╠Ы ╝╓

		public const int MAX_TM_TEAM_NUMBER = 64;		// №═л╙жСы╝фП╬г╡д╤Т
		
		public const int MAX_NODE_PER_PAGE = 8;		// ЗАСЩд▄╩Ф х╒Дфд╤Ё╢ йП╝ОнцгЁ мДме╝︷║╝ ╛┼кж╝гЄ2
		
		// ЁцмъаЄ╬шэС
		public const int MAX_RARE_VETERAN_POINT = 600;		// ЁцмъаЄ╬шэС╝св© ╣лл╙
		public const int MAX_LEGEND_VETERAN_POINT = 2500;	// ╝╠╡ ╬шэС╝св© ╣лл╙
		public const int MAX_ELITE_VETERAN_POINT = 45000;	// ╩Р╠тг§ ╬шэС╝св© ╣лл╙
		public const int MAX_BLACK_VETERAN_POINT = 180000;	// ╠ъ┬╝ ╬шэС╝св© ╣лл╙

		// ╟в╠ы
		public const int MAX_CLUB_USERS_PER_PAGE = 20;
		public const int MAX_USERS_PER_CLUB = 200;			// ╟в╠ы┬о╦ЗФўдц╠Ы┐╣╗Ж╣в╝З
		public const int MAX_CLUB_MATCH_RESULT_PER_PAGE = 20;
		public const int MAX_CLUB_PER_PAGE = 20;
		public const int MAX_USERS_PER_SEND = 20;
		public const int MAX_WEEKS = 5;		// 0ся©╜тц${MAX_WEEKS-1} = share, ╜тц${MAX_WEEKS} = magu
		public const int MAX_CLUBNAME_LEN = 12;
		public const int MAX_CLUB_NOTIFICATION_LEN = 200;
		public const int MAX_CLUB_URL_LEN = 16;
		public const int MAX_CLUB_INTRO_LENGTH = 100;
		public const int MAX_CLUB_EMBLEM_NOTE_LEN = 10;
		public const int MAX_NUID_LEN = 20;
		
		// BGI
		public const int MAX_BGM_CNT = 10;
	
		// Growth
		public const int MAX_GROWTH_BONUS = 20;
		/// <summary>
		/// MAX_GROWTH_BONUS has the same value, 20, as this one.
		/// </summary>
		public const int MAX_5_GROWTH_BONUS	= 20;
		public const int MAX_6_GROWTH_BONUS = 30;
		public const int MAX_7_GROWTH_BONUS	= 40;
	
		// Аийм
		public const int MAX_STUFF_COUNT = 6;		// ┬∙(┬▄мЖ, 5got, 6got, 7got) 4╟иЁ╘ ╙╒└ь.
		public const int MAX_PROS_STUFF_COUNT = 5;	// ╟иЁ╘╕Ф ╝©╜пйИКя ╙╒└ь

		// ╪Д╟Х
		public const int MAX_PITCHER_STRONG_POINT = 2;// ╟Х╠ью╙ ╝г└┌ёшШ╕
		public const int MAX_PITCHER_WEAK_POINT = 6;// ╟Х╠ью╙ ╝фю╙ёшШ╕ 

		// ═З╚МсчЁц ┐╙ ╚╕╝Ш
		public const int MAX_HOMERUNBALL_STAMINA = 1200;// ┐╙Ё╘шО Ё╘Ц╜╝Уд▄└цю╙╝╓ё╢Ш╝ф ░М╗Ж╡╔©ЁхЄ ╠ь╪ЁцЁ╘Ф(═З╚МсчЁц ┐╙ся©╗т╝╠ф┬╝Уд▄)
		// ▓▄щхэвш ╝╚╚╕
		public const int MAX_CARD_PER_GIFT = 3;	// ╟я▒Ёйъ╝▒
		// Чё╝Ф╜╫
		public const int MAX_CARDAQ_REGISTER = 10;// ░═╠┐Чё╝ФдшФ╝Фяю╠Ы▒в╝З
		public const int MAX_CARDAQ_ASK_COUNT = 30;// ░═╠┐Чё╝ФдшФ╝фЁф╚м║╟ФпФ
		public const int MAX_CARDAQ_RECOMMEND_PAGE = 10;							// вёД╠╝З└кФс▒М╣ж╝ЁцЁ╘╠╦Ф(10╟╘╜фяю╠Ы)
		public const int MAX_CARDAQ_INTEREST = 4;// ╝╓ЙжФ╝Ё└яюЄ╝╓(Ы╖╗Ж)
		public const int MAX_CARDAQ_PRICE_HISTORY = 7;// ╝╓ЙжФ╝Ё└яюЄ╝╓(Ы╖╗Ж)

		// Tournament
		public const int MAX_TOURNAMENT_DEPTH = 4;
		public const int MAX_TOURNAMENT_NAME_LEN = 40;
		public const int MAX_TOURNAMENT_NOTICE_LEN = 482;

		// └ьё╡кФ╪Р╩╝
		public const int MAX_POTENTIAL_ACTION = 2;
		public const int MAX_POTENTIAL_POINT_NORMAL = 30;
		public const int MAX_POTENTIAL_POINT_SPECIAL = 70;
		/// <summary>
		/// Equals MAX_POTENTIAL_POINT_NORMAL + MAX_POTENTIAL_POINT_SPECIAL (30 + 70), but it is not
		/// computed from them.
		/// </summary>
		public const int MAX_POTENTIAL_POINT = 100;

		// баХ-╬╨
		public const int MAX_LEADERSHIP_POINT = 100;

		// veteranPoint source count
		public const int MAX_VETERAN_SOURCE_CNT = 8;// кФ╪Р╩╝╬РЁМ м╜╝ПЁц еАД╠╝фчА╕¤Ф ░Ф╝ФяЁ╘╠╦Ф

		// Random Daily Mission
		public const int MAX_RANDOM_DAILY_MISSION = 2;
		// Random Weekly Mission
		public const int MAX_RANDOM_WEEKLY_MISSION = 1;

		// Prospect
		public const int MAX_PROSPECT_POINT_IN_GAME = 10;
		public const int MAX_PROSPECT_POINT_IN_SINGLE = 5;
		public const int MAX_USERS_PER_PAGE = (13);	// реж╝ Ё╘╠╦ФпФп HC-32Ёц2┐п ю╙?
		// Ай╨кмЄ
		public const int MAX_TOURNAMENT_CNT_PER_PAGE = (8);	// Ай╨кмЄ ╝гёЙ £┼Ф╧╝Ё ╝ЁцЁ╘╠╦ФпФ
		public const int MAX_TM_RESULT_CNT_PER_PAGE = (16);		// ╚╕╝ЪЯю╝гёЙ мДм ╝Ё ═Ы╪║ю╙?
		public const int MAX_TM_RANK_CNT_PER_PAGE = (17);
		public const int MAX_TM_RESULT_CNT_PER_NODE = 7;
		public const int MAX_TM_USER_CNT = (64);
		/// <summary>
		/// Twice MAX_TM_USER_CNT (2 x 64 = 128).
		/// </summary>
		public const int MAX_TM_REQ_USER_CNT = (128);
		
		public const int MAX_TOURNAMENT_ADMIN = 50;
		public const int MAX_JUDGE_CNT = 10;
		///< ╝RD
		public const int MAX_COACH_COUNT = 6;// ╝╛м╨шэ╟ь └пЁ╘╪Р╛р ╡Ф╚м╝╚▒в╝З
		/// <summary>
		/// Matches the seven STAFF_S deck slots per set in eCardDeckSlot, MANAGER through CHEERGIRL
		/// (119 to 125 for set one).
		/// </summary>
		public const int MAX_STAFF_COUNT = 7;// ╝╛м╨шэ╟ь └пЁ╘╪Р╛р ╡Ф╚м╝╚▒в╝З

		public const int MAX_MISSION_CNT			= 64;
		public const int MAX_MISSION_PROCESS_CNT	= 64;
		public const int MAX_MISSION_CONDITION_CNT	= 2;
		public const int MAX_LEAGUE_TEAM			= 10;
		public const int MAX_LEAGUE_DAILY_GAME		= 19;	// 19 = 20 - 1

		public const int MAX_MANAGER_RESERVE_DECK	= 2000;

		public const int MAX_TEAMMATCH_USERS		= 3;
	    public const int MAX_ITEM_IN_BATTLE			= 25;

		public const int MAX_RECENT_RECORD_SIZE		= 10;

		public const int MAX_ROSTER_LIST_CNT		= 5;
		public const int MAX_ROSTER_CARD_CNT		= 59;
		public const int MAX_ROSTER_NOTE_SIZE		= 30;
		public const int MAX_PROSPECT_EXTEND_STUFF_CNT = 7;

		public const int MAX_GROUND_RANK			= 3;
		public const int MAX_DERBY_ITEM				= 5;
		public const int MAX_GOLDEN_BALL_CNT		= 8;
		public const int MAX_OPP_LIST				= 3;
		public const int MAX_RECORD_PAGE			= 5;
		public const int MAX_DERBY_FLY_RECORD		= 1;
		public const int MAX_DERBY_TOP_RECORD		= 3;
		public const int MAX_DERBY_RECORD_GROUND	= 3;
		public const int MAX_DERBY_FLY_RECORD_GROUND = 1;
		public const int MAX_LIMIT_PACKAGE			= 10;
	}
}
