/*
 * Loads the game's data tables once into in-memory dictionaries and lists, builds secondary
 * indexes from them, and answers lookups for cards, items, shop entries, teams, potentials, derby,
 * attendance and other content. Awake primes the per-league minimum years with Int32.MaxValue and
 * creates the prospect and set-deck tables, so it must run before LoadTables. LoadTables reads
 * most tables through TableUtil.Load with a callback that fills one map. It then builds uniform,
 * logo, batter and pitcher lists, team-league keys and fusion lists from the player map, and sorts
 * the batter and pitcher lists. Static helpers classify a card from its numeric index or grade
 * value alone, while instance getters read the filled maps and return null, 0, -1 or an empty
 * string on a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MaGuClientEnums;
using MaGuPacketLib.Enum;
//using Defines;

public class TableManager : UnitySingleton<TableManager> {

    #region Table private Classes
	/// <summary>
	/// Set to true only after every step in LoadTables has finished, and checked at its start so a
	/// second call returns false without reading anything again.
	/// </summary>
	public bool	isLoadedTable = false;
	
	/// <summary>
	/// Maps keyed by a table row's index field are filled by Dictionary.Add, which throws on a
	/// repeated key. The pose, star player and mesh maps are the exceptions: they check ContainsKey
	/// first and keep the first row that uses a key.
	/// </summary>
	private Dictionary<int, TitleNameInfo>				_titleNameInfoMap = new Dictionary<int, TitleNameInfo>();
    private Dictionary<int, PlayerCardInfo>				_playerCardInfoMap = new Dictionary<int, PlayerCardInfo>();
    /// <summary>
    /// Derived from _playerCardInfoMap by LoadFromPlayerTable, and sorted by card grade at the end
    /// of LoadTables.
    /// </summary>
    private List<PlayerCardInfo>						_batterCardList = new List<PlayerCardInfo>();
    private List<PlayerCardInfo>						_pitcherCardList = new List<PlayerCardInfo>();
    private Dictionary<int, PlayerPoseInfo>				_playerPoseInfoMap = new Dictionary<int, PlayerPoseInfo>();
    /// <summary>
    /// Filled from StaffTable. GetStaffCardInfo and GetCoachCardInfo both read it.
    /// </summary>
    private Dictionary<int, PlayerCardInfo>				_staffCardInfoMap = new Dictionary<int, PlayerCardInfo>();
    private Dictionary<int, PlayerCardInfo>				_cheerCardInfoMap = new Dictionary<int, PlayerCardInfo>();
    private Dictionary<int, ItemCardBase>				_itemCardInfoMap = new Dictionary<int, ItemCardBase>();
    private Dictionary<int, ItemCardBase>				_packCardInfoMap = new Dictionary<int, ItemCardBase>();
    private Dictionary<int, ItemCardBase>				_choiceCardInfoMap = new Dictionary<int, ItemCardBase>();
    private Dictionary<int, ShopListInfo>				_shopListInfoMap = new Dictionary<int, ShopListInfo>();
    private Dictionary<int, StuffInfo>					_stuffInfoMap = new Dictionary<int, StuffInfo>();
    /// <summary>
    /// Keyed by the row's position rather than an index, and read by GetChangeablePotentialIndex.
    /// </summary>
    private Dictionary<int, ChangeablePotentialInfo>	_changeablePotenInfoMap = new Dictionary<int, ChangeablePotentialInfo>();		
    private Dictionary<int, PotentialInfo>				_potentialInfoMap = new Dictionary<int, PotentialInfo>();
    private Dictionary<int, LeadershipInfo>				_leadershipInfoMap = new Dictionary<int, LeadershipInfo>();
    private Dictionary<int, StarPlayerInfo>				_starPlayerInfoMap = new Dictionary<int, StarPlayerInfo>();
    private Dictionary<int, TeamInfo>					_teamInfoMap = new Dictionary<int, TeamInfo>();
	/// <summary>
	/// Keyed by GetTeamUniformKey(year, teamIndex) and filled from player cards, so a team and year
	/// appear here only if some player card carries them.
	/// </summary>
	private Dictionary<int, string>						_teamLogoMap = new Dictionary<int, string>();
    private Dictionary<int, string>						_teamUniformMap = new Dictionary<int, string>();
    /// <summary>
    /// Holds batter and pitcher stance rows together under their sindex, so the same sindex in both
    /// stance tables would make Add throw. The isPitcher flag tells the getters which subclass to
    /// rebuild.
    /// </summary>
    private Dictionary<int, SpecialFormInfoBase>		_specialFormMap = new Dictionary<int, SpecialFormInfoBase>();
    /// <summary>
    /// Filled with each row's GetKey(), but read with GetDualPositionKey(position, position2), so a
    /// lookup hits only when both produce the same number.
    /// </summary>
    private Dictionary<uint, DualPositionInfo>			_dualPositionMap = new Dictionary<uint, DualPositionInfo>();
    public ProspectTable								prospectTable;
    public SetdeckTable									setdeckTable;
    /// <summary>
    /// Keyed by home-run count, so GetDerbyDifficultyInfo takes the count itself as the key.
    /// </summary>
    private Dictionary<int, DerbyDifficultyInfo>		_derbyDifficultyMap = new Dictionary<int, DerbyDifficultyInfo>();
    private Dictionary<int, DerbyPitcherInfo>			_derbyPitcherMap = new Dictionary<int, DerbyPitcherInfo>();
    private Dictionary<int, DerbyRankInfo>				_derbyRankInfoMap = new Dictionary<int, DerbyRankInfo>();
    private Dictionary<string, GiftBoxTextInfo>			_giftBoxInfoMap = new Dictionary<string, GiftBoxTextInfo>();
    private Dictionary<int, DerbyBuffItemInfo>			_derbyBuffItemInfoMap = new Dictionary<int, DerbyBuffItemInfo>();
	private List<MapInfo>								_mapInfoList = new List<MapInfo>();
    private Dictionary<int, AttendanceAccrueInfo>		_attendanceAccrue = new Dictionary<int, AttendanceAccrueInfo>();
    private Dictionary<int, AttendanceChainInfo>		_attendanceChain = new Dictionary<int, AttendanceChainInfo>();
    private Dictionary<int, BasicTeamItem>				_basicTeamItemMap = new Dictionary<int, BasicTeamItem>();
    private Dictionary<int, MeshItem>					_meshItemMap = new Dictionary<int, MeshItem>();
   	/// <summary>
   	/// Maps a GetTeamLeague2MapKey(teamIndex, year) key to a leagueCode2 taken from the player
   	/// table. Years with no matching card, or whose card has leagueCode2 of 0, are left out.
   	/// </summary>
   	private Dictionary<uint, int>						_teamLeague2Map = new Dictionary<uint, int>();
    private Dictionary<string, ContentsOptionInfo>		_contentsOptionMap = new Dictionary<string, ContentsOptionInfo>();
    private Dictionary<int, CoachTrainingInfo>			_coachTrainingInfoMap = new Dictionary<int, CoachTrainingInfo>();
    private Dictionary<int, CoachTrainingAbilInfo>		_coachTrainingAbilInfoMap = new Dictionary<int, CoachTrainingAbilInfo>();
	private Dictionary<int, CoachTrainingStuffInfo>		_coachTrainingStuffInfoMap = new Dictionary<int, CoachTrainingStuffInfo>();
	private Dictionary<int, PotentialInfo>				_coachTrainingPotentialInfoMap = new Dictionary<int, PotentialInfo>();
	private Dictionary<int, GemCostInfo>				_gemCostInfoMap = new Dictionary<int, GemCostInfo>();
    private Dictionary<int, LiveCardInfo>				_liveCardInfo = new Dictionary<int, LiveCardInfo>();

    /// <summary>
    /// One slot for each league index from 0 to 6, holding the earliest fromYear among that
    /// league's teams. A TeamNotes row with leagueIndex outside 0..6 would throw while loading.
    /// </summary>
    private int[]										leagueMinYear = new int[7];
    private int											leagueMinYearAll;

    /// <summary>
    /// Derby pitcher idx values grouped by grade, rebuilt from _derbyPitcherMap by
    /// LoadDerbyPitcherList.
    /// </summary>
    public List<int>									derbyPitcherSpecialCardsList = new List<int>();
    public List<int>									derbyPitcherRareCardsList = new List<int>();
    public List<int>									derbyPitcherLegendCardsList = new List<int>();

    /// <summary>
    /// Fusion candidate card indices, one list per leagueCode from 0 to 6, filled by
    /// LoadFusionCardList. The null checks there create the slots the first time it runs.
    /// </summary>
    public List<int>[]									batterNormalCardsListForFusion = new List<int>[7];
    public List<int>[]									batterSpecialCardsListForFusion = new List<int>[7];
    public List<int>[]									batterRareCardsListForFusion = new List<int>[7];
    public List<int>[]									batterLegendCardsListForFusion = new List<int>[7];
    public List<int>[]									batterEliteCardsListForFusion = new List<int>[7];
    public List<int>[]									batterBlackCardsListForFusion = new List<int>[7];
    /// <summary>
    /// The changeable arrays have eight slots because LoadFusionCardList indexes them by
    /// leagueCode2 rather than leagueCode.
    /// </summary>
    public List<int>[]									batterChangeableCardsListForFusion = new List<int>[8];
    public List<int>[]									pitcherNormalCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherSpecialCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherRareCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherLegendCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherEliteCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherBlackCardsListForFusion = new List<int>[7];
    public List<int>[]									pitcherChangeableCardsListForFusion = new List<int>[8];
    #endregion

    #region Others
    /// <summary>
    /// These properties return the live collections, so callers that add or remove entries change
    /// what every later lookup sees.
    /// </summary>
    public Dictionary<int, PlayerCardInfo> PlayerCardInfoMap	{ get { return _playerCardInfoMap; } }
    public List<PlayerCardInfo>	BatterCardList	            	{ get { return _batterCardList; } }
    public List<PlayerCardInfo>	PitcherCardList	            	{ get { return _pitcherCardList; } }
    public Dictionary<int, PlayerCardInfo> StaffCardInfoMap		{ get { return _staffCardInfoMap; } }
    public Dictionary<int, PlayerCardInfo> CheerCardInfoMap		{ get { return _cheerCardInfoMap; } }
    public Dictionary<int, ItemCardBase> ItemCardInfoMap		{ get { return _itemCardInfoMap; } }
    public Dictionary<int, ItemCardBase> PackCardInfoMap		{ get { return _packCardInfoMap; } }
    public Dictionary<int, ItemCardBase> ChoiceCardInfoMap		{ get { return _choiceCardInfoMap; } }
    public List<MapInfo>				MapInfoList				{ get { return _mapInfoList; } }
    
    /// <summary>
    /// Fifteen ascending values starting at 0, so valid lookups use positions 0 through 14.
    /// </summary>
    public int[] LEAGUEPOINT_FOR_LEVEL = {  0, 316, 856, 2196, 5296, 11500, 22536, 40516,
                                            67936, 107676, 163000, 237556, 335376, 460876, 618856
                                         };

    public int BLACK_VETERAN_POTEN_PLUSPOINT = 1;
    
    public int BATTER_TABGAN_GRAPH_ABIL_MAX = 100;
    #endregion

    public void Awake() {
        // Lets the UnitySingleton base class register this instance before any fields are set.
        base.Awake();

        // Starting every minimum at Int32.MaxValue makes the first Math.Min in the TeamNotes
        // callback take that team's fromYear. A league with no team keeps Int32.MaxValue, and
        // GetLeagueMinYear returns it as is.
        leagueMinYearAll = Int32.MaxValue;
        for (int i = 0; i < leagueMinYear.Length; i++) {
            leagueMinYear[i] = Int32.MaxValue;
        }
        
        // Created here rather than in LoadTables because LoadTables calls into both objects, and
        // Clear calls prospectTable as well.
        prospectTable	= new ProspectTable();
		setdeckTable	= new SetdeckTable();
    }

    public bool LoadTables() {
		if(isLoadedTable == true)
			return false;
		
        System.Diagnostics.Stopwatch sw2 = new System.Diagnostics.Stopwatch();
        sw2.Start();

        // The string language is set before any table is read.
        UnitySingleton<StringManager>.Instance.Language = Singleton<AppManager>.Instance.SystemLanguage;

        // The lambdas receive a row position i and a parsed row, and each stores the row under the
        // field used as its key.
        TableUtil<TitleNameInfo>.Load("TitleNameTable", (i, data) => _titleNameInfoMap.Add(data.index, data));
		TableUtil<PlayerPoseInfo>.Load("PoseTable", (i, data) => {
			if( !_playerPoseInfoMap.ContainsKey(data.sindex) ) {
            	_playerPoseInfoMap.Add(data.sindex, data);
			}
        });
        TableUtil<StuffInfo>.Load("StuffInfoTable", (i, data) => _stuffInfoMap.Add(data.index, data));
        // The player map must be complete before LoadFromPlayerTable, LoadTeamLeague2IndexTable
        // and LoadFusionCardList run, because all three only iterate it.
        TableUtil<PlayerCardInfo>.Load("PlayerTable", (i, data) => _playerCardInfoMap.Add(data.basic.index, data));

        TableUtil<PlayerCardInfo>.Load("StaffTable", (i, data) => _staffCardInfoMap.Add(data.basic.index, data));
        TableUtil<PlayerCardInfo>.Load("CheerTable", (i, data) => _cheerCardInfoMap.Add(data.basic.index, data));
        TableUtil<ItemCardInfo>.Load("ItemTable", (i, data) => _itemCardInfoMap.Add(data.index, data));
        TableUtil<PackCardInfo>.Load("PackTable", (i, data) => _packCardInfoMap.Add(data.index, data));
        // Items, packs and choice packs are kept in separate maps, and GetItemCardInfoAll searches
        // them in that order.
        TableUtil<ChoicePackCardInfo>.Load("ChoicePack", (i, data) => _choiceCardInfoMap.Add(data.index, data));

        TableUtil<ShopListInfo>.Load("ShopListTable", (i, data) => _shopListInfoMap.Add(data.index, data));

        // Runs right after PlayerTable so the uniform, logo and batter/pitcher lists are built
        // from the full player set.
        LoadFromPlayerTable();

        TableUtil<SpecialFormInfoBatter>.Load("BStanceTable", (i, data) => _specialFormMap.Add(data.sindex, data));
        TableUtil<SpecialFormInfoPitcher>.Load("PStanceTable", (i, data) => _specialFormMap.Add(data.sindex, data));

        TableUtil<PotentialInfo>.Load("PotentialTable", (i, data) => _potentialInfoMap.Add(data.index, data));
        TableUtil<ChangeablePotentialInfo>.Load("ChangeablePotentialTable", (i, data) => _changeablePotenInfoMap.Add(data.position, data));
        TableUtil<LeadershipInfo>.Load("LeadershipTable", (i, data) => _leadershipInfoMap.Add(data.index, data));
        // Besides storing the team, this keeps the running minimum fromYear overall and per
        // league. For example, teams with fromYear 1982 and 1991 in league 2 leave
        // leagueMinYear[2] at 1982.
        TableUtil<TeamInfo>.Load("TeamNotes", (i, data) => {
            _teamInfoMap.Add(data.teamIndex, data);
            leagueMinYearAll = Math.Min(data.fromYear, leagueMinYearAll);
            leagueMinYear[data.leagueIndex] = Math.Min(data.fromYear, leagueMinYear[data.leagueIndex]);
        });
        
        // Needs both _teamInfoMap, filled just above, and _playerCardInfoMap.
        LoadTeamLeague2IndexTable();

        TableUtil<StarPlayerInfo>.Load("StarPlayerTable", (i, data) => {
            if (_starPlayerInfoMap.ContainsKey(data.index)) {
                return;
            }

            _starPlayerInfoMap.Add(data.index, data);
        });

        // The prospect tables receive the team map, so they are loaded only after TeamNotes.
        prospectTable.LoadProspectTables(_teamInfoMap);
		setdeckTable.LoadTable();
        TableUtil<DerbyDifficultyInfo>.Load("DerbyDifficultyTable", (i, data) => _derbyDifficultyMap.Add(data.HRCount, data));
        TableUtil<DerbyPitcherInfo>.Load("DerbyPitcherTable", (i, data) => _derbyPitcherMap.Add(data.idx, data));
        TableUtil<DualPositionInfo>.Load("DualPositionTable", (i, data) => _dualPositionMap.Add(data.GetKey(), data));
        TableUtil<GiftBoxTextInfo>.Load("GiftBoxTextTable", (i, data) => _giftBoxInfoMap.Add(data.key_enum, data));
        TableUtil<DerbyBuffItemInfo>.Load("DerbyBuffTable", (i, data) => _derbyBuffItemInfoMap.Add(data.index, data));
        TableUtil<AttendanceAccrueInfo>.Load("AttendanceTable_accrue", (i, data) => _attendanceAccrue.Add(data.idx, data));
        TableUtil<AttendanceChainInfo>.Load("AttendanceTable_chain", (i, data) => _attendanceChain.Add(data.idx, data));

        // Builds the fusion lists from the player map after the config-dependent changeable year
        // can be read through AppManager.
        LoadFusionCardList();

        TableUtil<MapInfo>.Load("MapTable", (i, data) => _mapInfoList.Add(data));

        TableUtil<DerbyRankInfo>.Load("DerbyRankTable", (i, data) => _derbyRankInfoMap.Add(data.index, data));
        // Needs DerbyPitcherTable, loaded earlier in this method.
        LoadDerbyPitcherList();
        
        TableUtil<BasicTeamItem>.Load("BasicTeamItems", (i, data) => _basicTeamItemMap.Add(data.idx, data));
        TableUtil<MeshItem>.Load("Meshtable", (i, data) => {
			if( !_meshItemMap.ContainsKey(data.idx) ) {
				_meshItemMap.Add(data.idx, data);
			}
		}); 
        
        TableUtil<ContentsOptionInfo>.Load("ContentsOption", (i, data) => _contentsOptionMap.Add(data.key, data));
        
        TableUtil<CoachTrainingInfo>.Load("CoachTrainingTable", (i, data) => _coachTrainingInfoMap.Add(data.index, data));
        TableUtil<CoachTrainingAbilInfo>.Load("CoachTrainingAbilTable", (i, data) => _coachTrainingAbilInfoMap.Add(data.index, data));
        TableUtil<CoachTrainingStuffInfo>.Load("CoachTrainingStuffTable", (i, data) => _coachTrainingStuffInfoMap.Add(data.index, data));
        TableUtil<PotentialInfo>.Load("CoachTrainingPotentialTable", (i, data) => _coachTrainingPotentialInfoMap.Add(data.index, data));
        
        TableUtil<GemCostInfo>.Load("GemCost", (i, data) => _gemCostInfoMap.Add(data.index, data));

        TableUtil<LiveCardInfo>.Load("LiveCardTable", (i, data) => _liveCardInfo.Add(data.index, data));

        // CardSortUtil is initialised here, before the two sorts below use its ComparePlayer
        // comparer.
        Singleton<CardSortUtil>.Instance.Initialize();
        UnitySingleton<StringManager>.Instance.LoadContentsStrings();

        // Sorts both player lists in place by card grade with an unstable sort, so cards of equal
        // grade may end up in any order.
        Singleton<CardSortUtil>.Instance.UnstableSort<PlayerCardInfo>(_batterCardList, Singleton<CardSortUtil>.Instance.ComparePlayer, CardSortUtil.eSortType.SORT_CARD_GRADE, true);
        Singleton<CardSortUtil>.Instance.UnstableSort<PlayerCardInfo>(_pitcherCardList, Singleton<CardSortUtil>.Instance.ComparePlayer, CardSortUtil.eSortType.SORT_CARD_GRADE, true);

        sw2.Stop();

		// The flag is set only here, so an exception in any earlier load leaves it false.
		isLoadedTable = true;

        return true;
    }
    
    /// <summary>
    /// Clears only the prospect table. The maps filled by LoadTables, and isLoadedTable, are left
    /// unchanged.
    /// </summary>
    public void Clear() {
        prospectTable.Clear();
    }

    /// <summary>
    /// In one pass over the player map, this records the first uniform and logo seen for each
    /// year/team key and sorts cards into the batter or pitcher list by their index category.
    /// Staff, cheer and other categories go into neither list.
    /// </summary>
    public bool LoadFromPlayerTable() {
        foreach (KeyValuePair<int, PlayerCardInfo> pair in _playerCardInfoMap) {
            // For example, year 2015 and teamIndex 23 give the key 20150023.
            int teamKey = GetTeamUniformKey(pair.Value.basic.year, pair.Value.basic.teamIndex);

			// Several cards share a team and year, so the first one reached sets the uniform and
			// logo, and later cards with different values are ignored.
			if( !_teamUniformMap.ContainsKey(teamKey) ) {
				_teamUniformMap.Add(teamKey, pair.Value.basic.uniform);
			}

			if( !_teamLogoMap.ContainsKey(teamKey) ) {
				_teamLogoMap.Add(teamKey, pair.Value.basic.logo);
			}
			
			// IsBatterCard is checked first, so an index counted as both a batter and a pitcher
			// would go only to the batter list.
			if( IsBatterCard(pair.Key) == true ) {
				_batterCardList.Add( pair.Value );
			}else if( IsPitcherCard(pair.Key) == true ) {
				_pitcherCardList.Add( pair.Value );	
			}
        }
		return true;
    }

    /// <summary>
    /// For each team and every year from fromYear to toYear inclusive, this looks for a player card
    /// of that team and year and stores its leagueCode2. The cost is roughly years × teams × cards,
    /// because GetLeague2IndexFromPlayerTable scans the whole player map for each year.
    /// </summary>
    public bool LoadTeamLeague2IndexTable() {
        foreach (KeyValuePair<int, TeamInfo> teamPair in _teamInfoMap) {
            for (int year = teamPair.Value.fromYear; year <= teamPair.Value.toYear; year++) {
                uint key = GetTeamLeague2MapKey(teamPair.Value.teamIndex, year);
                int league2Index = GetLeague2IndexFromPlayerTable(teamPair.Value.teamIndex, year);

                // A 0 result means no card matched, or the card's leagueCode2 is 0. Either way the
                // year gets no entry, and GetTeamLeague2Index later returns 0 for it.
                if (league2Index == 0) {                   
                    continue;
                }

                // Add throws on a repeated key. Keys stay distinct only while teamIndex fits in 16
                // bits, as GetTeamLeague2MapKey shows.
                _teamLeague2Map.Add(key, league2Index);
            }
        }
        
        return true;
    }
    
    /// <summary>
    /// Sorts every visible batter and pitcher player card into fusion lists by grade group and
    /// league. The league slot comes from leagueCode, or from leagueCode2 for changeable cards.
    /// </summary>
    public void LoadFusionCardList() {
        for (int i = 0; i < 7; i++) {
            // Slots are created only when null, so the lists from an earlier call are reused
            // rather than replaced.
            if (batterNormalCardsListForFusion[i] == null) { batterNormalCardsListForFusion[i] = new List<int>(); }
            if (batterSpecialCardsListForFusion[i] == null) { batterSpecialCardsListForFusion[i] = new List<int>(); }
            if (batterRareCardsListForFusion[i] == null) { batterRareCardsListForFusion[i] = new List<int>(); }
            if (batterLegendCardsListForFusion[i] == null) { batterLegendCardsListForFusion[i] = new List<int>(); }
            if (batterEliteCardsListForFusion[i] == null) { batterEliteCardsListForFusion[i] = new List<int>(); }
            if (batterBlackCardsListForFusion[i] == null) { batterBlackCardsListForFusion[i] = new List<int>(); }
            
            if (pitcherNormalCardsListForFusion[i] == null) { pitcherNormalCardsListForFusion[i] = new List<int>(); }
            if (pitcherSpecialCardsListForFusion[i] == null) { pitcherSpecialCardsListForFusion[i] = new List<int>(); }
            if (pitcherRareCardsListForFusion[i] == null) { pitcherRareCardsListForFusion[i] = new List<int>(); }
            if (pitcherLegendCardsListForFusion[i] == null) { pitcherLegendCardsListForFusion[i] = new List<int>(); }
            if (pitcherEliteCardsListForFusion[i] == null) { pitcherEliteCardsListForFusion[i] = new List<int>(); }
            if (pitcherBlackCardsListForFusion[i] == null) { pitcherBlackCardsListForFusion[i] = new List<int>(); }
        }
        
        // Changeable arrays have eight slots (0..7), one more than the other grade arrays.
        for (int i = 0; i < 8; i++) {
            if (batterChangeableCardsListForFusion[i] == null) { batterChangeableCardsListForFusion[i] = new List<int>(); }
            if (pitcherChangeableCardsListForFusion[i] == null) { pitcherChangeableCardsListForFusion[i] = new List<int>(); }
        }

        foreach (KeyValuePair<int, PlayerCardInfo> pair in _playerCardInfoMap) {
            PlayerCardInfo card = pair.Value;

            // Cards flagged dontShow above 0 are never fusion candidates.
            if (card == null)                               { continue; }
            if (card.basic.dontShow > 0)                    { continue; }

            // Only the Batter and Pitcher categories are added below. Prospect, staff and pack
            // indices fall through every branch.
            eCardCategory category = (eCardCategory)ExtractCategoryFromIndex(card.basic.index);

            // The grade comes from basic.lv. Grades without a case, such as the 7DAYS, LIVE,
            // promotion and prospect grades, add nothing.
            switch ((eCardGrade)card.basic.lv) {                
                case eCardGrade.CardGrade_NORMAL: // NORMAL 카드
                    if (category == eCardCategory.Category_Batter)                      { batterNormalCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);   }            
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherNormalCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);   }                
                    break;                
                // SPECIAL and BRONZE share one list, as RARE with SILVER and ELITE with GOLD do
                // below.
                case eCardGrade.CardGrade_SPECIAL:				// SPECIAL 카드 
                case eCardGrade.CardGrade_BRONZE:				// BRONZE 카드
                    if (category == eCardCategory.Category_Batter)                      { batterSpecialCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);  }
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherSpecialCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);  }                
                    break;                
                case eCardGrade.CardGrade_RARE:         // RARE 카드
                case eCardGrade.CardGrade_SILVER:				// SILVER 카드
                    if (category == eCardCategory.Category_Batter)                      { batterRareCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);     }
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherRareCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);     }                
                    break;                
                case eCardGrade.CardGrade_LEGEND:      // LEGEND 카드
                    // Two specific LEGEND card indices are left out of the LEGEND fusion lists,
                    // and every other LEGEND card is added.
                    switch (card.basic.index) {
                        case 137154 : // LEGEND 합성목록에서 제외하는 Card
                        case 138728 :
                            break;
                        default :
                            if (category == eCardCategory.Category_Batter)              { batterLegendCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);   }
                            else if (category == eCardCategory.Category_Pitcher)        { pitcherLegendCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);  }
                            break;
                    }
                    break;                
                case eCardGrade.CardGrade_ELITE:				// ELITE 카드
                case eCardGrade.CardGrade_GOLD:					// GOLD 카드
                    if (category == eCardCategory.Category_Batter)                      { batterEliteCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);    }
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherEliteCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);   }                
                    break;
                                    
                case eCardGrade.CardGrade_BLACK:				// BLACK 카드
                    if (category == eCardCategory.Category_Batter)                      { batterBlackCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);    }
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherBlackCardsListForFusion[card.basic.leagueCode].Add(card.basic.index);   }                
                    break;
                case eCardGrade.CardGrade_CHANGEABLE:		// CHANGEABLE 카드
                    // The changeable year is read from AppManager.Config while this runs, so a
                    // change to the config takes effect only the next time the lists are built.
                    if (card.basic.year != Singleton<AppManager>.Instance.Config.changeableYear) { break; } // CHANGEABLE 카드의 경우 Changeable Year가 다를경우 합성목록에서 제외한다.
                    if (category == eCardCategory.Category_Batter)                      { batterChangeableCardsListForFusion[card.basic.leagueCode2].Add(card.basic.index);  }
                    else if (category == eCardCategory.Category_Pitcher)                { pitcherChangeableCardsListForFusion[card.basic.leagueCode2].Add(card.basic.index); }                
                    break;
            }
        }
    }
    /// <summary>
    /// Clears before rebuilding, so calling it again does not duplicate entries. Only SPECIAL, RARE
    /// and LEGEND derby pitchers are listed, and other levels are skipped.
    /// </summary>
    public void LoadDerbyPitcherList() {
        derbyPitcherSpecialCardsList.Clear();
        derbyPitcherRareCardsList.Clear();
        derbyPitcherLegendCardsList.Clear();

        foreach (KeyValuePair<int, DerbyPitcherInfo> pair in _derbyPitcherMap) {
            switch ((eCardGrade)pair.Value.level) {                
                case eCardGrade.CardGrade_SPECIAL:
                    derbyPitcherSpecialCardsList.Add(pair.Value.idx);            
                    break;                
                case eCardGrade.CardGrade_RARE:
                    derbyPitcherRareCardsList.Add(pair.Value.idx);                
                    break;                
                case eCardGrade.CardGrade_LEGEND:
                    derbyPitcherLegendCardsList.Add(pair.Value.idx);                
                    break;
            }
        }
    }
    #region Static Helper Methods -----------------------------------------------------------------    
    /// <summary>
    /// 카드 Index에서 카드 종류 Extract. eCardCategory를 바로 사용할 수 있음...
    /// </summary>
    /// <returns>The card category.</returns>
    /// <param name="cardIndex">Card index.</param>
	public static int ExtractCategoryFromIndex(int cardIndex) {
		// Integer division keeps only the quotient. The base category is the remainder modulo
		// ONE_MILLION divided by ONE_HUNDRED_THOUSAND, and the finer code is the same remainder
		// divided by TEN_THOUSAND.
		int category = (int)(cardIndex % MacroConstants.ONE_MILLION)/ MacroConstants.ONE_HUNDRED_THOUSAND;
		int advancedCategory = (int)(cardIndex % MacroConstants.ONE_MILLION)/ MacroConstants.TEN_THOUSAND;

		// A finer code listed below replaces the base category. For example, a finer code of 52
		// returns Category_PlayerCardPack whatever the base digit was, and an unlisted finer code
		// keeps the base result.
		switch(advancedCategory){
				case 83 : // 타자 육성카드3 (시장님 추천)
				case 84 : 
				case 85 : 
				case 36 : // 타자 프로스펙트
				case 37 : // 타자 프로스펙트 체인지
				case 38 : // 타자 프로스펙트_한정
				case 39 : // 타자 프로스펙트_trade
					category = (int)eCardCategory.Category_Pitcher_Prospect;
					break;
				case 51 : // 타자 육성카드 BEST Prospect (구육성카드3)
				case 52 : // 타자 육성카드
				case 53 : // 타자 육성카드2 (변질, 성장)
				case 54 : // 타자 육성카드3 (BLACK, 변질) not used

					category = (int)eCardCategory.Category_PlayerCardPack;
					break;
				case 56 : // 타자 육성카드_한정
					category = (int)eCardCategory.Category_ChioceCardPack;
					break;	
				case 71 : // 운영진 카드
					category = (int)eCardCategory.Category_Staff_Manager;
					break;
				case 72 : // 코치 카드
				case 73 : // 코치 카드2
				case 74 : // 코치 카드2
				case 75 : // 코치 카드2
				case 76 : // 코치 카드2
					category = (int)eCardCategory.Category_Staff_Coach;
					break;
				case 81 : // 응원단 카드
					category = (int)eCardCategory.Category_Staff_Cheer;
					break;
				case 86 : // 투수 육성카드
				case 87 : // 투수 육성카드2
				case 88 : // 투수 육성카드3 (시장님 추천)
				case 89 : // 투수 육성카드 체인지
					category = (int)eCardCategory.Category_Batter_Prospect;
					break;
			}
			return category;
    }

	/// <summary>
	/// Checks the index category rather than the grade. IsProspectCard below answers the same
	/// question from a grade value instead.
	/// </summary>
	public static bool IsProspectCardIndex(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex)) {
			case (int)eCardCategory.Category_Batter_Prospect :
			case (int)eCardCategory.Category_Pitcher_Prospect :
				return true;
		}
		return false;
	}

	public static bool IsProspectCardBatterIndex(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex)) {
			case (int)eCardCategory.Category_Batter_Prospect :
				return true;
		}
		return false;
	}

	public static bool IsProspectCardPitcherIndex(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex)) {
			case (int)eCardCategory.Category_Pitcher_Prospect :
				return true;
		}
		return false;
	}

	/// <summary>
	/// Counts ELITE, GOLD, 7-day, live and free elite grades. IsPureEliteCard accepts only ELITE,
	/// and IsFreeEliteCard only FREE_ELITE.
	/// </summary>
	public static bool IsEliteCard(int cardLV) {
		switch( cardLV ) {
			case (int)eCardGrade.CardGrade_ELITE:
			case (int)eCardGrade.CardGrade_GOLD:
			case (int)eCardGrade.CardGrade_ELITE_7DAYS:
			case (int)eCardGrade.CardGrade_ELITE_LIVE:
			case (int)eCardGrade.CardGrade_FREE_ELITE:
				return true;
		}
		return false;
	}
	
	public static bool IsPureEliteCard(int cardLV){
		switch( cardLV ) {
			case (int)eCardGrade.CardGrade_ELITE:
				return true;
		}
		return false;
	}

	
	public static bool IsFreeEliteCard(int cardLV){
		switch (cardLV) {
			case (int)eCardGrade.CardGrade_FREE_ELITE :
				return true;
		}
		return false;
	}

	/// <summary>
	/// The two promotion grades and the 7-day legend grade count as legend here, and IsHighRankCard
	/// also treats them as high rank.
	/// </summary>
	public static bool IsLegendCard(int cardLV){
		switch( cardLV ) {
			case (int)eCardGrade.CardGrade_LEGEND:
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION:						
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION2:						
			case (int)eCardGrade.CardGrade_LEGEND_7DAYS:
				return true;
		}
		return false;
	}
	
	public static bool IsSpecialCard(int cardLV){
		switch(cardLV) {
			case (int)eCardGrade.CardGrade_SPECIAL :
			case (int)eCardGrade.CardGrade_BRONZE :
			case (int)eCardGrade.CardGrade_SPECIAL_7DAYS :
			case (int)eCardGrade.CardGrade_SPECIAL_LIVE :
				return true;
		}
		return false;
	}
	
	public static bool IsNormalCard(int cardLV){
		switch(cardLV) {
			case (int)eCardGrade.CardGrade_NORMAL :
				return true;
		}
		return false;
	}

	public static bool IsRareCard(int cardLV){
		switch(cardLV) {
			case (int)eCardGrade.CardGrade_RARE :
			case (int)eCardGrade.CardGrade_SILVER :
			case (int)eCardGrade.CardGrade_SILVER_ND :
			case (int)eCardGrade.CardGrade_RARE_LIVE :
				return true;
		}
		return false;
	}
	
	public static bool IsChangeableCard(int cardLV){
		switch(cardLV) {
			case (int)eCardGrade.CardGrade_CHANGEABLE :
				return true;
		}
		return false;
	}
	
	public static bool IsProspectCard(int cardLV){
		switch(cardLV) {
			case (int)eCardGrade.CardGrade_ROOKIE_PROSPECT :
			case (int)eCardGrade.CardGrade_BEST_PROSPECT :
			case (int)eCardGrade.CardGrade_SUPER_PROSPECT :
				return true;
		}
		return false;
	}
	
	public static bool IsBlackCard(int cardLV){
		switch( cardLV ) {
			case (int)eCardGrade.CardGrade_BLACK:
			case (int)eCardGrade.CardGrade_BLACK_7DAYS:
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Prospect categories count as player cards, which is why GetCardInfo sends them to
	/// GetPlayerCardInfo.
	/// </summary>
	public static bool IsPlayerCard(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex)) {
			case (int)eCardCategory.Category_Batter:
			case (int)eCardCategory.Category_Pitcher:
			case (int)eCardCategory.Category_Batter_Prospect:
			case (int)eCardCategory.Category_Pitcher_Prospect:
				return true;
		}
		return false;		
	}
    
    public static bool IsBatterCard(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex) ) {
			case (int)eCardCategory.Category_Batter:
			case (int)eCardCategory.Category_Batter_Prospect:
				return true;
		}
		return false;
    }
    
    public static bool IsPitcherCard(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex) ) {
			case (int)eCardCategory.Category_Pitcher:
			case (int)eCardCategory.Category_Pitcher_Prospect:
				return true;
		}
		return false;
    }

	public static bool IsStaffCard(int cardIndex) {
		switch( ExtractCategoryFromIndex(cardIndex) ) {
			case (int)eCardCategory.Category_Staff_Manager:
			case (int)eCardCategory.Category_Staff_Coach:
			case (int)eCardCategory.Category_Staff_Cheer:
				return true;
		}
		return false;
    }
	
	/// <summary>
	/// Category_ChioceCardPack is not accepted here, although GetCardType treats it as a pack.
	/// </summary>
	public static bool IsItemCard(int cardIndex){
		switch( ExtractCategoryFromIndex(cardIndex) ){
			case (int)eCardCategory.Category_PlayerCardPack :
			case (int)eCardCategory.Category_Item :
				return true;
		}
		return false;
	}

	public static bool	IsCheerCard(int cardIndex) {
		int category = ExtractCategoryFromIndex(cardIndex);

        if ((int)eCardCategory.Category_Staff_Cheer == category) {
            return true;
        }
        
        return false;
    }
    
    public static bool	IsManagerCard(int cardIndex) {
		int category = ExtractCategoryFromIndex(cardIndex);
        if ((int)eCardCategory.Category_Staff_Manager == category) {
            return true;
        }
        
        return false;
    }
    
    public static bool	IsCoachCard(int cardIndex) {
		int category = ExtractCategoryFromIndex(cardIndex);
        if ((int)eCardCategory.Category_Staff_Coach == category) {
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Scans the whole player map for the first card whose sindex matches and returns that card's
    /// index category. No match returns 0, which the callers below then compare as a category
    /// value.
    /// </summary>
    public int ExtractCategoryFromSindex(int sindex) {
        foreach (KeyValuePair<int, PlayerCardInfo> pair in _playerCardInfoMap) {
            if (pair.Value.basic.sindex != sindex) {
                continue;
            }

			return ExtractCategoryFromIndex( pair.Value.basic.index );
        }
        
        return 0;
    }
    
	public bool IsBatterCardBySindex(int sindex) {
		switch( ExtractCategoryFromSindex(sindex) ) {
			case (int)eCardCategory.Category_Batter:
			case (int)eCardCategory.Category_Batter_Prospect:
				return true;
		}
		return false;
    }
    
    public bool IsPitcherCardSindex(int sindex) {
		switch( ExtractCategoryFromSindex( sindex) ) {
			case (int)eCardCategory.Category_Pitcher:
			case (int)eCardCategory.Category_Pitcher_Prospect:
				return true;	
		}
		return false;
    }
    
    /// <summary>
    /// Values outside 1..998 return the ePlayerAbility enum's own ToString result. Values inside
    /// the range return the PITCHER_STUFF_START member name with the number appended, so 5 gives
    /// that name followed by "5".
    /// </summary>
    public static string GetStuffStringKey(int stuffIndex) {
        if (stuffIndex < 1 ||
            stuffIndex > 998) {

            return ((ePlayerAbility)stuffIndex).ToString();
        }
        
        return ePlayerAbility.PlayerAbil_PITCHER_STUFF_START.ToString() + stuffIndex.ToString();
    }
    
    /// <summary>
    /// Returns false for any group other than Barn or Capsule. Inside those groups it returns false
    /// only for an ItemCardInfo whose feature is 0, and any other subclass returns true.
    /// </summary>
    public static bool isShowItemCardCountText(ref ItemCardBase pCard) {
        if (pCard.group != (int)eItemCardGroup.ItemGroup_Barn && 
            pCard.group != (int)eItemCardGroup.ItemGroup_Capsule) {

            return false;
        }
        
        ItemCardInfo itemCard = pCard as ItemCardInfo;

		if (itemCard != null) {
			int tempFeature = itemCard.feature;
			if (tempFeature == 0) {
				return false;
			}
		}
        
        return true;
    }
    
    /// <summary>
    /// Slot numbers above 999 are reserve slots. For example, 1000 is reserve, while 999 falls in
    /// the inventory range checked below.
    /// </summary>
    public static bool IsReserveSlotIndex(int slotIndex) {		
		return 999 < slotIndex;
    }
    
    /// <summary>
    /// Inventory slots run from 512 to 999 inclusive, so 511 and 1000 both return false.
    /// </summary>
    public static bool IsInvenSlotIndex(int slotIndex) {
		return 512 <= slotIndex &&
			slotIndex <= 999;
    }
    
    /// <summary>
    /// Expansion slots are 27..35, 68..76 and 256..291. For example, 35 and 256 return true, while
    /// 26, 36 and 292 return false.
    /// </summary>
    public static bool IsExpansionSlot(int slotIndex) {
		if (26 < slotIndex && slotIndex <= 35) {
            return true;
		}
		
		if (67 < slotIndex && slotIndex <= 76) {
            return true;
		}
		
		if ( 256 <= slotIndex &&
			 slotIndex <= 291) { // 인벤토리 추가 구역
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Shifts position1 four bits left and adds position2, so (3, 5) gives 53. Keys stay distinct
	/// only while position2 is below 16, since (1, 17) and (2, 1) both give 33.
	/// </summary>
	public static uint GetDualPositionKey(int position1, int position2){		
		return (uint)((position1 << 4) + position2);
	}
	
	/// <summary>
	/// Maps a grade to a sort weight. LEGEND (55) ranks below ELITE (65), prospects score 75 to 77,
	/// BLACK scores highest at 80, and any grade without a case scores 0.
	/// </summary>
	public static int GetCardGradeScoreForSort(eCardGrade cardGrade) {
		int tScore = 0;
		switch (cardGrade) {
			case eCardGrade.CardGrade_NORMAL:		tScore = 15;	break; //노말 참조카드 체크리스트 
			case eCardGrade.CardGrade_SPECIAL:		tScore = 25;	break;
			case eCardGrade.CardGrade_BRONZE:		
			case eCardGrade.CardGrade_SPECIAL_7DAYS:tScore = 24;	break;
			case eCardGrade.CardGrade_PROMOTION:	tScore = 34;	break;
			case eCardGrade.CardGrade_RARE:			
			case eCardGrade.CardGrade_SILVER:		tScore = 35;	break;	//레어 참조카드 체크리스트
			case eCardGrade.CardGrade_ENTERTAINER:	tScore = 36;	break;
			case eCardGrade.CardGrade_ELITE:		
			case eCardGrade.CardGrade_GOLD:			tScore = 65;	break; //엘리트 참조카드 체크리스트
			case eCardGrade.CardGrade_ELITE_7DAYS:	tScore = 63;	break;
			case eCardGrade.CardGrade_FREE_ELITE:	tScore = 64;	break;
			case eCardGrade.CardGrade_LEGEND:		tScore = 55;	break; //레전드 참조카드 체크리스트
			case eCardGrade.CardGrade_LEGENDPROMOTION:
			case eCardGrade.CardGrade_LEGENDPROMOTION2: tScore = 53;break;
			case eCardGrade.CardGrade_LEGEND_7DAYS: tScore = 54;	break;
			case eCardGrade.CardGrade_CHANGEABLE:	tScore = 45;	break; //체인지 참조카드 체크리스트

			case eCardGrade.CardGrade_REPLACE: 		tScore = 15;	break;
			case eCardGrade.CardGrade_ROOKIE_PROSPECT:tScore = 75;	break;
			case eCardGrade.CardGrade_BEST_PROSPECT:tScore = 76;	break;
			case eCardGrade.CardGrade_SUPER_PROSPECT:tScore = 77;	break;
			case eCardGrade.CardGrade_BLACK_7DAYS:	tScore = 79;	break;
			case eCardGrade.CardGrade_BLACK:		tScore = 80;	break;
			default: break;
		}

		return tScore;
	}
	
	/// <summary>
	/// All three staff categories collapse to CardType_COACH, both pack categories to
	/// CardType_PACK, and Category_P_RARE returns CardType_PROSPECT_BATTER. Anything else returns
	/// CardType_NONE.
	/// </summary>
	public static eCardType GetCardType(int cardIndex){
		int category = ExtractCategoryFromIndex(cardIndex);
		switch (category) {
			case (int)eCardCategory.Category_Batter_Prospect: return eCardType.CardType_PROSPECT_BATTER;
			case (int)eCardCategory.Category_Batter: return eCardType.CardType_BATTER;
			case (int)eCardCategory.Category_Pitcher_Prospect: return eCardType.CardType_PROSPECT_PITCHER;
			case (int)eCardCategory.Category_Pitcher: return eCardType.CardType_PITCHER;
			case (int)eCardCategory.Category_Staff_Manager:
			case (int)eCardCategory.Category_Staff_Coach:
			case (int)eCardCategory.Category_Staff_Cheer: return eCardType.CardType_COACH;
			case (int)eCardCategory.Category_PlayerCardPack:
			case (int)eCardCategory.Category_ChioceCardPack: return eCardType.CardType_PACK;
			case (int)eCardCategory.Category_Item: return eCardType.CardType_CASH;
			case (int)eCardCategory.Category_P_RARE: return eCardType.CardType_PROSPECT_BATTER;
		}
		return eCardType.CardType_NONE;
	}

	/// <summary>
	/// Normal, special, bronze, changeable, prospect and live grades are not high rank here.
	/// </summary>
	public static bool IsHighRankCard(int lv) {
		bool isHigh = false;
		switch (lv) {
			case (int)eCardGrade.CardGrade_RARE :
			case (int)eCardGrade.CardGrade_SILVER :
			case (int)eCardGrade.CardGrade_ELITE :
			case (int)eCardGrade.CardGrade_LEGEND :
			case (int)eCardGrade.CardGrade_FREE_ELITE :
			case (int)eCardGrade.CardGrade_BLACK :
			case (int)eCardGrade.CardGrade_GOLD	:
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION :				// ALL STAR
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION2 :				// ALL STAR
			case (int)eCardGrade.CardGrade_LEGEND_7DAYS :
			case (int)eCardGrade.CardGrade_ELITE_7DAYS :
			case (int)eCardGrade.CardGrade_BLACK_7DAYS :			
				isHigh = true; 				
				break;
		}
		return isHigh;
	}

    /// <summary>
    /// Puts the year in the upper 16 bits and teamIndex in the lower ones. For example, team 12 in
    /// 1995 gives 1995 × 65536 + 12 = 130744332, and the key stays distinct only while teamIndex is
    /// below 65536.
    /// </summary>
    public static uint GetTeamLeague2MapKey(int teamIndex, int year) {
        return (uint)((year << 16) | teamIndex);
    }

    #endregion

    #region Exposed APIs --------------------------------------------------------------------------

	/// <summary>
	/// A null card returns false before the basic info is read.
	/// </summary>
	public static bool IsTradeableCard(PlayerCardInfo pCard) {
		if (pCard == null) {
			return false;
		}
		return IsTradeableCard(pCard.basic);
	}

	/// <summary>
	/// Looks the card up through the singleton instance, so it gives false until LoadTables has
	/// filled the maps. A card whose lv appears anywhere in Config.lockedTradeCard also gives
	/// false.
	/// </summary>
	public static bool IsBuyableCardByConfig(int cardIndex) {
		PlayerCardInfo playerCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex);
		if (playerCard == null) {
			return false;
		}

		for (int i = 0; i < Singleton<AppManager>.Instance.Config.lockedTradeCard.Length; ++i) {
			int level = Singleton<AppManager>.Instance.Config.lockedTradeCard[i];
			if (playerCard.basic.lv == level) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Null info, or a dontShow value above 0, rules the card out before its grade is checked.
	/// After that, only the listed grades are refused.
	/// </summary>
	public static bool IsTradeableCard(CardBasicInfo info) {
		if (info == null) {
			return false;
		}

		if (info.dontShow > 0) {
			return false;
		}

		switch (info.lv) {
			case (int)eCardGrade.CardGrade_CHANGEABLE :
			case (int)eCardGrade.CardGrade_SILVER_ND :
			case (int)eCardGrade.CardGrade_BRONZE_ND : 
			case (int)eCardGrade.CardGrade_ELITE_7DAYS :
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION :
			case (int)eCardGrade.CardGrade_LEGEND_7DAYS :
			case (int)eCardGrade.CardGrade_LEGENDPROMOTION2 :
			case (int)eCardGrade.CardGrade_ROOKIE_PROSPECT :
			case (int)eCardGrade.CardGrade_BEST_PROSPECT :
			case (int)eCardGrade.CardGrade_SUPER_PROSPECT :
			case (int)eCardGrade.CardGrade_FREE_ELITE :
				return false;		
		}
		return true;
	}

    public static bool IsLiveCard(CardBasicInfo info) {
        switch (info.lv) {
            case (int)eCardGrade.CardGrade_SPECIAL_LIVE :
            case (int)eCardGrade.CardGrade_RARE_LIVE :
            case (int)eCardGrade.CardGrade_ELITE_LIVE :                
                return true;
        }
        return false;
    }
    
    public static bool IsLiveCard(int lv) {
        switch (lv) {
            case (int)eCardGrade.CardGrade_SPECIAL_LIVE :
            case (int)eCardGrade.CardGrade_RARE_LIVE :
            case (int)eCardGrade.CardGrade_ELITE_LIVE :                
                return true;
        }
        return false;
    }

    /// <summary>
    /// Matches when potenIndex equals the target, when veteranPotenIndex does, or when potenIndex
    /// is the target plus 1000. For example, target 12 matches 12 or 1012. With the default
    /// veteranPotenIndex of 0, a target of 0 always matches.
    /// </summary>
    public static bool IsMyPotential(int targetPoten, int potenIndex, int veteranPotenIndex = 0) {
        if (potenIndex == targetPoten) {
            return true;
        }

        if (veteranPotenIndex == targetPoten) {
            return true;
        }

        if (potenIndex == targetPoten + 1000) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Strictly greater than 1000, so 1000 is not expert and 1001 is.
    /// </summary>
    public static bool IsExpertPoten(int targetPoten) {
        if (targetPoten > 1000) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns potenIndex when it is an expert index (above 1000), and targetPoten otherwise. For
    /// example, (12, 1012) gives 1012 and (12, 12) gives 12.
    /// </summary>
    public static int GetActivePoten(int targetPoten, int potenIndex) {
        if (IsExpertPoten(potenIndex)) {
            return potenIndex;
        }
        else {
            return targetPoten;
        }
    }

    /// <summary>
    /// Routes by index category. Player and prospect indices go to GetPlayerCardInfo, staff and
    /// cheer indices to GetStaffCardInfo, and item or pack indices return null. The UID matters
    /// only for prospect cards.
    /// </summary>
    public PlayerCardInfo GetCardInfo(int cardIndex, ulong UID = 0) {
		int category = ExtractCategoryFromIndex(cardIndex);

		switch(category){
			case (int)eCardCategory.Category_Batter: 
			case (int)eCardCategory.Category_Pitcher:
			case (int)eCardCategory.Category_Batter_Prospect: 
			case (int)eCardCategory.Category_Pitcher_Prospect: 
				return GetPlayerCardInfo(cardIndex, UID);
			case (int)eCardCategory.Category_Staff_Manager: 
			case (int)eCardCategory.Category_Staff_Coach: 
			case (int)eCardCategory.Category_Staff_Cheer: 
				return GetStaffCardInfo(cardIndex);
		}
       
        return null;
    }

	/// <summary>
	/// cardIndex is used only to refuse prospects, and the pose itself is found by sindex. On a hit
	/// it returns new PlayerPoseInfo(info) rather than the stored entry.
	/// </summary>
	public PlayerPoseInfo GetPlayerPoseInfo(int cardIndex, int sindex) {
		if( IsProspectCardIndex( cardIndex ) == true ) {
			return null;
		}

		PlayerPoseInfo info = null;
        if (_playerPoseInfoMap.TryGetValue(sindex, out info)) {
           	return new PlayerPoseInfo(info);
        }
		return null;
	}

    /// UID 넘길시에는 Prospect정보를 리턴
    private PlayerCardInfo GetPlayerCardInfo(int cardIndex, ulong UID = 0) {
        // Prospect cards are looked up by UID alone in the prospect table, so the cardIndex does
        // not choose the result. A caller that leaves UID at 0 passes 0 to that lookup.
        if(IsProspectCardIndex(cardIndex)) {
            return prospectTable.GetProspectCardInfo(UID);
        }

        PlayerCardInfo info = null;
        if (_playerCardInfoMap.TryGetValue(cardIndex, out info)) {
            return info;
        }
        
        return null;
    }
    
    /// <summary>
    /// Tries the staff map first and the cheer map second, so an index present in both returns the
    /// staff entry.
    /// </summary>
    public PlayerCardInfo GetStaffCardInfo(int cardIndex) {
        PlayerCardInfo info = null;
        if (_staffCardInfoMap.TryGetValue(cardIndex, out info)) {
            return info;
        }
        
        if (_cheerCardInfoMap.TryGetValue(cardIndex, out info)) {
            return info;
        }

        return null;
    }
    
    /// <summary>
    /// Reads only the staff map. Cheer cards are found through GetCheerCardInfo or
    /// GetStaffCardInfo.
    /// </summary>
    public PlayerCardInfo GetCoachCardInfo(int cardIndex) {
        PlayerCardInfo info = null;
        if (_staffCardInfoMap.TryGetValue(cardIndex, out info)) {
            return info;
        }

        return null;
    }
    
    public PlayerCardInfo GetCheerCardInfo(int cardIndex) {
        PlayerCardInfo info = null;
        if (_cheerCardInfoMap.TryGetValue(cardIndex, out info)) {
            return info;
        }

        return null;
	}

	/// <summary>
	/// Searches the item, pack and choice-pack maps in that order, and returns the stored object
	/// itself.
	/// </summary>
	public ItemCardBase GetItemCardInfoAll(int cardIndex) {
		ItemCardBase card = null;
        if (_itemCardInfoMap.TryGetValue(cardIndex, out card)) {
			return card;
        }
		
        if (_packCardInfoMap.TryGetValue(cardIndex, out card)) {
            return card;
		}
		
		if (_choiceCardInfoMap.TryGetValue(cardIndex, out card)) {
            return card;
		}

		return null;
	}

	/// <summary>
	/// The as cast returns null if the stored object is not an ItemCardInfo.
	/// </summary>
	public ItemCardInfo GetItemCardInfo(int cardIndex) {
		ItemCardBase card = null;
        if (_itemCardInfoMap.TryGetValue(cardIndex, out card)) {
            return card as ItemCardInfo;
        }
        return null;
    } 
    
    //NewPack, Capsule, BIGPACK 3종류
    public PackCardInfo GetPackCardInfo(int cardIndex) {
		ItemCardBase card = null;
        if (_packCardInfoMap.TryGetValue(cardIndex, out card)) {
            return card as PackCardInfo;
        }
        return null;
    }
    
    public ChoicePackCardInfo GetChoicePackCardInfo(int cardIndex) {
		ItemCardBase card = null;
        if (_choiceCardInfoMap.TryGetValue(cardIndex, out card)) {
            return card as ChoicePackCardInfo;
        }
        return null;
    }
    
    public ShopListInfo GetShopListInfo(int index) {
        ShopListInfo info = null;
        if (_shopListInfoMap.TryGetValue(index, out info)) {
			return info;
        }
        return null;
    }
    
	/// <summary>
	/// Converts both enums to int and calls the int overload below.
	/// </summary>
	public List<ShopListInfo> GetShopListInfoListAtCategory(eShopCategory categoryIndex, eShopSubCategory subCategoryIndex) {
		return GetShopListInfoListAtCategory((int)categoryIndex, (int)subCategoryIndex);
	}

	/// <summary>
	/// Scans every shop entry and returns a new list holding those whose category and subCategory
	/// both match, in map enumeration order. No match gives an empty list, never null.
	/// </summary>
	public List<ShopListInfo> GetShopListInfoListAtCategory(int categoryIndex, int subCategoryIndex) {
		List<ShopListInfo> info = new List<ShopListInfo>(10);
        foreach (KeyValuePair<int, ShopListInfo> pair in _shopListInfoMap) {		
			if (pair.Value.category == categoryIndex && pair.Value.subCategory == subCategoryIndex) {
				info.Add(pair.Value);
			}
		}
		
        return info;
    }

	/// <summary>
	/// Returns the coachTrainingPotentialIndex of the potential, or 0 when the index is in neither
	/// potential map.
	/// </summary>
	public int GetExpertPotenIndex(int potenIndex) {
		PotentialInfo tInfo = GetPotentialInfo(potenIndex);
		if (tInfo == null) {
			return 0;
		}
		return tInfo.coachTrainingPotentialIndex;
	}

    /// <summary>
    /// Falls back to the coach-training potential map when the regular map misses, so both kinds of
    /// index resolve through this one call.
    /// </summary>
    public PotentialInfo GetPotentialInfo(int potenIndex) {
        PotentialInfo info = null;
        
        // Expert Poten도 같이 리턴해줌.
        if (_potentialInfoMap.TryGetValue(potenIndex, out info)) {
            return info;
		}

		return GetCoachTraniningPotentialInfo(potenIndex);
    }
	
	/// <summary>
	/// Returns 0 when the position is 0, when arrayIndex is 5 or more, or when the position has no
	/// row. Otherwise it returns the potential stored at that slot.
	/// </summary>
	public int GetChangeablePotentialIndex(int position, int arrayIndex) {
		if (position == 0) {
            return 0;
        }
        if (arrayIndex >= 5) {
            return 0;
        }
        ChangeablePotentialInfo info = null;
        if (_changeablePotenInfoMap.TryGetValue(position, out info)) {
            return info.potentialIndex[arrayIndex];
        }
        return 0;
    }
    
    public LeadershipInfo GetLeadershipInfo(int leadershipIndex) {
        LeadershipInfo info = null;
        if (_leadershipInfoMap.TryGetValue(leadershipIndex, out info)) {
           	return new LeadershipInfo (info);
        }
        return null;
    }
    
    /// <summary>
    /// Linear scan of the stance map. The first entry matching both findex and bats is rebuilt as a
    /// new SpecialFormInfoPitcher or SpecialFormInfoBatter, chosen by isPitcher.
    /// </summary>
    public SpecialFormInfoBase GetSpecialFormInfoByFindex(int findex, int bats) {
        foreach (KeyValuePair<int, SpecialFormInfoBase> pair in _specialFormMap) {
            if (pair.Value.findex != findex) {
                continue;
            }
            
            if (pair.Value.bats != bats) {
                continue;
            }

			if (pair.Value.isPitcher) {
				return new SpecialFormInfoPitcher(pair.Value as SpecialFormInfoPitcher);
			} else {
				return new SpecialFormInfoBatter(pair.Value as SpecialFormInfoBatter);
			}
        }
        
        return null;
    }
    
    public SpecialFormInfoBase GetSpecialFormInfoBySindex(int sindex) {
        SpecialFormInfoBase info = null;
        if (_specialFormMap.TryGetValue(sindex, out info)) {
			if (info.isPitcher) {
				return new SpecialFormInfoPitcher(info as SpecialFormInfoPitcher);
			} else {
				return new SpecialFormInfoBatter(info as SpecialFormInfoBatter);
			}
        }
        
        return null;
    }

	/// <summary>
	/// For example, year 2015 and team 23 give 20150023. Keys stay distinct only while teamIndex is
	/// below 10000.
	/// </summary>
	public int	GetTeamUniformKey(int year, int teamIndex) {
		return (year * 10000) + teamIndex;
	}

    /// <summary>
    /// Returns string.Empty, not null, when no player card carried this team and year.
    /// </summary>
    public string GetTeamUniform(int year, int teamIndex) {
        int teamKey = GetTeamUniformKey(year, teamIndex);
        if (!_teamUniformMap.ContainsKey(teamKey)) {
            return string.Empty;
        }
        return _teamUniformMap[teamKey];
    }

    public string GetTeamLogo(int year, int teamIndex) {
        int teamKey = GetTeamUniformKey(year, teamIndex);
        if (!_teamLogoMap.ContainsKey(teamKey)) {
            return string.Empty;
        }        
        return _teamLogoMap[teamKey];
    }
    
    /// <summary>
    /// An unknown index falls back to the entry stored under key 1, so a caller never gets null
    /// from a successful fallback. Both paths return a new StuffInfo built from the stored one.
    /// </summary>
    public StuffInfo GetStuffInfo(int stuffIndex) {
        StuffInfo info = null;
        if (_stuffInfoMap.TryGetValue(stuffIndex, out info)) {
            return new StuffInfo(info);
        }
        _stuffInfoMap.TryGetValue(1, out info);
        return new StuffInfo(info);
    }

	/// <summary>
	/// Unlike the int overload, this returns the stored StuffInfo itself and gives null when no
	/// name matches.
	/// </summary>
	public StuffInfo GetStuffInfo(string stuffName) {
		foreach (KeyValuePair<int, StuffInfo> pair in _stuffInfoMap) {
			if (pair.Value.stuffName != stuffName) {
				continue;
			}

			return pair.Value;
		}
		
		return null;
	}

	/// <summary>
	/// Collects stuff entries whose key matches and whose index is 30 or less. For example, an
	/// entry with index 31 and a matching key is left out.
	/// </summary>
	public List<StuffInfo> GetStuffInfo(eStuffKey key) {
        List<StuffInfo> stuffList = new List<StuffInfo>();
        foreach (KeyValuePair<int, StuffInfo> pair in _stuffInfoMap) {		
			if (pair.Value.key != key) {
				continue;
			}
			if (pair.Value.index > 30) {
                continue;
            }

			stuffList.Add (pair.Value);
		}
		
        return stuffList;
    }

    /// <summary>
    /// Resolves the card first, so unknown indices and staff indices yield null. A dual-position
    /// entry found by the card's two positions is returned as a new DualPositionInfo.
    /// </summary>
    public DualPositionInfo GetDualPositionInfo(int cardIndex) {
        PlayerCardInfo info = GetCardInfo(cardIndex);
		
		if (info == null) {
			return null;
		}
        
        if (!IsPlayerCard(cardIndex)) {
            return null;
        }
		
		if (IsProspectCard(cardIndex)) {
            return null;
        }

		DualPositionInfo dInfo = null;
		// The key is built with GetDualPositionKey from the card's position and position2, and
		// must equal the GetKey value its row was stored under.
		if (_dualPositionMap.TryGetValue(GetDualPositionKey(info.basic.position, info.basic.position2), out dInfo)) {
           	return new DualPositionInfo(dInfo);
		}
		return null;
	}

	public int GetStuffInfoCount() {
		return _stuffInfoMap.Count;
	}

    /// <summary>
    /// Returns new TeamInfo(info), so changes by the caller do not reach the stored team.
    /// </summary>
    public TeamInfo GetTeamInfo(int teamIndex) {
        TeamInfo info = null;
        if (_teamInfoMap.TryGetValue(teamIndex, out info)) {
            return new TeamInfo(info);
        }
        return null;
    }    
    
    /// <summary>
    /// Linear scan by teamName, returning a copy of the first match or null.
    /// </summary>
    public TeamInfo GetTeamInfo(string teamName) {
        foreach (KeyValuePair<int, TeamInfo> pair in _teamInfoMap) {
            if (pair.Value.teamName != teamName) {
                continue;
            }

            return new TeamInfo(pair.Value);
        }
        
        return null;
    }

   	/// <summary>
   	/// Returns the leagueCode2 of whichever card with this team and year the map enumeration
   	/// reaches first, or 0 when none does.
   	/// </summary>
   	private int GetLeague2IndexFromPlayerTable(int teamIndex, int year) {
        foreach (KeyValuePair<int, PlayerCardInfo> pair in _playerCardInfoMap) {
            if (pair.Value == null) {
                continue;
            }

            if (pair.Value.basic.teamIndex != teamIndex) {
                continue;
            }

            if (pair.Value.basic.year != year) {
                continue;
            }

            return pair.Value.basic.leagueCode2;
        }
        
        return 0;
    }
    
   	/// <summary>
   	/// Walks the team's years from fromYear upward and returns the leagueCode2 of the first year
   	/// that has any card. It gives 0 when the team is unknown or no card matches in the range.
   	/// </summary>
   	public int GetLeague2IndexFromPlayerTable(int teamIndex) {
        TeamInfo info = GetTeamInfo(teamIndex);

        if (info == null) {
            return 0;
        }

		for (int year = info.fromYear; year <= info.toYear; year++) {
			foreach (KeyValuePair<int, PlayerCardInfo> pair in _playerCardInfoMap) {
				if (pair.Value == null) {
					continue;
				}

				if (pair.Value.basic.teamIndex != teamIndex) {
					continue;
				}

				if (pair.Value.basic.year != year) {
					continue;
				}

				return pair.Value.basic.leagueCode2;
			}
		}
        
        return 0;
    }
    
    /// <summary>
    /// Reads the map built at load time, so it gives 0 both for years with no matching card and for
    /// pairs never loaded.
    /// </summary>
    public int GetTeamLeague2Index(int teamIndex, int year) {
		int league2_index = 0;
        uint key = GetTeamLeague2MapKey(teamIndex, year);

        if (_teamLeague2Map.TryGetValue(key, out league2_index)) {
            return league2_index;
        }

        return 0;
    }
    
    /// <summary>
    /// Prospect names come from the prospect table by UID. A non-zero newNameIndex then overwrites
    /// them with the changed name. Only sname is returned, and pname is filled but not used here.
    /// </summary>
    public string GetCardName(ulong UID, int cardIndex, int newNameIndex = 0) {
		if ( IsProspectCardIndex(cardIndex) ) {
			string sname 			= string.Empty;			// sname = ProspectCardInfo.name
			string pname			= string.Empty;			// pname = Player Prospect Nickname
			
			UnitySingleton<TableManager>.Instance.prospectTable.GetProspectName( UID, cardIndex, ref sname, ref pname );
			if ( newNameIndex != 0 ) {
				UnitySingleton<TableManager>.Instance.prospectTable.GetProspectChangeName( newNameIndex, cardIndex, ref sname, ref pname );
			}
			return sname;
		}

        PlayerCardInfo pInfo = GetCardInfo(cardIndex);
        
		if (pInfo == null) {
			// An unknown non-prospect index returns the localised UNKNOWN_CARD_NAME string instead
			// of null.
			return UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "Default");
		}

        return pInfo.basic.name;
    }

    public TitleNameInfo	GetTitleNameInfo(int index) {
        TitleNameInfo info = null;
        if ( _titleNameInfoMap.TryGetValue(index, out info) ) {
			return new TitleNameInfo(info);
        }
        return null;
    }

    /// <summary>
    /// Linear scan by titleName, skipping null entries. It returns -1 when no title matches, and
    /// callers must test for that rather than for 0.
    /// </summary>
    public int GetTitleIndex(string title) {
        foreach (KeyValuePair<int, TitleNameInfo> pair in _titleNameInfoMap) {
            TitleNameInfo info = pair.Value;
            if (info == null) {
                continue;
            }

            if (title != info.titleName) {
                continue;
            }

            return info.index;
        }

        return -1;
    }
    
    public GiftBoxTextInfo GetGiftBoxTextInfo(string keyEnum) {
        GiftBoxTextInfo info = null;
        if (_giftBoxInfoMap.TryGetValue(keyEnum, out info)) {
            return info;
        }
    
        return null;
    }
    
    public AttendanceAccrueInfo GetAttendanceAccrueInfo(int index) {
        AttendanceAccrueInfo info = null;
        if (_attendanceAccrue.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }
    
    public AttendanceChainInfo GetAttendanceChainInfo(int index) {
        AttendanceChainInfo info = null;
        if (_attendanceChain.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }

	/// <summary>
	/// Linear search of the map list, returning the first entry with this index, or null.
	/// </summary>
	public MapInfo GetMapInfo(int index) {
		for (int i = 0; i < _mapInfoList.Count; ++i) {
			if (_mapInfoList[i].index != index) {
				continue;
			}
			return _mapInfoList[i];
		}
		
		return null;
	}
    
    /// <summary>
    /// The argument is the home-run count itself, which is the key of this map.
    /// </summary>
    public DerbyDifficultyInfo GetDerbyDifficultyInfo(int homerunCount) {
        DerbyDifficultyInfo info = null;
        if (_derbyDifficultyMap.TryGetValue(homerunCount, out info)) {
            return new DerbyDifficultyInfo(info);
        }

        return null;
    }
    
    public DerbyPitcherInfo GetDerbyPitcherInfo(int pitcherIndex) {
        DerbyPitcherInfo info = null;
        if (_derbyPitcherMap.TryGetValue(pitcherIndex, out info)) {
            return new DerbyPitcherInfo(info);
        }

        return null;
    }

    public DerbyRankInfo GetDerbyRankInfo(int rankIndex) {
        DerbyRankInfo info = null;
        if (_derbyRankInfoMap.TryGetValue(rankIndex, out info)) {
            return new DerbyRankInfo(info);
        }

        return null;
    }

    public DerbyBuffItemInfo GetDerbyBuffItemInfo(int itemIndex) {
        DerbyBuffItemInfo info = null;
        if (_derbyBuffItemInfoMap.TryGetValue(itemIndex, out info)) {
            return new DerbyBuffItemInfo(info);
        }

        return null;
    }
    #region For Guild
    /// <summary>
    /// A league index at or beyond the array length returns 0. A league with no team in TeamNotes
    /// returns Int32.MaxValue, as set in Awake.
    /// </summary>
    public int GetLeagueMinYear(int league) {
        if (leagueMinYear.Length <= league) {
            return 0;
        }

        return leagueMinYear[league];
    }
    
    /// <summary>
    /// Stays Int32.MaxValue if TeamNotes had no rows.
    /// </summary>
    public int GetLeagueAllMinYear() {
        return leagueMinYearAll;
    }
    #endregion

    public BasicTeamItem GetBasicTeamItem(int index) {
        BasicTeamItem info = null;
        if (_basicTeamItemMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }
    
    public MeshItem GetMeshItem(int index) {
        MeshItem info = null;
        if (_meshItemMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }

    public ContentsOptionInfo GetContentsOption(string key) {
        ContentsOptionInfo info = null;
        if (_contentsOptionMap.TryGetValue(key, out info)) {
            return info;
        }

        return null;
    }
    
    /// <summary>
    /// Returns the option string at index from the matching row, or null when the key is missing.
    /// </summary>
    public string GetContentsOption(string key, int index) {
        ContentsOptionInfo info = null;
        if (_contentsOptionMap.TryGetValue(key, out info)) {
            return info.options[index];
        }

        return null;
    }
    
    public CoachTrainingInfo GetCoachTrainingInfo(int index) {
        CoachTrainingInfo info = null;
        if (_coachTrainingInfoMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }

    public CoachTrainingAbilInfo GetCoachTrainingAbilInfo(int index) {
        CoachTrainingAbilInfo info = null;
        if (_coachTrainingAbilInfoMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
	}

	/// <summary>
	/// Backs GetPotentialInfo's fallback, and returns the stored entry itself.
	/// </summary>
	public PotentialInfo GetCoachTraniningPotentialInfo(int index) {
        PotentialInfo info = null;
		if (_coachTrainingPotentialInfoMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }

	public GemCostInfo GetGemCostInfo(int index) {
		GemCostInfo info = null;
        if (_gemCostInfoMap.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }

	/// <summary>
	/// Returns the key of the first item card whose feature equals the requested value, in map
	/// enumeration order, or 0 when none matches.
	/// </summary>
	public int GetItemCardIndex(eItemFeature itemFeature) {
		foreach (KeyValuePair<int, ItemCardBase> pair in _itemCardInfoMap) {
            if (pair.Value == null) {
                continue;
            }
            
            ItemCardInfo itemInfo = pair.Value as ItemCardInfo;
		
			if (itemInfo.feature != (int)itemFeature) {
				continue;
			}

            return pair.Key;
        }

		return 0;
	}

    public LiveCardInfo GetLiveCardInfo(int index) {
        LiveCardInfo info = null;
        if (_liveCardInfo.TryGetValue(index, out info)) {
            return info;
        }

        return null;
    }
    #endregion
}
