using UnityEngine;
using System.Collections.Generic;
//using MaGuPacketLib.Request;
using MaGuPacketLib;
using MaGuPacketLib.Enum;

namespace Trade.Search
{
	// 선수 시세 조회 데이터
	public struct STradeSearchSimple
	{
		private string					_name;
		private eCardLeague				_league;
		private int						_teamIndex;

		private bool					_yearSimple;
		private int						_yearMin;
		private int						_yearMax;

		private Dictionary<eCardGrade, bool>	_gradeOn;
		private Dictionary<eCardWeather, bool>	_weatherOn;

		// 선수 포지션
		private eTradeBatterPosition 		_cardPositionBatter;	// 타자 포지션
		private eTradePitcherPosition 		_cardPositionPitcher;	// 투수 포지션

		public string Name { get { return _name; } }
		public eCardLeague League { get { return _league; } }
		public int Team { get { return _teamIndex; } }

		public bool IsYearSimple { get { return _yearSimple; } }
		public int YearMin { get { return _yearMin; } }
		public int YearMax { get { return _yearMax; } }

		public List<int> Year
		{
			get
			{
				List<int> list = new List<int>(3);
				if (_yearSimple == true || _yearMax == int.MaxValue)
				{
					list.Add(_yearMin);
				}
				else
				{
					for (int i = _yearMin; i <= _yearMax; i++)
					{
						list.Add(i);
					}
				}

				return list;
			}
		}

		public List<eCardGrade> Grade
		{
			get
			{
				List<eCardGrade> list = new List<eCardGrade>(2);
				for (byte i = 0; i < SearchUseData.UseCardGrade.Length; i++)
				{
					if (GradeOnDic[SearchUseData.UseCardGrade[i]] == true)
					{
						list.Add(SearchUseData.UseCardGrade[i]);
					}
				}
				return list;
			}
		}
		public List<eCardWeather> Weather
		{
			get
			{
				List<eCardWeather> list = new List<eCardWeather>(2);
				for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
				{
					if (WeatherOnDic[SearchUseData.UseCardWeather[i]] == true)
					{
						list.Add(SearchUseData.UseCardWeather[i]);
					}
				}
				return list;
			}
		}

		// 선수 포지션
		public eTradeBatterPosition PositionBatter { get { return _cardPositionBatter; } }	// 타자 포지션
		public eTradePitcherPosition PositionPitcher { get { return _cardPositionPitcher; } }	// 투수 포지션

		Dictionary<eCardGrade, bool> GradeOnDic
		{
			get
			{
				if (_gradeOn == null)
				{
					_gradeOn = new Dictionary<eCardGrade, bool>(2);
				}
				return _gradeOn;
			}
		}

		Dictionary<eCardWeather, bool> WeatherOnDic
		{
			get
			{
				if (_weatherOn == null)
				{
					_weatherOn = new Dictionary<eCardWeather, bool>(2);
				}
				return _weatherOn;
			}
		}

		public void SetData(
			  string pName
			, eCardLeague pLeague
			, int pTeam
			, bool pYearSimple
			, int pYearMin
			, int pYearMax
			, Dictionary<eCardGrade, bool> pGradeOn
			, Dictionary<eCardWeather, bool> pWeatherOn
			, eTradeBatterPosition pCardPositionBatter
			, eTradePitcherPosition pCardPositionPitcher)
		{
			_name = pName;
			_league = pLeague;
			_teamIndex = pTeam;

			_yearSimple = pYearSimple;
			_yearMin = pYearMin;
			_yearMax = pYearMax;

			_gradeOn = pGradeOn;
			_weatherOn = pWeatherOn;

			_cardPositionBatter = pCardPositionBatter;
			_cardPositionPitcher = pCardPositionPitcher;

			Print("SetData");
		}

		public void SetLeague(eCardLeague pLeague)
		{
			_league = pLeague;
		}

		public void SetTeam(int pTeam)
		{
			_teamIndex = pTeam;
		}

		public void Clean()
		{
			_name = string.Empty;
			_league = eCardLeague.CardLeague_NONE;
			_teamIndex = 0;
			_yearSimple = false;
			_yearMin = 0;
			_yearMax = int.MaxValue;
			for (byte i = 0; i < SearchUseData.UseCardGrade.Length; i++)
			{
				if (GradeOnDic.ContainsKey(SearchUseData.UseCardGrade[i]) == false)
				{
					GradeOnDic.Add(SearchUseData.UseCardGrade[i], true);
				}
				GradeOnDic[SearchUseData.UseCardGrade[i]] = true;
			}
			for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
			{
				if (WeatherOnDic.ContainsKey(SearchUseData.UseCardWeather[i]) == false)
				{
					WeatherOnDic.Add(SearchUseData.UseCardWeather[i], true);
				}
				WeatherOnDic[SearchUseData.UseCardWeather[i]] = true;
			}

			_cardPositionBatter = eTradeBatterPosition.TRADE_BATTER_POSITION_ALL;
			_cardPositionPitcher = eTradePitcherPosition.TRADE_PITCHER_POSITION_ALL;

			Print("Clean");
		}

		public bool IsOnGrade(eCardGrade grade)
		{
			if (GradeOnDic.ContainsKey(grade) == true)
				return GradeOnDic[grade];
			return false;
		}
		public bool IsOnWeather(eCardWeather weather)
		{
			if (WeatherOnDic.ContainsKey(weather) == true)
				return WeatherOnDic[weather];
			return false;
		}

		void Print(string functionName)
		{
#if UNITY_EDITOR
			string strGrade = string.Empty;
			for (byte i = 0; i < SearchUseData.UseCardGrade.Length; i++)
			{
				eCardGrade grade = SearchUseData.UseCardGrade[i];
				bool isoOn = false;
				if (GradeOnDic.ContainsKey(grade) == true)
				{
					isoOn = GradeOnDic[grade];
				}
				strGrade += string.Format("{0}{1} {2}", i == 0 ? string.Empty : ", ", grade.ToString(), isoOn);
			}

			string strWeather = string.Empty;
			for (byte i = 0; i < SearchUseData.UseCardWeather.Length; i++)
			{
				eCardWeather weather = SearchUseData.UseCardWeather[i];
				bool isoOn = false;
				if (WeatherOnDic.ContainsKey(weather) == true)
				{
					isoOn = WeatherOnDic[weather];
				}
				strWeather += string.Format("{0}{1} {2}", i == 0 ? string.Empty : ", ", weather.ToString(), isoOn);
			}
#endif
		}
	}

}// Trade.Search
