namespace MaGuPacketLib.Define
{
    public static class DeckLimit
    {

        public const int FREE_BATTER_DECK_PAGE = 2;
        /// <summary>
        /// Pitchers get one free page of the two allowed by MAX_PITCHER_DECK_PAGE.
        /// </summary>
        public const int FREE_PITCHER_DECK_PAGE = 1;
        public const int MAX_PITCHER_DECK_PAGE = 2;
        public const int NUM_B_R_CARDS = 9;
        public const int NUM_P_S_CARDS = 5;
        // 야수는 레귤러엔트리 1개(10장) + 서브(8장)
        public const int NUM_B_S_CARDS = 18;
        public const int NUM_P_RC_CARDS = 9;
        public const int NUM_B_Ex_CARDS = 9;
        public const int NUM_P_Ex_CARDS = 9;
        /// <summary>
        /// Equals NUM_MAX_BATTER_DECK plus NUM_MAX_PITCHER_DECK, 36 + 23 = 59, so change the three
        /// together.
        /// </summary>
        public const int NUM_MAX_PLAYER_DECK = 59;      // 선수 최대 덱 수
        public const int NUM_MAX_BATTER_DECK = 36;      // 타자 최대 덱 수
        public const int NUM_MAX_PITCHER_DECK = 23;     // 투수 최대 덱 수
    }

    public static class LimitValue
    {

        public const int USER_IDX_IN_ROOM_HOME = 0;
        public const int USER_IDX_IN_ROOM_AWAY = 3;

        public const int SOLO_LIMIT = 2;
        public const int TEAM_LIMIT = 6;

        /// <summary>
        /// A factor of 1.0 leaves the price or point value unchanged.
        /// </summary>
        public const float GrowthPrice_Sale = 1.0f; //GrowthPrice 할인율, 초기설계시 미적용
        public const float GrowthPoint_Event = 1.0f;//GrowthPoint배수, 초기설계시 미적용

        public const int ORDER_BATTER = 9;
        public const int ORDER_COACH = 7;   //코치,메니져,치어 합친다
        public const int ORDER_SPELL = 18;
        public const int ORDER_ITEM = 24;

        public const int CHANGE_ORDER_CNT = 19;

        /// <summary>
        /// 0.7854 is π/4 in radians, rounded to four places.
        /// </summary>
        public const float HIT_ANGLE_45 = 0.7854f; // 45도(Hitting_Angle의 역변환) 

        public const int HOME_TEAM = 100;
        public const int AWAY_TEAM = 200;

        public const float GND_TERRAIN = 0.23f;   // 그라운드가 9m 차이나기 위해서 (20.92m - 18.44m) / 9m = 0.23  
        public const float GND_START_POS = 18.44f;
        public const float GND_END_POS = 0.0f;

        //KILL_CUE
        public const int JUST_SEE = 30000;
        public const int NOT_HIT = 40000;

        public const int BAT_BUNT = 0;

        public const int UMPIRE_SLOT = 10;
        public const int NPC_SLOT = 3;

        // 친선 매치밴드와 이중 밴드는 각각 연관되어 있으므로 값만 바꾸면 된다
        public const int TM_FRIEND_BANDWIDTH = 100;   // 매치밴드범위(+-) 값이 0인 경우 친선전 매칭 불가
        /// <summary>
        /// The double band, 200, is twice the friendly band, 100.
        /// </summary>
        public const int TM_DOUBLE_BANDWIDTH = 200;   // 친선전 밴드범위(+-) 값이 0인 경우 친선전 매칭 불가

        /// <summary>
        /// 86400 = 24 * 3600 seconds.
        /// </summary>
        public const int A_DAY_IN_SEC = 86400;// 중복되어있으나 다른 계열에서 사용중이다

        //Shutdown 제도 관련 정의
        public const int SHUTDOWN_AGE_LIMIT = 16;   // 셧다운 제도 16세이상은 PC방 출입 가능.

        public const int PERFECT_TRAINING = 11;   // 스탯업 훈련 완전 성공.
        public const int SUCCESSFUL_TRAINING = 7;   // 스탯업 훈련 성공.
        public const int TRAINING_MAX = 5;   // 훈련 종류 수.

        public const int DAILY_GAME_REWARD_LIMIT = 15;// 일일 최대 보상량  하루 15판까지

        public const int DATETIMEFULL_LENGTH = 10;// 중복되어있으나 2012-05-17 = 10

        // 가장 처음 등장하는 선수의 출력 시기는 1982년이다.
        public const int CardYearBase = 1982;
        public const int YEARMONTH_LENGTH = 7; //2012-05 = 7

        /// <summary>
        /// 로또
        /// </summary>
        /// 
        public const int GIFT_STAMP_PRICE = 100;// 선물 스텍프 발급당 올리는 포인트 1점에 대한 금액

        /// <summary>
        /// 카드옥션
        /// </summary>
        /// 
        public const int CARDAQ_TIMEOUT = 259200;    // Timeout은 3일(초). 3*24*3600 = 259200

        /// <summary>
        /// 트레이드머신
        /// </summary>
        /// 
        public const int TM_TIME_EXTENSION = 604800;   // 1주일(초). 7*24*3600 = 604800
        public const int FULL_SETDECK_BAND = 5000;// 해당 소속팀, 리그, 월드브랜드 일치

        public const int CLUB_WIN = 1;
        public const int CLUB_LOSE = 2;
        public const int CLUB_GIVEUPWIN = 3;
        public const int CLUB_GIVEUPLOSE = 4;

        /// <summary>
        /// 리그 시스템
        /// ( USP_GameEnd 연산에서 사용되는 상수들 )
        /// </summary>
        ///  
        public const int LAD_BASE_POINT_PRO2 = 2000;  // PRO2 리그 시작 포인트
        /// <summary>
        /// Tier start points step by 25: 2000, 2025, 2050. The floor of 1935 sits 65 below the PRO2
        /// start.
        /// </summary>
        public const int LAD_BASE_POINT_PRO1 = 2025;  // PRO1 리그 시작 포인트
        public const int LAD_BASE_POINT_ALLSTAR = 2050;  // 올스타 리그 시작 포인트
        public const int LAD_MAX_POINTS = 9999;// 최대 포인트
        public const int LAD_MIN_POINTS = 1935;// 최소 포인트
        /// <summary>
        /// The ASP_ values match the LAD_ values one for one.
        /// </summary>
        public const int ASP_MIN_POINTS = 1935;
        public const int ASP_BASE_POINT_PRO2 = 2000;
        public const int ASP_BASE_POINT_PRO1 = 2025;
        public const int ASP_BASE_POINT_ALLSTAR = 2050;
        public const int ASP_MAX_POINTS = 9999;

        /// <summary>
        /// 승패 기여도
        /// </summary>
        public const int STAFF_INDEX_BAND = 4000;

        /// <summary>
        /// 보상계 시스템 필요정의
        /// </summary>
        public const int INVEN_MAX = 30;  // 인벤토리 보상 최대 갯수
        // 영입 정보 최대 저장개수
        public const int RECORD_FOR_COVER = 4; // 재영입 기록
        public const int RECORD_PER_PAGE = 20;// 게임결과 페이지별 저장개수

        public const int LEAGUE_BATTER_CNT = 15;   // 해당 리그 타자 카드 수
        public const int LEAGUE_PITCHER_CNT = 11;   // 해당 리그 투수 카드 수

        public const int BATTLE_ITEM_PROB = 3;

        public const int RECREATE_COUNT_LIMIT = 3;   // 프로스펙트 리크루팅 기회는 3회로 제한한다.

        public const int ONE_WEEK = 7;   // 일주일

        public const int BASIC_PROSPECT_STUFF_COUNT = 5;// 스프리트형 프로스펙트 5개
        public const int BASIC_PROSPECT_STUFF_VALUE = 610;//스프리트형 프로스펙트는 모든 구종이 61됨.
        public const int MATCHLIST_MAX = 12;      // 홈런더비 - 서버에 MATCHLIST_MAX = 12; 로 제한한다.

        public const int HOMERUN_DERBY_OUT_COUNT = 10;      // 아웃 한계 개수 - 서버에 HOMERUN_DERBY_OUT_COUNT = 10; 로 제한한다.
        public const int DERBY_PITCHER_CHANGE_CNT = 35;      // 투수 변경 히든 카운트
        /// <summary>
        /// Golden pays twice and last pays three times the normal home run points.
        /// </summary>
        public const int NORMAL_HOMERUN_POINT = 10000;// 통상 홈런 포인트
        public const int GOLDEN_HOMERUN_POINT = 20000;// 골든 홈런 포인트
        public const int LAST_HOMERUN_POINT = 30000;// 라스트 홈런 포인트

        public const int DERBY_RANK_LIST = 100;      // 라이브 이벤트 실시간 랭킹 100등까지. - 서버에 DERBY_RANK_LIST = 100;으로 제한한다.
        /// <summary>
        /// 100 ranks at 20 rows per page fill 5 pages, numbered from DERBY_FIRST_PAGE = 1.
        /// </summary>
        public const int DERBY_ROWS_PER_PAGE = 20;      // 오른쪽 유저 랭킹 페이지별 20명씩. - 서버에 DERBY_ROWS_PER_PAGE = 20;로 제한한다.
        public const int DERBY_FIRST_PAGE = 1;      // 현재 접속 신청자 리스트 첫 페이지 번호
        public const int DERBY_PITCHER_CNT = 2;      // 홈런 더비 투수 수

        // special square
        public const int NormalTradePrice_MIN = 1000; //일반 스토어 최저교환포인트
        public const int NormalTradePrice_MAX = 100000; //일반 스토어 최대교환포인트
        public const int SpecialTradePrice_MIN = 5000; //스페셜 스토어 최저교환포인트
        public const int SpecialTradePrice_MAX = 300000; //스페셜 스토어 최대교환포인트
        public const int RareTradePrice_MIN = 150000; //레어 스토어 최저교환포인트
        public const int RareTradePrice_MAX = 3000000; //레어 스토어 최대교환포인트
        public const int LegendTradePrice_MIN = 500000; //레전드 스토어 최저교환포인트
        public const int LegendTradePrice_MAX = 10000000; //레전드 스토어 최대교환포인트
        public const int EliteTradePrice_MIN = 5000000; //엘리트 스토어 최저교환포인트
        public const int EliteTradePrice_MAX = 15000000; //엘리트 스토어 최대교환포인트

        public const int RESERVE_NUM_OF_DB_ROWS = 4;// 예약 시스템 DB 테이블 개수
        /// <summary>
        /// Four rows of 300 give room for 1,200 card kinds in total.
        /// </summary>
        public const int RESERVE_CARDS_PER_DB_ROW = 300;// 예약 시스템 DB 테이블당 저장할 수 있는 카드 종류 개수
        /// <summary>
        /// As a ushort, id + 1000 cannot exceed 65535, so ids must stay at or below 64535.
        /// </summary>
        public const ushort RESERVE_BASE_IDX = 1000; // id는 양수. offset은 1000. db에 저장할 때는 id + 1000.

        public const int POTENTIAL_ENCHANT_GUNY_AMOUNT = 20000;//잠재 강화에 드는 구니값.

        public const int MIN_CARDAQ_INTEREST_IDX = 1;       // 관심 사원 인덱스값.
    }
}
