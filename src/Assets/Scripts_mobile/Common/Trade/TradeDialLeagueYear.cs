using System;
using UnityEngine;

//using Net.Maple.Community;
//using MapleBaseballGameClient_Common;

namespace Trade
{
	/// <summary>
	/// Builds the year dial for a card league, newest year first.
	/// </summary>
	public class TradeDialLeagueYear
	{
		/// <summary>카드리그별 선수의 소속 연도 범위 : 최소값</summary>
		private int _minYear;
		
		/// <summary>카드리그별 선수의 소속 연도 범위 : 최대값</summary>
		private int _maxYear;

		/// <summary>선수의 소속 연도 휠다이얼 목록리스트</summary>
		private string[] _WheelDialStrings;

		/// <summary>최소값</summary>
		public int MinYear
		{
			get { return _minYear; }
		}
		
		/// <summary>최대값</summary>
		public int MaxYear
		{
			get { return _maxYear; }
		}

		/// <summary>카드선수 리그별 소속 연도만큼의 목록리스트를 생성함.</summary>
		public void SetWheelDialStrings(MaGuPacketLib.Enum.eCardLeague _league)
		{
			// Taken from the device clock, so the list gains one year each new calendar year.
			_maxYear = System.DateTime.Now.Year;
			if (_league.Equals(MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE))
			{
				_minYear = TableManager.Instance.GetLeagueAllMinYear();
			}
			else
			{
				_minYear = TableManager.Instance.GetLeagueMinYear((int)_league);
			}
			
			// For example, a min of 2015 with a max of 2024 gives 10 entries, "2024" down to
			// "2015", and index 0 is the current year. The table min year must not be greater than
			// the current year plus one.
			_WheelDialStrings = new string[_maxYear - _minYear + 1];
			for (int i = 0; i < _WheelDialStrings.Length; i++)
			{
				_WheelDialStrings[i] = (_maxYear - i).ToString();
			}
		}
		
		/// <summary>생성된 목록리스트를 얻어옴.</summary>
		public string[] GetWheelDialStrings()
		{
			return _WheelDialStrings;
		}
		
		/// <summary>선수년도콤보박스에서 연도에 해당하는 인덱스를 골라냄.</summary>
		public int SelectYearIndex(int pYear)
		{
			if (_WheelDialStrings == null)
				return 0;
			
			for (int i = 0; i < _WheelDialStrings.Length; i++)
			{
				if (pYear.ToString().Equals(_WheelDialStrings[i]))
					return i;
			}
			
			// An unknown year, or a list not yet built, falls back to index 0, the newest year.
			return 0;
		}
		
		/// <summary>인덱스펄드에서 얻어온 ID연도 : 여기서 휠다이얼로 찾은 연도로 변환</summary>
		public int GetSettingYear(int pSelectIndex)
		{
			// [+++] 선수 소속 연도 적용
			int tmpPlayerYear = ConvertYearNumber(_WheelDialStrings[pSelectIndex]);
			
			return tmpPlayerYear;
		}

		/// <summary>범위에 해당하는 연도인지..?</summary>
		public bool IsInRange(int pYear)
		{
			// Both ends are inclusive.
			if (MinYear <= pYear && MaxYear >= pYear)
				return true;

			return false;
		}

		/// <summary>연도문자열 -> 정수형 변환</summary>
		private int ConvertYearNumber(string pYear)
		{
			int tmpYear = 0;

			// Text that does not parse gives 0.
			if (int.TryParse(pYear, out tmpYear))
				return tmpYear;

			return 0;
		}
	}
}
