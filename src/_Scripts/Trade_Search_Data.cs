/*
 * Holds trade search filters: one struct for batter filters, one for pitcher filters, and
 * TradeSearchData, which owns both together with a simple-search struct and an optional save
 * callback. Each filter struct is reset with Clean, filled with SetData and read back through
 * getter properties, and its dictionaries are created on first access. TradeSearchData's
 * constructor calls ClearData, so the batter and pitcher filters start at their match-all values,
 * and its SaveSearch methods write straight into the stored struct fields. Because the filters are
 * value types, the properties hand out copies, but those copies share the same dictionary objects.
 */
using UnityEngine;
using System.Collections.Generic;
using MaGuPacketLib.Enum;

namespace Trade.Search
{
    /// <summary>
    /// Batter filter values; the properties are read-only, so the fields change only through
    /// SetData and Clean.
    /// </summary>
    public struct STradeSearchBatter
    {
        private eTradeBatterForms _form;
        public eTradeBatterForms Form { get { return _form; } }
        private eTradeBatterEnchantType _enchantType;
        public eTradeBatterEnchantType EnchantType { get { return _enchantType; } }
        private eTradeStatRange _power;
        public eTradeStatRange Power { get { return _power; } }
        private eTradeStatRange _contact;
        public eTradeStatRange Contact { get { return _contact; } }
        private eTradeStatRange _speed;
        public eTradeStatRange Speed { get { return _speed; } }
        private eTradeStatRange _throwing;
        public eTradeStatRange Throwing { get { return _throwing; } }
        private eTradeStatRange _defence;
        public eTradeStatRange Defence { get { return _defence; } }
        private string _potential;
        public string Potential { get { return _potential; } }
        private eTradeBatterPosition _dualPosition;
        public eTradeBatterPosition DualPosition { get { return _dualPosition; } }
        /// <summary>
        /// Maps each weather to whether veteran cards in it are included; after Clean every weather
        /// in SearchUseData.UseCardWeather maps to true.
        /// </summary>
        private Dictionary<eCardWeather, bool> _veteranWeatherOn;
        /// <summary>
        /// Lists the weathers switched on, in UseCardWeather order. Every weather in UseCardWeather
        /// must be a key, as Clean ensures; a dictionary from SetData that lacks one makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public List<eCardWeather> VeteranWeather
        {
            get
            {
                List<eCardWeather> list = new List<eCardWeather>(2);
                for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
                {
                    if (VeteranWeatherOnDic[SearchUseData.UseCardWeather[i]])
                    {
                        list.Add(SearchUseData.UseCardWeather[i]);
                    }
                }
                return list;
            }
        }
        private string _veteranPotential;
        public string VeteranPotential { get { return _veteranPotential; } }
        /// <summary>
        /// Creates the dictionary on first use, so a default struct, whose field is null, can still
        /// be read and filled by Clean.
        /// </summary>
        private Dictionary<eCardWeather, bool> VeteranWeatherOnDic
        {
            get
            {
                if (null == _veteranWeatherOn)
                {
                    _veteranWeatherOn = new Dictionary<eCardWeather, bool>(2);
                }
                return _veteranWeatherOn;
            }
        }

        /// <summary>
        /// Stores every argument as given. The weather dictionary is kept by reference, so the
        /// caller and this filter see each other's later changes, and a null one is replaced by an
        /// empty dictionary on the next access.
        /// </summary>
        public void SetData(eTradeBatterForms pForm, eTradeBatterEnchantType pEnchantType, eTradeStatRange pPower, eTradeStatRange pContact, eTradeStatRange pSpeed, eTradeStatRange pThrowing, eTradeStatRange pDefence, string pPotential, eTradeBatterPosition pDualPosition, Dictionary<eCardWeather, bool> pVeteranWeatherOn, string pVeteranPotential)
        {
            _form = pForm;
            _enchantType = pEnchantType;
            _power = pPower;
            _contact = pContact;
            _speed = pSpeed;
            _throwing = pThrowing;
            _defence = pDefence;
            _potential = pPotential;
            _dualPosition = pDualPosition;
            _veteranWeatherOn = pVeteranWeatherOn;
            _veteranPotential = pVeteranPotential;
            Print("SetData");
        }

        /// <summary>
        /// Sets each filter to its match-all value. Missing weather entries are added and every
        /// entry is then set to true, which also switches on all weathers in a dictionary handed in
        /// earlier through SetData.
        /// </summary>
        public void Clean()
        {
            _form = eTradeBatterForms.TRADE_BATTER_FORM_ALL;
            _enchantType = eTradeBatterEnchantType.TRADE_BATTER_ENCHANT_ALL;
            _power = eTradeStatRange.STAT_ALL;
            _contact = eTradeStatRange.STAT_ALL;
            _speed = eTradeStatRange.STAT_ALL;
            _throwing = eTradeStatRange.STAT_ALL;
            _defence = eTradeStatRange.STAT_ALL;
            _potential = string.Empty;
            _dualPosition = eTradeBatterPosition.TRADE_BATTER_POSITION_ALL;

            for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
            {
                if (!VeteranWeatherOnDic.ContainsKey(SearchUseData.UseCardWeather[i]))
                {
                    VeteranWeatherOnDic.Add(SearchUseData.UseCardWeather[i], true);
                }
                VeteranWeatherOnDic[SearchUseData.UseCardWeather[i]] = true;
            }
            _veteranPotential = string.Empty;
            Print("Clean");
        }

        /// <summary>
        /// Unlike VeteranWeather, an unknown weather gives false instead of throwing.
        /// </summary>
        public bool IsOnVeteranWeather(eCardWeather weather)
        {
            if (VeteranWeatherOnDic.ContainsKey(weather))
            {
                return VeteranWeatherOnDic[weather];
            }
            return false;
        }

        /// <summary>
        /// Builds comma-separated text of each weather name followed by True or False, in
        /// UseCardWeather order; a weather without a key shows False.
        /// </summary>
        private void Print(string functionName)
        {
            string visualVetWeater = string.Empty;
            for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
            {
                eCardWeather weather = SearchUseData.UseCardWeather[i];
                bool onOff = false;
                if (VeteranWeatherOnDic.ContainsKey(weather))
                {
                    onOff = VeteranWeatherOnDic[weather];
                }
                visualVetWeater += string.Format("{0}{1} {2}"
                                                    , (i == 0) ? string.Empty : ", "
                                                    , SearchUseData.UseCardWeather[i].ToString()
                                                    , onOff);
            }
        }
    }

    /// <summary>
    /// Pitcher filter values; the pitch-type ranges live in a dictionary keyed by eStuffKey.
    /// </summary>
    public struct STradeSearchPitcher
    {
        private eTradePitcherForms _form;
        public eTradePitcherForms Form { get { return _form; } }
        private MaGuClientEnums.eEnchantType _enchantType;
        public MaGuClientEnums.eEnchantType EnchantType { get { return _enchantType; } }
        private Dictionary<eStuffKey, TradeStuffSearchInfo> _stuffDic;
        /// <summary>
        /// Returns the stored entries for keys 0 to 8 in key order. Keys 1 to 8 are always present
        /// because reading StuffDic fills them; key 0 appears only if SetStuffInfo stored an info
        /// with that key.
        /// </summary>
        public List<TradeStuffSearchInfo> StuffList
        {
            get
            {
                List<TradeStuffSearchInfo> stuffList = new List<TradeStuffSearchInfo>(2);
                for (byte stuffKey = 0; stuffKey < 9; stuffKey++)
                {
                    if (StuffDic.ContainsKey((eStuffKey)stuffKey))
                    {
                        stuffList.Add(StuffDic[(eStuffKey)stuffKey]);
                    }
                }
                return stuffList;
            }
        }
        private string _potential;
        public string Potential { get { return _potential; } }
        private eTradePitcherPosition _dualPosition;
        public eTradePitcherPosition DualPosition { get { return _dualPosition; } }
        private Dictionary<eCardWeather, bool> _veteranWeather;
        public List<eCardWeather> VeteranWeather
        {
            get
            {
                List<eCardWeather> list = new List<eCardWeather>(2);
                for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
                {
                    if (VeteranWeatherOnDic[SearchUseData.UseCardWeather[i]])
                    {
                        list.Add(SearchUseData.UseCardWeather[i]);
                    }
                }
                return list;
            }
        }
        private string _veteranPotential;
        public string VeteranPotential { get { return _veteranPotential; } }

        /// <summary>
        /// Each read creates the dictionary if needed and adds a default entry for every missing
        /// key from 1 to 8, with range STAT_ALL and an empty combo value, so callers always see at
        /// least those eight slots.
        /// </summary>
        private Dictionary<eStuffKey, TradeStuffSearchInfo> StuffDic
        {
            get
            {
                if (null == _stuffDic)
                {
                    _stuffDic = new Dictionary<eStuffKey, TradeStuffSearchInfo>(2);
                }

                for (byte i = 1; i < 9; i++)
                {
                    if (!_stuffDic.ContainsKey((eStuffKey)i))
                    {
                        TradeStuffSearchInfo info = new TradeStuffSearchInfo();
                        info.StuffKey = (eStuffKey)i;
                        info.range = eTradeStatRange.STAT_ALL;
                        info.StuffKeyComboValue = string.Empty;
                        _stuffDic.Add((eStuffKey)i, info);
                    }
                }
                return _stuffDic;
            }
        }
        /// <summary>
        /// Created on first use for the same reason as the batter struct's weather dictionary.
        /// </summary>
        private Dictionary<eCardWeather, bool> VeteranWeatherOnDic
        {
            get
            {
                if (null == _veteranWeather)
                {
                    _veteranWeather = new Dictionary<eCardWeather, bool>(2);
                }
                return _veteranWeather;
            }
        }

        /// <summary>
        /// Each stuff info is stored under its own StuffKey, so parameter order does not pick the
        /// slot, and two infos with the same key leave only the later one. A slot that none of the
        /// seven infos names keeps whatever it held before. The weather dictionary is kept by
        /// reference, as in the batter struct.
        /// </summary>
        public void SetData(eTradePitcherForms pForm, MaGuClientEnums.eEnchantType pEnchantType, TradeStuffSearchInfo pStuffS, TradeStuffSearchInfo pStuffW, TradeStuffSearchInfo pStuffA, TradeStuffSearchInfo pStuffD, TradeStuffSearchInfo pStuffZ, TradeStuffSearchInfo pStuffX, TradeStuffSearchInfo pStuffC, string pPotential, eTradePitcherPosition pDualPosition, Dictionary<eCardWeather, bool> pVeteranWeather, string pVeteranPotential)
        {
            _form = pForm;
            _enchantType = pEnchantType;
            SetStuffInfo(pStuffS);
            SetStuffInfo(pStuffW);
            SetStuffInfo(pStuffA);
            SetStuffInfo(pStuffD);
            SetStuffInfo(pStuffZ);
            SetStuffInfo(pStuffX);
            SetStuffInfo(pStuffC);
            _potential = pPotential;
            _dualPosition = pDualPosition;
            _veteranWeather = pVeteranWeather;
            _veteranPotential = pVeteranPotential;
            Print("SetData");
        }

        /// <summary>
        /// Clear empties the stuff dictionary, but the next read through StuffDic adds default
        /// entries for keys 1 to 8 again. StuffList therefore returns eight STAT_ALL entries after
        /// Clean, and any key-0 entry is gone. The enchant type resets to enchantType_None.
        /// </summary>
        public void Clean()
        {
            _form = eTradePitcherForms.TRADE_PITCHER_FORM_ALL;
            _enchantType = MaGuClientEnums.eEnchantType.enchantType_None;
            StuffDic.Clear();
            _potential = string.Empty;
            _dualPosition = eTradePitcherPosition.TRADE_PITCHER_POSITION_ALL;

            for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
            {
                if (!VeteranWeatherOnDic.ContainsKey(SearchUseData.UseCardWeather[i]))
                {
                    VeteranWeatherOnDic.Add(SearchUseData.UseCardWeather[i], true);
                }
                VeteranWeatherOnDic[SearchUseData.UseCardWeather[i]] = true;
            }
            _veteranPotential = string.Empty;
            Print("Clean");
        }

        public bool IsOnVeteranWeather(eCardWeather weather)
        {
            if (VeteranWeatherOnDic.ContainsKey(weather))
            {
                return VeteranWeatherOnDic[weather];
            }
            return false;
        }

        /// <summary>
        /// Inserts or replaces the entry. Because reading StuffDic refills keys 1 to 8 first, the
        /// Add branch runs only for a key outside that range, such as 0.
        /// </summary>
        private void SetStuffInfo(TradeStuffSearchInfo pStuffInfo)
        {
            if (!StuffDic.ContainsKey(pStuffInfo.StuffKey))
            {
                StuffDic.Add(pStuffInfo.StuffKey, pStuffInfo);
            }
            StuffDic[pStuffInfo.StuffKey] = pStuffInfo;
        }

        /// <summary>
        /// Builds text listing each stored key from 1 to 8 with its combo value and range, followed
        /// by the same weather on/off text as the batter struct.
        /// </summary>
        private void Print(string functionName)
        {
            string visualStuff = string.Empty;
            for (byte stuffKey = 1; stuffKey < 9; stuffKey++)
            {
                eStuffKey stuff = (eStuffKey)stuffKey;
                if (StuffDic.ContainsKey(stuff))
                {
                    visualStuff += string.Format("{0}{1} {2} {3} "
                                                   , (stuffKey == 1) ? string.Empty : ", "
                                                   , StuffDic[stuff].StuffKey.ToString()
                                                   , StuffDic[stuff].StuffKeyComboValue
                                                   , StuffDic[stuff].range);
                }
            }

            string visualVetWeater = string.Empty;
            for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
            {
                eCardWeather weather = SearchUseData.UseCardWeather[i];
                bool onOff = false;
                if (VeteranWeatherOnDic.ContainsKey(weather))
                {
                    onOff = VeteranWeatherOnDic[weather];
                }
                visualVetWeater += string.Format("{0}{1} {2}"
                                                   , (i == 0) ? string.Empty : ", "
                                                   , SearchUseData.UseCardWeather[i].ToString()
                                                   , onOff);
            }
        }
    }
 
	/// <summary>
	/// Owns the current search filters and forwards each save request to the matching struct's
	/// setter.
	/// </summary>
	public class TradeSearchData
	{		
        public delegate void DelSaveData();

		//***  멤버변수 ***
        STradeSearchSimple _searchSimple;
        /// <summary>
        /// Each of these properties returns a copy of the struct, so calling SetData or Clean on
        /// the returned value leaves the stored filter unchanged, although both share the same
        /// dictionaries.
        /// </summary>
        public STradeSearchSimple SearchSimple { get { return _searchSimple; } }
        STradeSearchBatter _searchBatter;
        public STradeSearchBatter SearchBatter { get { return _searchBatter; } }
        STradeSearchPitcher _searchPitcher;
        public STradeSearchPitcher SearchPitcher { get { return _searchPitcher; } }

        /// <summary>
        /// IsSimple and IsBatter start true and are plain flags; setting them changes no stored
        /// filter.
        /// </summary>
        bool _isSimple = true;
        public bool IsSimple
        {
            get { return _isSimple; }
            set
            {
                _isSimple = value;
            }
        }

        bool _isBatter = true;
        public bool IsBatter
        {
            get { return _isBatter; }
            set
            {
                _isBatter = value;
            }
        }

        /// <summary>
        /// Holds a single callback; SetDelSaveData replaces any earlier one rather than adding to
        /// it.
        /// </summary>
        DelSaveData _delSaveData = null;

        //***  함수 ***
		public TradeSearchData()
        {
            ClearData();
        }

        public void SetDelSaveData(DelSaveData del)
        {
            _delSaveData = del;
        }

        /// <summary>
        /// Invokes the callback if one is set and does nothing otherwise. The SaveSearch methods
        /// below never call it, so persisting filters needs a separate SaveData call.
        /// </summary>
        public void SaveData()
        {
            if (null != _delSaveData)
            {
                _delSaveData();
            }
        }

        public void ClearData()
        {
            // Clean is called on the fields, not the properties, so the stored structs are reset;
            // going through SearchBatter or SearchPitcher would reset only copies.
            _searchSimple.Clean();
            _searchBatter.Clean();
            _searchPitcher.Clean();
        }

        #region Set Data
        /// <summary>
        /// Hands every simple-search value to the stored simple-search struct in one call.
        /// </summary>
        public void SaveSearchSimpleData(string pName, eCardLeague pLeague, int pTeam, bool pYearSimple, int pYearMin, int pYearMax, Dictionary<eCardGrade, bool> pGradeOn, Dictionary<eCardWeather, bool> pWeatherOn, eTradeBatterPosition pCardPositionBatter, eTradePitcherPosition pCardPositionPitcher)
        {
            _searchSimple.SetData(pName, pLeague, pTeam, pYearSimple, pYearMin, pYearMax, pGradeOn, pWeatherOn, pCardPositionBatter, pCardPositionPitcher);
        }
        /// <summary>
        /// Changes only the team in the stored simple search.
        /// </summary>
        public void SaveSearchData_Team(int teamIndex)
        {
            _searchSimple.SetTeam(teamIndex);
        }
        /// <summary>
        /// Changes only the league in the stored simple search.
        /// </summary>
        public void SaveSearchData_League(eCardLeague cardLeague)
        {
            _searchSimple.SetLeague(cardLeague);
        }

        public void SaveSearchBatterData(eTradeBatterForms pForm, eTradeBatterEnchantType pEnchantType, eTradeStatRange pPower, eTradeStatRange pContact, eTradeStatRange pSpeed, eTradeStatRange pThrowing, eTradeStatRange pDefence, string pPotential, eTradeBatterPosition pDualPosition, Dictionary<eCardWeather, bool> pVeteranWeatherOn, string pVeteranPotential)
        {
            // Replaces every batter filter at once; the weather dictionary passed in becomes
            // shared with the stored struct.
            _searchBatter.SetData(pForm, pEnchantType, pPower, pContact, pSpeed, pThrowing, pDefence, pPotential, pDualPosition, pVeteranWeatherOn, pVeteranPotential);
        }

        public void SaveSearchPitcherData(eTradePitcherForms pForm, MaGuClientEnums.eEnchantType pEnchantType, TradeStuffSearchInfo pStuffS, TradeStuffSearchInfo pStuffW, TradeStuffSearchInfo pStuffA, TradeStuffSearchInfo pStuffD, TradeStuffSearchInfo pStuffZ, TradeStuffSearchInfo pStuffX, TradeStuffSearchInfo pStuffC, string pPotential, eTradePitcherPosition pDualPosition, Dictionary<eCardWeather, bool> pVeteranWeather, string pVeteranPotential)
        {
            // Replaces the pitcher filters; a stuff slot that none of the seven infos names keeps
            // its earlier entry.
            _searchPitcher.SetData(pForm, pEnchantType, pStuffS, pStuffW, pStuffA, pStuffD, pStuffZ, pStuffX, pStuffC, pPotential, pDualPosition, pVeteranWeather, pVeteranPotential);
        }
        #endregion		
	}
}
