/*
 * Generates and serves stat entries, names and built cards for batter and pitcher prospects.
 * LoadProspectTables must run first: it loads the stat, name, potential, pitch-ability and
 * change-name tables through TableUtil, and turns teamInfoMap into regular, national and OldMLB
 * year conditions. ConstructProspectList expands those conditions into entries stored twice, under
 * a composite year/team/position/growth index and under a running card index.
 * CreateProspectCardInfo combines packet data for a UID with the entry for its card index, derives
 * a name from the UID bits, applies any change-name override, and caches the card by UID.
 */
using UnityEngine;
//using Jam;
using MaGuPacketLib.PktStruct;
using System;
using System.Collections.Generic;

public class ProspectTable
{
  public const int  PROSPECT_STUFF_VALUE_BASIC = 610;
  public const int  PROSPECT_STUFF_COUNT_BASIC = 5;
  /// <summary>
  /// First year of every regular and national generation loop, and the year the OldMLB loops count
  /// down to.
  /// </summary>
  public const int  PROSPECT_YEAR_MIN = 1982;
  /// <summary>
  /// From this year on, ConstructProspectList runs two passes per year and places teams below 101
  /// after the others. The value is also a fixed national year for teams 21, 83 and 87.
  /// </summary>
  public const int  ERROR_YEAR           = 2014;
  /// <summary>
  /// Year exempt from that two-pass ordering, so in this year every team is generated in
  /// conditionList order during the first pass.
  /// </summary>
  public const int  PROS_YEAR_TEAM_ORDERED_2016 = 2016;
  public const int  OLDMLB_YEAR_MIN = 1982;
  /// <summary>
  /// Last year of the OldMLB range. For team indices 101–151, years up to this value go to
  /// oldMLBList, and their regular range starts at 1990.
  /// </summary>
  public const int  OLDMLB_YEAR_MAX = 1989; // 1990 ~ ADD ~ 
  /// <summary>
  /// Batter positions run 2 through 9 inclusive, so there are eight positions per team-year.
  /// </summary>
  public const int   MIN_BATTER_POS = 2;
  public const int   MAX_BATTER_POS = 9; 
  /// <summary>
  /// Pitcher positions run 10 through 12. MIN_PITCHER_POS is also the multiplier in
  /// MakeProspectStatKey and the position that selects ability column 0 in GetProspectPitchAbility.
  /// </summary>
  public const int  MIN_PITCHER_POS = 10;
  public const int  MAX_PITCHER_POS = 12;
  /// <summary>
  /// Batter growth is iterated 1..6 and pitcher growth 0..9. A team-year therefore yields 8 × 6 =
  /// 48 batter entries and 3 × 10 = 30 pitcher entries.
  /// </summary>
  public const int    MAX_BATTER_GROWTH_TYPE = 6;
  public const int    MAX_PITCHER_GROWTH_TYPE = 9;

  /// <summary>
  /// Cache of built cards keyed by UID. CreateProspectCardInfo fills it, and it is the only map
  /// Clear empties.
  /// </summary>
  private Dictionary<UInt64, ProspectCardInfo>        _prospectCardInfoMap = new Dictionary<UInt64, ProspectCardInfo>();

  /// <summary>
  /// Base stat rows keyed by each row's GetProspectStatKey. ConstructProspectList looks them up
  /// with position*10 + growth.
  /// </summary>
  private Dictionary<int, ProspectBasicInfoBatter>    _prospectBasicInfoBatter   = new Dictionary<int, ProspectBasicInfoBatter>();
  private Dictionary<int, ProspectBasicInfoPitcher>   _prospectBasicInfoPitcher  = new Dictionary<int, ProspectBasicInfoPitcher>();
  /// <summary>
  /// Generated entries keyed by the composite year/team/position/growth index;
  /// ConstructProspectList uses this map to skip repeats.
  /// </summary>
  private Dictionary<int, ProspectInfoBatter>         _prospectInfoBatter = new Dictionary<int, ProspectInfoBatter>();
  private Dictionary<int, ProspectInfoPitcher>        _prospectInfoPitcher = new Dictionary<int, ProspectInfoPitcher>();
  /// <summary>
  /// The same generated entries keyed by the running card index, which is what
  /// GetProspectInfoBatter and GetProspectInfoPitcher read.
  /// </summary>
  private Dictionary<int, ProspectInfoBatter>         _prospectInfoBatterByIndex = new Dictionary<int, ProspectInfoBatter>();
  private Dictionary<int, ProspectInfoPitcher>        _prospectInfoPitcherByIndex = new Dictionary<int, ProspectInfoPitcher>();
  private Dictionary<int, ProspectStyleInfo>          _prospectStyleInfo = new Dictionary<int, ProspectStyleInfo>();
  private Dictionary<int, ProspectPotenInfo>          _prospectPotenInfo = new Dictionary<int, ProspectPotenInfo>();
  private Dictionary<int, ProspectPitchAbilInfo>      _prospectPitchAbilInfoMap = new Dictionary<int, ProspectPitchAbilInfo>();
  private Dictionary<int, ProspectAddPitchInfo>       _prospectAddPitchMap = new Dictionary<int, ProspectAddPitchInfo>();
  /// <summary>
  /// Name pools keyed by maguPCIndex. Name generation ignores that key: it matches on each entry's
  /// tableIndex or enumerates the map in order. Only the KBO pair or the CPBL pair is loaded,
  /// depending on AppManager.IsTaiwan.
  /// </summary>
  private Dictionary<int, ProspectNameInfo>          _prospectNameKBOFirst   = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameKBOLast    = new Dictionary<int, ProspectNameInfo>();
  // CPBL
  private Dictionary<int, ProspectNameInfo> _prospectNameCPBLFirst   = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameCPBLLast    = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameMLBFirst   = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameMLBFirst_e   = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameMLBLast    = new Dictionary<int, ProspectNameInfo>();
  private Dictionary<int, ProspectNameInfo> _prospectNameMLBLast_e    = new Dictionary<int, ProspectNameInfo>();
  /// <summary>
  /// Change-name overrides keyed by their index; GetProspectChangeName reads them.
  /// </summary>
  private Dictionary<int, ProspectChangeNameInfo>     _prospectChangeNameKBO = new Dictionary<int, ProspectChangeNameInfo>();
  private Dictionary<int, ProspectChangeNameMLBInfo>     _prospectChangeNameMLB = new Dictionary<int, ProspectChangeNameMLBInfo>();

  public ProspectTable()
  { 
  }

  /// <summary>
  /// Empties only the card cache. Loaded tables and generated entries stay, so the next
  /// CreateProspectCardInfo rebuilds cards from them.
  /// </summary>
  public void Clear()
  {
    _prospectCardInfoMap.Clear();
  }

  /// <summary>
  /// Returns a new ProspectCardInfo constructed from the cached entry rather than the cached
  /// instance, or null when the UID has not been built.
  /// </summary>
  public ProspectCardInfo  GetProspectCardInfo(UInt64 UID)
  {
    ProspectCardInfo info = null;
    if(_prospectCardInfoMap.TryGetValue(UID, out info))
    {
      return (new ProspectCardInfo(info));
    }

    return null;
  }

  /// <summary>
  /// Builds a batter card for UID, or returns the existing one. A cached UID short-circuits before
  /// any packet argument is read, so later calls with different packet data get the first result.
  /// Returns null when cardIndex is not a batter index or has no generated entry; nothing is cached
  /// then, so a later call tries again. The first successful call returns the very instance it
  /// stores; later calls get a new object from GetProspectCardInfo.
  /// </summary>
  public ProspectCardInfo  CreateProspectCardInfo(int cardIndex, UInt64 UID, PROSPECT_BATTER_COMMON_INFO commonInfo, PROSPECT_BATTER_EXTEND_INFO extendInfo, PROSPECT_BATTER_EXPAND_INFO expandInfo, PROSPECT_BATTER_EXTRA_INFO extraInfo)
  {
    ProspectCardInfo orgInfo = GetProspectCardInfo(UID);
    if(orgInfo != null)
    {
      return orgInfo;
    }

    bool isBatter = TableManager.IsProspectCardBatterIndex(cardIndex);
    if(false == isBatter)
    {
      return null;
    }

    ProspectCardInfo info = new ProspectCardInfo(UID);
    info.basic.index        = cardIndex;
    info.basic.weather      = extendInfo.m_weather;
    // Eye colour, eye type, skin and pose are stored one higher than the packet values. Weather,
    // beard, glasses and hair are taken unchanged.
    info.basic.eyeColor     = extendInfo.m_eyeColor + 1;
    info.basic.eyeType      = extendInfo.m_eyeType + 1;
    info.basic.beardColor   = extendInfo.m_beardColor;
    info.basic.beardType    = extendInfo.m_beardType;
    info.basic.glass        = extendInfo.m_glasses;
    info.basic.race         = extendInfo.m_skin + 1;
    info.basic.hair         = extendInfo.m_hair;
    info.basic.pose         = extendInfo.m_pose + 1;
    // Slot 0 takes the potential index mapped from the packet's potenType, or 0 when that type is
    // not in the potential table. Slots 1 and 2 are fixed at 1.
    info.basic.potential[0] = GetProspectPotenIndex(commonInfo.m_potenType);
    info.basic.potential[1] = 1;
    info.basic.potential[2] = 1;

    // Batter side codes 0, 1 and 2 become 1, 2 and 3; any other code falls back to 1. mainBats
    // feeds the special-form lookup below, so it must be set first.
    switch(extendInfo.m_bats)
    {
      case  0: info.basic.mainBats = 1; break;
      case  1: info.basic.mainBats = 2; break;
      case  2: info.basic.mainBats = 3; break;
      default: info.basic.mainBats = 1; break; // dummy
    }

    // subBats is 4 when the packet flag is 0 and 7 for any other value.
    if(extendInfo.m_subBats == 0)
    {
      info.basic.subBats = 4;
    }
    else
    {
      info.basic.subBats = 7;
    }

    // Level is 19 when AbilityUtil accepts the growth level for potential, otherwise 18.
    if( AbilityUtil.IsProspectPotenEnableLV(expandInfo.m_growthLv) == true)
    {
      info.basic.lv = 19;
    }
    else
    {
      info.basic.lv = 18;
    }
    // sindex keeps its default when no special form matches the animation type and mainBats.
    SpecialFormInfoBase sfBase = UnitySingleton<TableManager>.Instance.GetSpecialFormInfoByFindex(commonInfo.m_aniType, info.basic.mainBats);
    if(null != sfBase)
    {
      info.basic.sindex = sfBase.sindex;
    }

    // Year, team, position, growth and the five batting stats come from the entry
    // ConstructProspectList generated for this card index.
    ProspectInfoBatter batterTmp = GetProspectInfoBatter(cardIndex);
    if(null == batterTmp)
    {
      return null;
    }

    info.basic.year           = batterTmp.year;
    info.basic.teamIndex      = batterTmp.team;
    info.basic.position       = batterTmp.position;
    info.basic.enchantType    = batterTmp.growth;

    info.batter.power        = batterTmp.batter.power;
    info.batter.contact      = batterTmp.batter.contact;
    info.batter.speed        = batterTmp.batter.speed;
    info.batter.thro         = batterTmp.batter.throwing;
    info.batter.defense      = batterTmp.batter.defense;

    // Logo and uniform depend on both year and team. leagueCode2 starts as a copy of leagueCode.
    info.basic.logo           = UnitySingleton<TableManager>.Instance.GetTeamLogo(info.basic.year, info.basic.teamIndex);
    info.basic.uniform        = UnitySingleton<TableManager>.Instance.GetTeamUniform(info.basic.year, info.basic.teamIndex);
    info.basic.leagueCode     = UnitySingleton<TableManager>.Instance.GetTeamInfo(info.basic.teamIndex).leagueIndex;
    info.basic.leagueCode2 = info.basic.leagueCode;

    // isKBOLeague is true for CardLeague_KBO, or for CardLeague_CPBL when AppManager.IsTaiwan.
    // GetProspectName then uses the KBO or CPBL name tables; any other league uses the MLB tables.
    bool isKBOLeague = (info.basic.leagueCode == (int)MaGuPacketLib.Enum.eCardLeague.CardLeague_KBO);
    if(AppManager.IsTaiwan)
    {
      isKBOLeague = (info.basic.leagueCode == (int)MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL);
    }
    GetProspectName(UID, info.basic.year, isKBOLeague, ref info.basic.name, ref info.basic.eName );
    // The change-name lookup runs after the generated name, so a non-zero m_new_name that is found
    // in the change-name tables overrides it.
    GetProspectChangeName((int)extraInfo.m_new_name, info.basic.index, ref info.basic.name, ref info.basic.eName );
    // The Add comes last, so every early null return above leaves no cache entry.
    _prospectCardInfoMap.Add(UID, info);
    return info;
  }

  /// <summary>
  /// Pitcher counterpart of the batter overload, with the same caching and null rules. It differs
  /// in the side codes, the subBats values, and the pitch data copied from the generated entry.
  /// </summary>
  public ProspectCardInfo  CreateProspectCardInfo(int cardIndex, UInt64 UID, PROSPECT_PITCHER_COMMON_INFO commonInfo, PROSPECT_PITCHER_EXTEND_INFO extendInfo, PROSPECT_PITCHER_EXPAND_INFO expandInfo, PROSPECT_PITCHER_EXTRA_INFO extraInfo)
  {
    ProspectCardInfo orgInfo = GetProspectCardInfo(UID);
    if(orgInfo != null)
    {
      return orgInfo;
    }

    bool isPitcher = TableManager.IsProspectCardPitcherIndex(cardIndex);
    if(false == isPitcher)
    {
      return null;
    }

    ProspectCardInfo info = new ProspectCardInfo(UID);
    info.basic.index        = cardIndex;
    info.basic.weather      = extendInfo.m_weather;
    info.basic.eyeColor     = extendInfo.m_eyeColor + 1;
    info.basic.eyeType      = extendInfo.m_eyeType + 1;
    info.basic.beardColor   = extendInfo.m_beardColor;
    info.basic.beardType    = extendInfo.m_beardType;
    info.basic.glass        = extendInfo.m_glasses;
    info.basic.race         = extendInfo.m_skin + 1;
    info.basic.hair         = extendInfo.m_hair;
    info.basic.pose         = extendInfo.m_pose + 1;
    info.basic.potential[0] = GetProspectPotenIndex(commonInfo.m_potenType);
    info.basic.potential[1] = 1;
    info.basic.potential[2] = 1;

    // Pitcher codes 0..5 become mainBats 4..9; any other code falls back to 4.
    switch(extendInfo.m_bats)
    {
      case  0: info.basic.mainBats = 4;  break;
      case  1: info.basic.mainBats = 5;  break;
      case  2: info.basic.mainBats = 6;  break;
      case  3: info.basic.mainBats = 7;  break;
      case  4: info.basic.mainBats = 8;  break;
      case  5: info.basic.mainBats = 9;  break;
      default: info.basic.mainBats = 4;  break; // dummy
    }

    // subBats is 1 when the packet flag is 0 and 2 otherwise.
    if(extendInfo.m_subBats == 0)
    {
      info.basic.subBats = 1;
    }
    else
    {
      info.basic.subBats = 2;
    }

    if( AbilityUtil.IsProspectPotenEnableLV(expandInfo.m_growthLv) == true)
    {
      info.basic.lv = 19;
    }
    else
    {
      info.basic.lv = 18;
    }

    SpecialFormInfoBase sfBase = UnitySingleton<TableManager>.Instance.GetSpecialFormInfoByFindex(commonInfo.m_aniType, info.basic.mainBats);
    if(null != sfBase)
    {
      info.basic.sindex = sfBase.sindex;
    }

    ProspectInfoPitcher pitcherTmp = GetProspectInfoPitcher(cardIndex);
    if(null == pitcherTmp)
    {
      return null;
    }
    
    info.basic.year           = pitcherTmp.year;
    info.basic.teamIndex      = pitcherTmp.team;
    info.basic.position       = pitcherTmp.position;
    info.basic.enchantType    = pitcherTmp.growth;

    info.pitcher.stamina     = pitcherTmp.pitcher.stamina;
    info.pitcher.cont        = pitcherTmp.pitcher.control;

    // All six stuff slots are copied from the generated entry as new StuffStatus objects.
    for(int i=0; i < 6; i++)
    {
      info.pitcher.stuff[i] = new StuffStatus(pitcherTmp.pitcher.stuff[i]);
    }

    // A positive m_addedStuffIdx replaces slot 5 with that pitch, and its status comes from
    // GetProspectPitchAbility for this card's position. For example, index 7 at position 10 with
    // ability[0] = 15 gives status 76. Zero or a negative value keeps the copied slot.
    int addedStuff = expandInfo.m_addedStuffIdx;
    if(addedStuff > 0)
    {
      info.pitcher.stuff[5].index   = addedStuff;
      info.pitcher.stuff[5].status  = GetProspectPitchAbility(addedStuff, info.basic.position);
    }

    info.basic.uniform        = UnitySingleton<TableManager>.Instance.GetTeamUniform(info.basic.year, info.basic.teamIndex);
    info.basic.logo           = UnitySingleton<TableManager>.Instance.GetTeamLogo(info.basic.year, info.basic.teamIndex);
    info.basic.leagueCode     = UnitySingleton<TableManager>.Instance.GetTeamInfo(info.basic.teamIndex).leagueIndex;
    info.basic.leagueCode2 = info.basic.leagueCode;

    bool isKBOLeague = (info.basic.leagueCode == (int)MaGuPacketLib.Enum.eCardLeague.CardLeague_KBO);
    if(AppManager.IsTaiwan)
    {
      isKBOLeague = (info.basic.leagueCode == (int)MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL);
    }
    GetProspectName(UID, info.basic.year, isKBOLeague, ref info.basic.name, ref info.basic.eName);
    GetProspectChangeName((int)extraInfo.m_new_name, info.basic.index, ref info.basic.name, ref info.basic.eName);
    _prospectCardInfoMap.Add(UID, info);
    return info;
  }
  //--------------------------------------
  public static int MakeProspectStatKey(int position, int growth)
  {
      // Key is position*10 + growth, since MIN_PITCHER_POS is 10. This matches the keyVal shape in
      // ConstructProspectList: position 11 with growth 3 gives 113, and position 2 with growth 6
      // gives 26.
      return (position * MIN_PITCHER_POS) + growth;
  }
  /// <summary>
  /// Looks up by the running card index, not the composite key. Returns a new object constructed
  /// from the stored entry, or null when that index was never generated.
  /// </summary>
  public ProspectInfoBatter GetProspectInfoBatter(int cardIndex)
  {
    ProspectInfoBatter stat = null;
    if(_prospectInfoBatterByIndex.TryGetValue(cardIndex, out stat))
    {
      return (new ProspectInfoBatter(stat));
    }
    return null;
  }

  public ProspectInfoPitcher GetProspectInfoPitcher(int cardIndex)
  {
    ProspectInfoPitcher  stat = null;
    if(_prospectInfoPitcherByIndex.TryGetValue(cardIndex, out stat))
    {
      return (new ProspectInfoPitcher(stat));
    }
    return null;
  }

  /// <summary>
  /// Maps a potential type to the potenIndex held in the potential table; an unknown type gives 0.
  /// </summary>
  public int GetProspectPotenIndex(int potenIndex)
  {
    ProspectPotenInfo info = null;
    if(_prospectPotenInfo.TryGetValue(potenIndex, out info))
    {
      return info.potenIndex;
    }

    return 0;
  }

  /// <summary>
  /// Scans nameMap for the first entry whose tableIndex equals id and returns its name; the
  /// dictionary key is not used. Returns string.Empty when no entry matches, and callers
  /// concatenate that as it is.
  /// </summary>
  private string GetNameFromTableIndex(Dictionary<int, ProspectNameInfo> nameMap, uint id)
  {
    foreach(KeyValuePair<int, ProspectNameInfo> pair in nameMap)
    {
      if(pair.Value.tableIndex != id)
        continue;

      return pair.Value.name;
    }
    return string.Empty;
  }
  /// <summary>
  /// Names a card from its card index alone. Category 36 uses the pitcher entry and 9 the batter
  /// entry. Any other category, or a missing entry, leaves name and eName untouched.
  /// </summary>
  public void GetProspectName(UInt64 UID, int cardIndex, ref string name, ref string eName)
  {
    int categoryValue = TableManager.ExtractCategoryFromIndex(cardIndex);
    if (categoryValue == 36)
    {
      ProspectInfoPitcher t = GetProspectInfoPitcher(cardIndex);
      if (t == null)
      {
        return;
      }

      // The league comes from the team index modulo 1000, not from the team table. Below 50
      // selects the KBO tables; with AppManager.IsTaiwan, 51 through 99 selects the CPBL tables
      // instead. Team 105 gives 105, so it takes the MLB tables either way, and exactly 50 fails
      // both tests.
      bool isKBOLeague = (t.team % 1000) < 50 ? true : false;
      if(AppManager.IsTaiwan)
      {
        isKBOLeague = ((t.team % 1000) > 50) && ((t.team % 1000) < 100) ? true : false;
      }
      GetProspectName(UID, t.year, isKBOLeague, ref name, ref eName);
    }
    else if (categoryValue == 9)
    {
      ProspectInfoBatter t = GetProspectInfoBatter(cardIndex);
      if (t == null)
      {
        return;
      }

      bool isKBOLeague = (t.team % 1000) < 50 ? true : false;
      if(AppManager.IsTaiwan)
      {
        isKBOLeague = ((t.team % 1000) > 50) && ((t.team % 1000) < 100) ? true : false;
      }
      GetProspectName(UID, t.year, isKBOLeague, ref name, ref eName);
    }
  }

  public bool IsContainString( string source, string findStringBytes, int encoding )
  {
    for(int i=0; i<source.Length; i++)
    {
        if(source.Substring(0, 1) == findStringBytes.Substring(0, 1) )
      {
        return true;
      }
    }
    return false;
  }
  /// <summary>
  /// Routes to one name generator. isKBO goes to the KBO tables, or to the CPBL tables when
  /// AppManager.IsTaiwan; everything else goes to the MLB tables, the only path that sets eName.
  /// </summary>
  private void GetProspectName(UInt64 uid, int year, bool isKBO, ref string name, ref string eName)
  {
    if (isKBO)
    {
      if(AppManager.IsTaiwan == false)
      {
        GetProspectNameKBO(uid, year, isKBO, ref name, ref eName);
      }
      else
      {
        GetProspectNameCPBL(uid, year, isKBO, ref name, ref eName);
      }
    }
    else
    {
      GetProspectNameMLB(uid, year, isKBO, ref name, ref eName);
    }
  }

  /// <summary>
  /// Picks a name deterministically from the UID. l is the low 12 bits plus 1 (1..4096) and c is
  /// the next 16 bits (0..65535). With uid 0x12345, l = 0x345 + 1 = 838 and c = 0x12 = 18. (c - l)
  /// wraps in uint to 4294966476, so with 100 entries firstIndex is 76. lastIndex is 856 modulo the
  /// size of the filtered pool.
  /// </summary>
  private void GetProspectNameKBO(UInt64 uid, int year, bool isKBO, ref string name, ref string eName)
  {
    int  encoding = 949;
    uint l   = (uint)(uid & 0xfff) + 1;
    uint c   = (uint)((uid & 0xffff000) >> 12);
    // The unknown-name string stays in name if the filtered pool below ends up empty.
    name = UnitySingleton<StringManager>.Instance.Get ("UNKNOWN_CARD_NAME", "Default");
    // Requires a non-empty _prospectNameKBOLast, because its count is the divisor. The part placed
    // first in the name is drawn from this table.
    uint firstIndex = (c - l) % (uint)_prospectNameKBOLast.Count;
    string  firstNameTmp = GetNameFromTableIndex(_prospectNameKBOLast, firstIndex);

    int findCount = 0;
    // Builds a zero-based pool from _prospectNameKBOFirst in enumeration order, skipping entries
    // that IsContainString flags against the chosen part. The modulo below can then index the pool
    // directly.
    Dictionary<int, string>  _prospectNameKBO = new Dictionary<int, string>();;
    foreach(KeyValuePair<int, ProspectNameInfo> pair in _prospectNameKBOFirst)
    {
        if(IsContainString(pair.Value.name, firstNameTmp, encoding))
        {
            continue;
        }
        _prospectNameKBO.Add(findCount++, pair.Value.name);
    }

    if(_prospectNameKBO.Count == 0)
    {
      return;
    }

    uint lastIndex = (c + l) % (uint)_prospectNameKBO.Count;
    string lastNameTmp = _prospectNameKBO[(int)lastIndex];
    // Result is the two-digit year, a space, then both parts with no separator between them: 1995
    // gives "95 " and 2003 gives "03 " before the parts. eName is not touched here.
    name = string.Format("{0,2}",(year % 100).ToString("D2")) + " " + firstNameTmp + string.Empty + lastNameTmp;
  }
  /// <summary>
  /// Uses the same l and c as the KBO path but without filtering. name is the two-digit year plus
  /// the last name from _prospectNameMLBLast. eName is the year, the first name from
  /// _prospectNameMLBFirst_e and the last name from _prospectNameMLBLast_e, separated by spaces.
  /// </summary>
  private void GetProspectNameMLB(UInt64 uid, int year, bool isKBO, ref string name, ref string eName)
    {
        uint l = (uint)(uid & 0xfff) + 1;
        uint c = (uint)((uid & 0xffff000) >> 12);
        eName = UnitySingleton<StringManager>.Instance.Get("UNKNOWN_CARD_NAME", "English");

        // _prospectNameMLBLast and _prospectNameMLBFirst_e must both be non-empty, because their
        // counts are divisors. lastIndex is taken modulo _prospectNameMLBLast and reused for
        // _prospectNameMLBLast_e, so a tableIndex missing there yields an empty English last name.
        uint lastIndex = (c + l) % (uint)_prospectNameMLBLast.Count;
        string lastNameTmp = GetNameFromTableIndex(_prospectNameMLBLast, lastIndex);
        name = string.Format("{0,2}", (year % 100).ToString("D2")) + " " + lastNameTmp;

        uint firstIndex = (c - l) % (uint)_prospectNameMLBFirst_e.Count;
        string firstNameTmp = GetNameFromTableIndex(_prospectNameMLBFirst_e, firstIndex);
        string lastNameTmp_e = GetNameFromTableIndex(_prospectNameMLBLast_e, lastIndex);
        eName = string.Format("{0,2}", (year % 100).ToString("D2")) + " " + firstNameTmp + " " + lastNameTmp_e;
    }
  /// <summary>
  /// Same steps as GetProspectNameKBO, run over the CPBL tables, which LoadNameTable fills only
  /// when AppManager.IsTaiwan.
  /// </summary>
  private void GetProspectNameCPBL(UInt64 uid, int year, bool isKBO, ref string name, ref string eName)
  {
    int  encoding = 950;
    uint l   = (uint)(uid & 0xfff) + 1;
    uint c   = (uint)((uid & 0xffff000) >> 12);
    name = UnitySingleton<StringManager>.Instance.Get ("UNKNOWN_CARD_NAME", "Default");
    uint firstIndex = (c - l) % (uint)_prospectNameCPBLLast.Count;
    string firstNameTmp = GetNameFromTableIndex(_prospectNameCPBLLast, firstIndex);
      
    int findCount = 0;
    Dictionary<int, string>  _prospectNameKBO = new Dictionary<int, string>();;
    foreach(KeyValuePair<int, ProspectNameInfo> pair in _prospectNameCPBLFirst)
    {
      if(IsContainString(pair.Value.name, firstNameTmp, encoding))
      {
        continue;
      }
      _prospectNameKBO.Add(findCount++, pair.Value.name);
    }

     if(_prospectNameKBO.Count == 0)
    {
      return;
    }

    uint lastIndex = (c + l) % (uint)_prospectNameKBO.Count;
    string lastNameTmp = _prospectNameKBO[(int)lastIndex];
    name = string.Format("{0,2}",(year % 100).ToString("D2")) + " " + firstNameTmp + string.Empty + lastNameTmp;
  }

  /// <summary>
  /// Overrides the generated name when the card has a change-name index. Zero means none and
  /// returns at once, and an index absent from the table leaves both names as they were. The KBO
  /// branch rewrites only name; the other branch rewrites name and ename, each prefixed with the
  /// two-digit year from ProspectUtil.GetYear. When AppManager.IsTaiwan both maps are empty, so no
  /// override happens.
  /// </summary>
  public void GetProspectChangeName(int nameIndex, int cardIndex, ref string name, ref string ename)
  {
    if(nameIndex == 0) return;
    bool isKBOLeague = ProspectUtil.IsKBOLeague(cardIndex);
    int prosYear = ProspectUtil.GetYear(cardIndex);
    if(isKBOLeague)
    {
      ProspectChangeNameInfo retv = null;
      if( _prospectChangeNameKBO.TryGetValue((int)nameIndex, out retv) == false)
      {
        return;
      }
      name = string.Format("{0,2}",(prosYear % 100).ToString("D2")) + " " + retv.name;
    }
    else
    {
      ProspectChangeNameMLBInfo retv = null;
      if( _prospectChangeNameMLB.TryGetValue((int)nameIndex, out retv) == false)
      {
        return;
      }
      name = string.Format("{0,2}",(prosYear % 100).ToString("D2")) + " " + retv.name;
      ename = string.Format("{0,2}",(prosYear % 100).ToString("D2")) + " " + retv.ename;
    }
  }

  /// <summary>
  /// For positions 10, 11 and 12, returns ability column 0, 1 or 2 plus 61. An unknown stuffIndex
  /// or any other position gives 0. Example: ability {15, 20, 25} at position 11 returns 81.
  /// </summary>
  public int  GetProspectPitchAbility(int stuffIndex, int position)
  {
    ProspectPitchAbilInfo  o = null;
    _prospectPitchAbilInfoMap.TryGetValue(stuffIndex, out o);
    if(null == o)
    {
      return 0;
    }

    if(position == MIN_PITCHER_POS) // PtClass_SP = 10
    {
      return o.ability[0] + 61;
    }
    else if(position == 11) // PtClass_RP = 11
    {
      return o.ability[1] + 61;
    }
    else if(position == MAX_PITCHER_POS) // PtClass_IR = 12
    {
      return o.ability[2] + 61;
    }
    return 0;
  }

  /// <summary>
  /// Loads every source table, then builds generation conditions from teamInfoMap and expands them.
  /// The stat tables must be loaded before ConstructProspectList, which looks up every
  /// position/growth key. A false from any step stops the sequence and keeps whatever was already
  /// loaded. A second call adds the same keys again to maps that Clear does not empty, and
  /// Dictionary.Add throws on a duplicate key.
  /// </summary>
  public bool  LoadProspectTables(Dictionary<int, TeamInfo> teamInfoMap)
  {
    bool isSuccess = LoadBatterInfoTable();
    if(isSuccess == false) return false;

    isSuccess = LoadPitcherInfoTable();
    if(isSuccess == false) return false;

    isSuccess = LoadNameTable();
    if(isSuccess == false) return false;

    isSuccess = LoadStyleTable();
    if(isSuccess == false) return false;

    isSuccess = LoadPotenTable();
    if(isSuccess == false) return false;

    isSuccess = LoadPitchAbilTable();
    if(isSuccess == false) return false;

    isSuccess = LoadAddPitchTable();
    if(isSuccess == false) return false;

    isSuccess = LoadChangeNameTable();
    if(isSuccess == false) return false;

    // Regular conditions cover every enabled team except the nine indices that get fixed national
    // years below, with team indices 101–151 trimmed to 1990 onward. Example: team 110 spanning
    // 1985–1995 keeps 1990–1995 here and 1985–1989 in oldMLBList. Such a team ending in 1989 or
    // earlier is left out here entirely.
    List<ProspectCondition>  conditionList = new List<ProspectCondition>();

    foreach(KeyValuePair<int, TeamInfo> pair in teamInfoMap)
    {
        if(
            pair.Value.teamIndex == 18 ||
            pair.Value.teamIndex == 19 ||
            pair.Value.teamIndex == 21 ||
            pair.Value.teamIndex == 81 ||
            pair.Value.teamIndex == 82 ||
            pair.Value.teamIndex == 83 ||
            pair.Value.teamIndex == 85 ||
            pair.Value.teamIndex == 86 ||
            pair.Value.teamIndex == 87)
        {
          continue;
        }
      if(pair.Value.prospectEnable == 0)
      {
        continue;
      }

      ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, pair.Value.fromYear, pair.Value.toYear);
      if((condition.teamIndex >= 101) && (condition.teamIndex < 152))
      {
        if(condition.fromYear <= OLDMLB_YEAR_MAX)
        {
          condition.fromYear = 1990;
        }
        if(condition.toYear <= OLDMLB_YEAR_MAX)
        {
          continue;
        }
      }

      conditionList.Add(condition);
    }
    
    // National conditions are fixed single years for the nine excluded team indices. They are
    // added whenever the team is in teamInfoMap, regardless of prospectEnable; team 19, for
    // example, gets 2006, 2009, 2013 and 2015.
    List<ProspectCondition> nationalList = new  List<ProspectCondition>();

    foreach(KeyValuePair<int, TeamInfo> pair in teamInfoMap)
    {
      if(pair.Value.teamIndex == 18)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 2000, 2000);
        nationalList.Add(condition);

        condition.fromYear  = 2008;
        condition.toYear    = 2008;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 19)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 2006, 2006);
        nationalList.Add(condition);

        condition.fromYear  = 2009;
        condition.toYear    = 2009;
        nationalList.Add(condition);

        condition.fromYear  = 2013;
        condition.toYear    = 2013;
        nationalList.Add(condition);

        condition.fromYear  = 2015;
        condition.toYear    = 2015;
        nationalList.Add(condition);

      }
      if(pair.Value.teamIndex == 21)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 1998, 1998);
        nationalList.Add(condition);

        condition.fromYear  = 2002;
        condition.toYear    = 2002;
        nationalList.Add(condition);

        condition.fromYear  = 2006;
        condition.toYear    = 2006;
        nationalList.Add(condition);

        condition.fromYear  = 2010;
        condition.toYear    = 2010;
        nationalList.Add(condition);

        condition.fromYear  = ERROR_YEAR;
        condition.toYear    = ERROR_YEAR;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 81)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 2003, 2003);
        nationalList.Add(condition);

        condition.fromYear  = 2010;
        condition.toYear    = 2010;
        nationalList.Add(condition);

        condition.fromYear  = 2012;
        condition.toYear    = 2012;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 82)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 1984, 1984);
        nationalList.Add(condition);

        condition.fromYear  = 2001;
        condition.toYear    = 2001;
        nationalList.Add(condition);

        condition.fromYear  = 2011;
        condition.toYear    = 2011;
        nationalList.Add(condition);

        condition.fromYear  = 2013;
        condition.toYear    = 2013;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 83)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 2002, 2002);
        nationalList.Add(condition);

        condition.fromYear  = 2006;
        condition.toYear    = 2006;
        nationalList.Add(condition);

        condition.fromYear  = 2010;
        condition.toYear    = 2010;
        nationalList.Add(condition);

        condition.fromYear  = ERROR_YEAR;
        condition.toYear    = ERROR_YEAR;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 85)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 1992, 1992);
        nationalList.Add(condition);

        condition.fromYear  = 2004;
        condition.toYear    = 2004;
        nationalList.Add(condition);

        condition.fromYear  = 2008;
        condition.toYear    = 2008;
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 86)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, 2010, 2010);
        nationalList.Add(condition);
      }
      if(pair.Value.teamIndex == 87)
      {
        ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, ERROR_YEAR, ERROR_YEAR);
        nationalList.Add(condition);
      }
    }

    // OldMLB conditions are the complement of the trimming above: enabled teams 101–151 whose
    // range starts in 1989 or earlier, with toYear clamped to 1989.
    List<ProspectCondition>  oldMLBList = new List<ProspectCondition>();
    foreach(KeyValuePair<int, TeamInfo> pair in teamInfoMap)
    {
      if(pair.Value.prospectEnable == 0)
      {
        continue;
      }
      ProspectCondition condition = new ProspectCondition(pair.Value.teamIndex, pair.Value.fromYear, pair.Value.toYear);
      if((condition.teamIndex >= 101) && (condition.teamIndex < 152))
      {
        if(condition.fromYear > OLDMLB_YEAR_MAX)
        {
          continue;
        }
        if(condition.toYear > OLDMLB_YEAR_MAX)
        {
          condition.toYear = OLDMLB_YEAR_MAX;
        }
        oldMLBList.Add(condition);
      }
    }

    // Expands the three condition lists into per-card entries, using the loaded batter and pitcher
    // stat rows.
    bool retv = ConstructProspectList(ref conditionList, ref nationalList, ref oldMLBList, ref _prospectBasicInfoBatter, ref _prospectBasicInfoPitcher);
    if(retv == false) return false;

    return true;
  }

  /// <summary>
  /// Generates every prospect stat entry and stores each one twice. One key is the composite
  /// year*1000000 + team*1000 + position*10 + growth (1995, team 105, position 3, growth 2 gives
  /// 1995105032); the other is a running card index. Batter indices count up from 1900001
  /// (regular), down from 1999999 (national) and down from 1899999 (OldMLB). Pitcher indices go
  /// 1360001 up, 1399999 down and 1859999 down. A missing stat row returns false and keeps the
  /// entries added so far.
  /// </summary>
  private bool ConstructProspectList(ref List<ProspectCondition> conditionList, ref List<ProspectCondition> nationalList, ref List<ProspectCondition> oldMLBList, ref Dictionary<int, ProspectBasicInfoBatter> batterStat, ref Dictionary<int, ProspectBasicInfoPitcher> pitcherStat)
  {
    #region batter
    int  achievementValue = 1000000;

    int  nameBaseIndex            = 900001;
    nameBaseIndex += achievementValue;
    // lastYear comes from the app config. With the same condition lists, raising it appends
    // entries after the earlier ones in each section without shifting their indices, because every
    // regular and national loop visits years in ascending order.
    int  lastYear = Singleton<AppManager>.Instance.Config.prospectMaxYear;

    #region Regular Year
    List<int>                              teamList = new List<int>();
    for(int year = PROSPECT_YEAR_MIN; year <= lastYear; year++)
    {
      // From ERROR_YEAR on, each year gets two passes. Pass 0 generates teams 101 and above
      // immediately, plus every team in 2016, and only records teams below 101 in teamList. Pass 1
      // then generates the recorded teams, so they get running indices after the others that year.
      // Pass 1 also skips a missing stat key instead of failing.
      for(int l=0; l < (year >= ERROR_YEAR ? 2 : 1); l++)
      {
        if(l == 0)
        {
          teamList.Clear();
          for(int it=0; it < conditionList.Count; it++)
          {
              // Team index 0 is skipped in every section.
              if(conditionList[it].teamIndex == 0)
              {
                  continue;
              }

            int from = conditionList[it].fromYear;
            int to   = conditionList[it].toYear;
            int tTeam = conditionList[it].teamIndex;
            if(from <= year && year <= to)
            {
                if(tTeam < 101 && year >= ERROR_YEAR && year != PROS_YEAR_TEAM_ORDERED_2016)
                {
                    teamList.Add(conditionList[it].teamIndex);
                }
                else
                {
                    // Produces 48 entries per team-year, positions 2..9 times growth 1..6, each
                    // taking the next running index.
                    for(int p = MIN_BATTER_POS; p <= MAX_BATTER_POS; p++)
                    {
                        for(int gr = 1; gr <= MAX_BATTER_GROWTH_TYPE; gr++)
                        {
                            int cardIndex = (year * 1000000) + (tTeam * 1000) + (p * 10) + (gr);
                            int keyVal    = (p * 10) + gr;

                            ProspectBasicInfoBatter   basicBatterInfo;
                            if(batterStat.TryGetValue(keyVal, out basicBatterInfo) == false)
                            {
                                return false;
                            }

                            ProspectInfoBatter   info = new ProspectInfoBatter();
                            info.team         = tTeam;
                            info.year         = year;
                            info.growth         = gr;
                            info.position     = p;
                            info.cardIndex    = nameBaseIndex;
                            info.batter       = new ProspectBasicInfoBatter(basicBatterInfo);

                            // Only the first entry for a composite index is stored. A repeat still
                            // consumes a running index, so the indices after it keep their
                            // positions.
                            if(_prospectInfoBatter.ContainsKey(cardIndex) == false)
                            {
                                _prospectInfoBatter.Add(cardIndex, info);
                                _prospectInfoBatterByIndex.Add(nameBaseIndex, info);
                            }

                            nameBaseIndex += 1;
                        }
                    }
                }
            }
          }
        }
        else
        {
          // Second pass for the deferred teams, with the same 48-entry expansion per team.
          for(int it=0; it < teamList.Count; it++)
            {
                int tTeam = teamList[it];
                for(int p = MIN_BATTER_POS; p <= MAX_BATTER_POS; p++)
                {
                for(int gr = 1; gr <= MAX_BATTER_GROWTH_TYPE; gr++)
                    {
                    int cardIndex = (year * 1000000) + (tTeam * 1000) + (p * 10) + (gr);
                        int keyVal    = (p * 10) + gr;

                    ProspectBasicInfoBatter   basicBatterInfo;
                        if(batterStat.TryGetValue(keyVal, out basicBatterInfo) == false)
                        {
                            continue;
                        }

                    ProspectInfoBatter   info = new ProspectInfoBatter();
                        info.team         = tTeam;
                    info.year         = year;
                        info.growth         = gr;
                        info.position     = p;
                        info.cardIndex    = nameBaseIndex;
                        info.batter       = new ProspectBasicInfoBatter(basicBatterInfo);

                        if(_prospectInfoBatter.ContainsKey(cardIndex) == false)
                        {
                            _prospectInfoBatter.Add(cardIndex, info);
                            _prospectInfoBatterByIndex.Add(nameBaseIndex, info);
                        }

                    nameBaseIndex += 1;
                    }
                }
            }
        }
      }
    }
    #endregion

    #region National Year
    // National batter entries count down from 1999999 as years ascend and conditions are walked in
    // list order.
    nameBaseIndex = 999999;
    nameBaseIndex += achievementValue;
    for(int year = PROSPECT_YEAR_MIN; year <= lastYear; year++)
    {
      for(int it=0; it < nationalList.Count; it++)
      {
        if(nationalList[it].teamIndex == 0)
        {
            continue;
        }

        int from = nationalList[it].fromYear;
        int to   = nationalList[it].toYear;

        if(from <= year && year <= to)
        {
          for(int p = MIN_BATTER_POS; p <= MAX_BATTER_POS; p++)
          {
            for(int gr = 1; gr <= MAX_BATTER_GROWTH_TYPE; gr++)
            {
                int cardIndex = (year * 1000000) + (nationalList[it].teamIndex * 1000) + (p * 10) + (gr);
                int keyVal    = (p * 10) + gr;

                ProspectBasicInfoBatter   basicBatterInfo;
                if(batterStat.TryGetValue(keyVal, out basicBatterInfo) == false)
                {
                  return false;
                }

                ProspectInfoBatter   info = new ProspectInfoBatter();
                info.team         = nationalList[it].teamIndex;
                info.year         = year;
                info.growth         = gr;
                info.position     = p;
                info.cardIndex    = nameBaseIndex;
                info.batter       = new ProspectBasicInfoBatter(basicBatterInfo);

                if(_prospectInfoBatter.ContainsKey(cardIndex) == false)
                {
                    _prospectInfoBatter.Add(cardIndex, info);
                    _prospectInfoBatterByIndex.Add(nameBaseIndex, info);
                }

                nameBaseIndex -= 1;
              }
          }
        }
      }
    }
    #endregion

    #region OldMLB
    nameBaseIndex = 899999;
    nameBaseIndex += achievementValue;
    // OldMLB walks years downward from 1989 to 1982, and the running index descends with it.
    for(int year = OLDMLB_YEAR_MAX; year >= PROSPECT_YEAR_MIN; year--)
    {
      for(int it=0; it < oldMLBList.Count; it++)
      {
        if(oldMLBList[it].teamIndex == 0)
        {
            continue;
        }

        int from = oldMLBList[it].fromYear;
        int to   = oldMLBList[it].toYear;

        if(from <= year && year <= to)
        {
          for(int p = MIN_BATTER_POS; p <= MAX_BATTER_POS; p++)
          {
            for(int gr = 1; gr <= MAX_BATTER_GROWTH_TYPE; gr++)
            {
              int cardIndex = (year * 1000000) + (oldMLBList[it].teamIndex * 1000) + (p * 10) + (gr);
              int keyVal    = (p * 10) + gr;

              ProspectBasicInfoBatter   basicBatterInfo;
              if(batterStat.TryGetValue(keyVal, out basicBatterInfo) == false)
              {
                return false;
              }

              ProspectInfoBatter   info = new ProspectInfoBatter();
              info.team         = oldMLBList[it].teamIndex;
              info.year         = year;
              info.growth         = gr;
              info.position     = p;
              info.cardIndex    = nameBaseIndex;
              info.batter       = new ProspectBasicInfoBatter(basicBatterInfo);

              _prospectInfoBatter.Add(cardIndex, info);
                _prospectInfoBatterByIndex.Add(nameBaseIndex, info);

              nameBaseIndex -= 1;
            }
          }
        }
      }
    }
    #endregion
    #endregion

    #region pitch
    // Pitcher sections mirror the batter ones with positions 10..12 and growth 0..9, giving 30
    // entries per team-year. teamList is reused and cleared again at each pass 0.
    nameBaseIndex = 360001;
    nameBaseIndex += achievementValue;
    #region Regular Year
    for(int year = PROSPECT_YEAR_MIN; year <= lastYear; year++)
    {
      for(int l=0; l < (year >= ERROR_YEAR ? 2 : 1); l++)
      {
        if(l == 0)
        {
          teamList.Clear();

          for(int it=0; it < conditionList.Count; it++)
          {
            if(conditionList[it].teamIndex == 0)
            {
                continue;
            }

            int from = conditionList[it].fromYear;
            int to   = conditionList[it].toYear;
            int tTeam = conditionList[it].teamIndex;
            if(from <= year && year <= to)
            {
              if(tTeam < 101 && year >= ERROR_YEAR && year != PROS_YEAR_TEAM_ORDERED_2016)
              {
                teamList.Add(conditionList[it].teamIndex);
              }
              else
              {
                for(int p = MIN_PITCHER_POS; p <= MAX_PITCHER_POS; p++)
                {
                  for(int gr = 0; gr <= MAX_PITCHER_GROWTH_TYPE; gr++)
                  {

                    // Growth 0 is included for pitchers, so the composite index can end in 0, such
                    // as 1995105100 for position 10, growth 0.
                    int cardIndex = (year * 1000000) + (tTeam * 1000) + (p * 10) + (gr);
                    int keyVal    = (p * 10) + gr;

                    ProspectBasicInfoPitcher   basicPitcherInfo;
                    if(pitcherStat.TryGetValue(keyVal, out basicPitcherInfo) == false)
                    {
                      return false;
                    }

                    ProspectInfoPitcher   info = new ProspectInfoPitcher();
                    info.team         = tTeam;
                    info.year         = year;
                    info.growth         = gr;
                    info.position     = p;
                    info.cardIndex    = nameBaseIndex;
                    info.pitcher      = new ProspectBasicInfoPitcher(basicPitcherInfo);

                    if(_prospectInfoPitcher.ContainsKey(cardIndex) == false)
                    {
                        _prospectInfoPitcher.Add(cardIndex, info);
                    _prospectInfoPitcherByIndex.Add(nameBaseIndex, info);
                    }

                    nameBaseIndex += 1;
                  }
                }
              }
            }
          }
        }
        else
        {
          // Deferred teams from pass 0; a missing stat key is skipped here rather than ending the
          // build.
          for(int it=0; it < teamList.Count; it++)
            {
                int tTeam = teamList[it];
                for(int p = MIN_PITCHER_POS; p <= MAX_PITCHER_POS; p++)
                {
                    for(int gr = 0; gr <= MAX_PITCHER_GROWTH_TYPE; gr++)
                    {

                        int cardIndex = (year * 1000000) + (tTeam * 1000) + (p * 10) + (gr);
                        int keyVal    = (p * 10) + gr;

                        ProspectBasicInfoPitcher    basicPitcherInfo;
                        if(pitcherStat.TryGetValue(keyVal, out basicPitcherInfo) == false)
                        {
                            continue;
                        }

                        ProspectInfoPitcher   info = new ProspectInfoPitcher();
                        info.team         = tTeam;
                        info.year         = year;
                        info.growth         = gr;
                        info.position     = p;
                        info.cardIndex    = nameBaseIndex;
                        info.pitcher      = new ProspectBasicInfoPitcher(basicPitcherInfo);

                        if(_prospectInfoPitcher.ContainsKey(cardIndex) == false)
                        {
                            _prospectInfoPitcher.Add(cardIndex, info);
                    _prospectInfoPitcherByIndex.Add(nameBaseIndex, info);
                        }

                        nameBaseIndex += 1;
                    }
                }
            }
        }
      }
    }
    #endregion

    #region National Year
    // National pitcher entries count down from 1399999.
    nameBaseIndex = 399999;
    nameBaseIndex += achievementValue;
    for(int year = PROSPECT_YEAR_MIN; year <= lastYear; year++)
    {
      for(int it=0; it < nationalList.Count; it++)
      {
        if(nationalList[it].teamIndex == 0)
        {
            continue;
        }

        int from = nationalList[it].fromYear;
        int to   = nationalList[it].toYear;

        if(from <= year && year <= to)
        {
          for(int p = MIN_PITCHER_POS; p <= MAX_PITCHER_POS; p++)
          {
            for(int gr = 0; gr <= MAX_PITCHER_GROWTH_TYPE; gr++)
            {
              int cardIndex = (year * 1000000) + (nationalList[it].teamIndex * 1000) + (p * 10) + (gr);
              int keyVal    = (p * 10) + gr;

              ProspectBasicInfoPitcher   basicPitcherInfo;
              if(pitcherStat.TryGetValue(keyVal, out basicPitcherInfo) == false)
              {
                return false;
              }

              ProspectInfoPitcher   info = new ProspectInfoPitcher();
              info.team         = nationalList[it].teamIndex;
              info.year         = year;
              info.growth         = gr;
              info.position     = p;
              info.cardIndex    = nameBaseIndex;
              info.pitcher      = new ProspectBasicInfoPitcher(basicPitcherInfo);

              if(_prospectInfoPitcher.ContainsKey(cardIndex) == false)
                {
                    _prospectInfoPitcher.Add(cardIndex, info);
                  _prospectInfoPitcherByIndex.Add(nameBaseIndex, info);
                }

              nameBaseIndex -= 1;
            }
          }
        }
      }
    }
    #endregion
    #region OldMLB
    // OldMLB pitcher entries count down from 1859999 while years run from 1989 down to 1982.
    nameBaseIndex = 859999;
    nameBaseIndex += achievementValue;
    for(int year = OLDMLB_YEAR_MAX; year >= PROSPECT_YEAR_MIN; year--)
    {
      for(int it=0; it < oldMLBList.Count; it++)
      {
        if(oldMLBList[it].teamIndex == 0)
        {
            continue;
        }

        int from = oldMLBList[it].fromYear;
        int to   = oldMLBList[it].toYear;

        if(from <= year && year <= to)
        {
          for(int p = MIN_PITCHER_POS; p <= MAX_PITCHER_POS; p++)
          {
            for(int gr = 0; gr <= MAX_PITCHER_GROWTH_TYPE; gr++)
            {
              int cardIndex = (year * 1000000) + (oldMLBList[it].teamIndex * 1000) + (p * 10) + (gr);
              int keyVal    = (p * 10) + gr;

              ProspectBasicInfoPitcher   basicPitcherInfo;
              if(pitcherStat.TryGetValue(keyVal, out basicPitcherInfo) == false)
              {
                return false;
              }

              ProspectInfoPitcher   info = new ProspectInfoPitcher();
              info.team         = oldMLBList[it].teamIndex;
              info.year         = year;
              info.growth         = gr;
              info.position     = p;
              info.cardIndex    = nameBaseIndex;
              info.pitcher      = new ProspectBasicInfoPitcher(basicPitcherInfo);

              _prospectInfoPitcher.Add(cardIndex, info);
                _prospectInfoPitcherByIndex.Add(nameBaseIndex, info);

              nameBaseIndex -= 1;
            }
          }
        }
      }
    }
    #endregion
    #endregion
    return true;
  }


  /// <summary>
  /// Each loader passes TableUtil a callback that adds one row per call; Dictionary.Add throws if
  /// two rows share a key.
  /// </summary>
  private bool  LoadBatterInfoTable()
  {
    TableUtil<ProspectBasicInfoBatter>.Load ("ProspectStatTableBatter", delegate (int i, ProspectBasicInfoBatter data) 
    {
      // Keyed by the row's own GetProspectStatKey. ConstructProspectList looks these up with
      // position*10 + growth and fails on a miss.
      _prospectBasicInfoBatter.Add(data.GetProspectStatKey(), data);
    });

    return true;
  }

  private bool  LoadPitcherInfoTable()
  {
    TableUtil<ProspectBasicInfoPitcher>.Load ("ProspectStatTablePitcher", delegate (int i, ProspectBasicInfoPitcher data) 
    {
      _prospectBasicInfoPitcher.Add(data.GetProspectStatKey(), data);
    });

    return true;
  }

  /// <summary>
  /// The KBO and CPBL name pairs are mutually exclusive on AppManager.IsTaiwan; the four MLB tables
  /// load in both cases.
  /// </summary>
  private bool  LoadNameTable()
  {
    if(AppManager.IsTaiwan == false)
    {
      TableUtil<ProspectNameInfo>.Load ("ProspectNameKBOFirst", delegate (int i, ProspectNameInfo data) 
      {
        _prospectNameKBOFirst.Add(data.maguPCIndex, data);
      });

      TableUtil<ProspectNameInfo>.Load ("ProspectNameKBOLast", delegate (int i, ProspectNameInfo data) 
      {
        _prospectNameKBOLast.Add(data.maguPCIndex, data);
      });
    }
    else
    {
      TableUtil<ProspectNameInfo>.Load ("ProspectNameCPBLFirst", delegate (int i, ProspectNameInfo data) 
      {
        _prospectNameCPBLFirst.Add(data.maguPCIndex, data);
      });

      TableUtil<ProspectNameInfo>.Load ("ProspectNameCPBLLast", delegate (int i, ProspectNameInfo data) 
      {
        _prospectNameCPBLLast.Add(data.maguPCIndex, data);
      });
    }

    TableUtil<ProspectNameInfo>.Load ("ProspectNameMLBFirst", delegate (int i, ProspectNameInfo data) 
    {
      _prospectNameMLBFirst.Add(data.maguPCIndex, data);
    });
    
    TableUtil<ProspectNameInfo>.Load ("ProspectNameMLBFirst_e", delegate (int i, ProspectNameInfo data) 
    {
      _prospectNameMLBFirst_e.Add(data.maguPCIndex, data);
    });

    TableUtil<ProspectNameInfo>.Load ("ProspectNameMLBLast", delegate (int i, ProspectNameInfo data) 
    {
      _prospectNameMLBLast.Add(data.maguPCIndex, data);
    });
    
    TableUtil<ProspectNameInfo>.Load ("ProspectNameMLBLast_e", delegate (int i, ProspectNameInfo data) 
    {
      _prospectNameMLBLast_e.Add(data.maguPCIndex, data);
    });

    return true;
  }

  private bool  LoadStyleTable()
  {
    TableUtil<ProspectStyleInfo>.Load ("ProspectStyle", delegate (int i, ProspectStyleInfo data) 
    {
      _prospectStyleInfo.Add(data.index, data);
    });
    return true;
  }

  private bool  LoadPotenTable()
  {
    TableUtil<ProspectPotenInfo>.Load ("ProspectPoten", delegate (int i, ProspectPotenInfo data) 
    {
      _prospectPotenInfo.Add(data.index, data);
    });
    return true;
  }

    private bool LoadPitchAbilTable()
  {
    TableUtil<ProspectPitchAbilInfo>.Load("ProspectPitchAbility", delegate (int i, ProspectPitchAbilInfo data)
    {
      // Keyed by stuffIndex, the value GetProspectPitchAbility receives for an added pitch.
      _prospectPitchAbilInfoMap.Add(data.stuffIndex, data);
    });
    return true;
  }

    private bool LoadAddPitchTable()
    {
        TableUtil<ProspectAddPitchInfo>.Load("ProspectAdditionalPitch", delegate (int i, ProspectAddPitchInfo data)
        {
            // Keyed by growthType.
            _prospectAddPitchMap.Add(data.growthType, data);
        });
        return true;
    }

    private bool LoadChangeNameTable()
    {
      // Nothing loads when AppManager.IsTaiwan, which leaves GetProspectChangeName with empty
      // maps.
      if(AppManager.IsTaiwan == true) return true;

      TableUtil<ProspectChangeNameInfo>.Load("ProspectChangeNameKBO", delegate (int i, ProspectChangeNameInfo data)
      {
        _prospectChangeNameKBO.Add(data.index, data);
      });
      TableUtil<ProspectChangeNameMLBInfo>.Load("ProspectChangeNameMLB", delegate (int i, ProspectChangeNameMLBInfo data)
      {
        // Duplicate MLB indices keep the first row instead of throwing, unlike the KBO table
        // loaded above.
        if(!_prospectChangeNameMLB.ContainsKey(data.index))
        {
          _prospectChangeNameMLB.Add(data.index, data);
        }
      });
      return true;
    }
}
