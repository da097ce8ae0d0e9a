/*
 * Holds the common part of a trade search form: name text, league toggle, team, a year range with
 * a same-year option, grade and weather toggles, and one position. That position is a batter or
 * pitcher position, depending on the loaded data. SetData fills fields and widgets from
 * TradeSearchData, dial callbacks and toggle events update the fields and refresh labels, and Save
 * reads them back into SearchData.SaveSearchSimpleData. Several getters also correct state as they
 * read it. The team is dropped when it no longer fits the selected league, and years outside the
 * dial's range are clamped and written back.
 */
using UnityEngine;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

namespace Trade.Search
{
	public class TradeSearchSimple : TradeSearchBase
	{
		public UIInputButton		inputName_;

		public UICheckbox			tglLeague_;

		public UIButton				btnTeamselect_;
		public UILabel				txtTeamName_;

		public UIButton				btnYearMin_;
		public UILabel				txtYearMin_;
		public UIButton				btnYearMax_;
		public UISprite				imgYearMax_;
		public UISprite				imgYearMaxArrow_;
		public UILabel				txtYearMax_;
		// 연도 동일 체크박스
		public UIToggle				tglYearSimple_;

		public UIToggle[]			tglGrade_;

		public UIToggle[]			tglWeather_;

		public UIButton				btnPosition_;
		public UILabel				txtPosition_;

		/// <summary>
		/// Created on first use by the YearDial property, so code should read it through the
		/// property rather than the field.
		/// </summary>
		private TradeDialLeagueYear	_yearDial;
		private TeamInfo			_teamInfo;
		private int					_yearMin;
		private int					_yearMax;
		/// <summary>
		/// Both positions are stored. _isBatter decides which one is shown and edited, and Save
		/// passes both.
		/// </summary>
		private eTradeBatterPosition	_batterPosition;
		private eTradePitcherPosition	_pitcherPosition;

		/// <summary>
		/// Set from SearchData in SetData; until then the panel acts as a batter search.
		/// </summary>
		private bool				_isBatter			= true;


		private TradeDialLeagueYear YearDial
		{
			get 
			{ 
				if(_yearDial == null)
					_yearDial = new TradeDialLeagueYear();
				return _yearDial;
			}
		}

		/// <summary>
		/// On Taiwan builds, this relabels the league toggle child named tgl_LeagueKBO. On the same
		/// builds, GetFramedLeague remaps toggle index 1.
		/// </summary>
		public void Awake()
		{
			if(AppManager.IsTaiwan)
			{
				UILabel lueValueName = tglLeague_.transform.FindChild("tgl_LeagueKBO").GetComponentInChildren<UILabel>();
				if(lueValueName != null)
				{
					lueValueName.text = "CPBL";
				}
			}	
		}

		private void Start()
		{
			tglLeague_.OnReverceBase_ = false;

			NGUIUtil.SetEventOnChange(this, "OnChange_League", tglLeague_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound",tglLeague_);
			NGUIUtil.SetEventOnClick(this, "OnClick_TeamSelect", btnTeamselect_);
			NGUIUtil.SetEventOnClick(this, "OnClick_YearMin", btnYearMin_);
			NGUIUtil.SetEventOnClick(this, "OnClick_YearMax", btnYearMax_);
			NGUIUtil.SetEventOnChange(this, "OnChange_YearSimple", tglYearSimple_);
			// The same-year toggle may have no UIButton, so one is added to give the click handler
			// a target.
			UIButton btnYearSimple = tglYearSimple_.GetComponent<UIButton>();
			if(btnYearSimple == null)
			{
				btnYearSimple = tglYearSimple_.gameObject.AddComponent<UIButton>();
			}
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", btnYearSimple);
			for(byte i = 0; i<tglGrade_.Length; i++)
			{
				NGUIUtil.SetEventOnChange(this, "OnClick_EmptySound", tglGrade_[i]); // 비활성 되어있지만 사용이 해지되지 않도록 함.
			}

			for(byte i = 0; i<tglWeather_.Length; i++)
			{
				NGUIUtil.SetEventOnChange(this, "OnClick_EmptySound", tglWeather_[i]); // 비활성 되어있지만 사용이 해지되지 않도록 함.
			}

			NGUIUtil.SetEventOnClick(this, "OnClick_Position", btnPosition_);

		}

		public override void SetData(TradeSearchData searchData)
		{
			base.SetData(searchData);

			// Read first, because SetUIPosition and the position dial depend on it.
			_isBatter = SearchData.IsBatter;

			inputName_.value = SearchData.SearchSimple.Name;
			tglLeague_.value = (int)SearchData.SearchSimple.League;

			// The table lookup may return null, which SetUITeam shows as the all-teams text.
			_teamInfo = UnitySingleton<TableManager>.Instance.GetTeamInfo(SearchData.SearchSimple.Team);
			SetUITeam(_teamInfo);
			
			// Set before SetDataYear, because SetDataYear branches on this toggle's current value.
			tglYearSimple_.value = SearchData.SearchSimple.IsYearSimple;
			SetDataYear(SearchData.SearchSimple.YearMin, SearchData.SearchSimple.YearMax);
			SetUIYear();

			for(byte i = 0; i<tglGrade_.Length; i++)
			{
				// Toggle i pairs with SearchUseData.UseCardGrade[i], the same pairing
				// GetFramedGradeOn uses when saving.
				tglGrade_[i].value = SearchData.SearchSimple.IsOnGrade(SearchUseData.UseCardGrade[i]);
			}

			for(byte i = 0; i<tglWeather_.Length; i++)
			{
				tglWeather_[i].value = SearchData.SearchSimple.IsOnWeather(SearchUseData.UseCardWeather[i]);
			}

			_batterPosition		= SearchData.SearchSimple.PositionBatter;
			_pitcherPosition	= SearchData.SearchSimple.PositionPitcher;
			SetUIPosition();
		}

		public override void Save()
		{
			SearchData.SaveSearchSimpleData(
				GetFramedName(), 
				GetFramedLeague(),
				GetFramedTeamIndex(),
				GetFramedYearSimple(),
				GetFramedYearMin(),
				GetFramedYearMax(),
				GetFramedGradeOn(),
				GetFramedWeatherOn(),
				GetFramedBatterPosition(),
				GetFramedPitcherPosition()
				);
		}

		private string GetFramedName()
		{
			string retName = inputName_.value;
			return retName;
		}

		/// <summary>
		/// On Taiwan builds, toggle index 1 is saved as league value 3; any other index is cast
		/// unchanged.
		/// </summary>
		private eCardLeague GetFramedLeague()
		{
			int index = tglLeague_.value;
			if(AppManager.IsTaiwan && index == 1)
				index = 3;
			return (eCardLeague)index;
		}

		/// <summary>
		/// This has a side effect. When a specific league is selected (toggle value not 0) and the
		/// stored team's leagueIndex differs from that value, the team is cleared for good.
		/// Example: a team with leagueIndex 2 and toggle 1 gives null, while toggle 0 keeps the
		/// team.
		/// </summary>
		private TeamInfo GetFramedTeam()
		{
			if(_teamInfo != null)
			{
				int searchLeagueIndex = tglLeague_.value;
				if(searchLeagueIndex != 0)
				{
					if(_teamInfo.leagueIndex != searchLeagueIndex)
					{
						_teamInfo = null;
					}
				}
			}
			return _teamInfo;
		}

		private int GetFramedTeamIndex()
		{
			int teamIndex = 0;
			TeamInfo teamInfo = GetFramedTeam();
			if(teamInfo != null)
			{
				teamIndex = teamInfo.teamIndex;
			}
			return teamIndex;
		}

		/// <summary>
		/// Clamps and stores the minimum: a year the dial reports as out of range becomes
		/// YearDial.MinYear.
		/// </summary>
		private int GetFramedYearMin()
		{
			if(!YearDial.IsInRange(_yearMin))
			{
				_yearMin = YearDial.MinYear;
			}
			return _yearMin;
		}

		/// <summary>
		/// Clamps and stores the maximum: a year the dial reports as out of range becomes
		/// YearDial.MaxYear.
		/// </summary>
		private int GetFramedYearMax()
		{
			if(!YearDial.IsInRange(_yearMax))
			{
				_yearMax = YearDial.MaxYear;
			}
			return _yearMax;
		}

		private bool GetFramedYearSimple()
		{
			return tglYearSimple_.value;
		}

		private Dictionary<eCardGrade, bool> GetFramedGradeOn()
		{
			Dictionary<eCardGrade, bool> gradeOn = new Dictionary<eCardGrade, bool>(2);

			for(byte i = 0; i<tglGrade_.Length; i++)
			{
				// Dictionary.Add throws if UseCardGrade repeats a grade among the entries paired
				// with toggles.
				gradeOn.Add(SearchUseData.UseCardGrade[i], tglGrade_[i].value);
			}
			return gradeOn;
		}

		private Dictionary<eCardWeather, bool> GetFramedWeatherOn()
		{
			Dictionary<eCardWeather, bool> weatherOn = new Dictionary<eCardWeather, bool>(2);
			for(byte i = 0; i<tglWeather_.Length; i++)
			{
				weatherOn.Add(SearchUseData.UseCardWeather[i], tglWeather_[i].value);
			}
			return weatherOn;
		}

		private eTradeBatterPosition GetFramedBatterPosition()
		{
			return _batterPosition;
		}

		private eTradePitcherPosition GetFramedPitcherPosition()
		{
			return _pitcherPosition;
		}


		/// <summary>
		/// With the same-year toggle on, only minYear is used and maxYear is ignored. The stored
		/// maximum is raised to the minimum if it is lower, so minYear 2012 with a stored maximum
		/// of 2010 gives 2012 to 2012. With the toggle off, a reversed pair is swapped, so 2015 and
		/// 2009 become 2009 to 2015.
		/// </summary>
		private void SetDataYear(int minYear, int maxYear)
		{
			// 연도 동일 체크박스
			if(GetFramedYearSimple())
			{
				_yearMin = minYear;
				if(_yearMin > _yearMax)
				{
					_yearMax = _yearMin;
				}
			}
			// 연도 동일 체크박스 체크 안함.
			else
			{
				// 역전되어 있다면.
				if( minYear > maxYear)
				{
					_yearMin = maxYear;
					_yearMax = minYear;
				}
				else
				{
					_yearMin = minYear;
					_yearMax = maxYear;
				}
			}
		}

		private void SetUITeam(TeamInfo teamInfo)
		{
			if(teamInfo != null)
			{
				txtTeamName_.text = teamInfo.teamName;
			}
			else
			{
				txtTeamName_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_ALL", "Default");
			}
		}

		/// <summary>
		/// Loads the year strings for the current league into the dial before the years below are
		/// read and clamped.
		/// </summary>
		private void SetUIYear()
		{
			YearDial.SetWheelDialStrings(GetFramedLeague());
			btnYearMax_.isEnabled = !tglYearSimple_.value;
			if(tglYearSimple_.value)
			{
				btnYearMax_.isEnabled	= false;
				// When disabled, the max-year box is dimmed. The image turns black at alpha 0.7,
				// and the arrow and text keep their colour with alpha 0.7.
				Color disable			= Color.black;
				disable.a				= 0.7f;
				imgYearMax_.color		= disable;
				disable					= imgYearMaxArrow_.color;
				disable.a				= 0.7f;
				imgYearMaxArrow_.color	= disable;
				disable					= txtYearMax_.color;
				disable.a				= 0.7f;
				txtYearMax_.color		= disable;
			}
			else
			{
				btnYearMax_.isEnabled	= true;
				// The enabled state restores all three to opaque white.
				Color pEnable			= Color.white;
				imgYearMax_.color		= pEnable;
				imgYearMaxArrow_.color	= pEnable;
				txtYearMax_.color		= pEnable;
			}
			// These getters can change _yearMin and _yearMax through clamping, so the labels show
			// the corrected values.
			txtYearMin_.text	= GetFramedYearMin().ToString();
			txtYearMax_.text	= GetFramedYearMax().ToString();
		}

		private void SetUIPosition()
		{
			string key = null;
			if(_isBatter)
			{
				key = _batterPosition.ToString();
			}
			else
			{
				key = _pitcherPosition.ToString();
			}
			txtPosition_.text = UnitySingleton<StringManager>.Instance.Get(key, "Default");
		}

		private List<string> GetPositionStrings()
		{
			List<string> itemStrings;
			if(_isBatter)
			{
				itemStrings = TradeUtil.GetSearchComboBoxListBatterPosition();
			}
			else
			{
				itemStrings = TradeUtil.GetSearchComboBoxListPitcherPosition();
			}
			return itemStrings;
		}

		/// <summary>
		/// If several rows match the last one wins, and with no match row 0 is used.
		/// </summary>
		private int SelectPositionIndex(List<string> positionStrings)
		{
			string key = null;
			if(_isBatter)
			{
				key = _batterPosition.ToString();
			}
			else
			{
				key = _pitcherPosition.ToString();
			}
			string myValue = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			int selectIndex = 0;
			for(byte i = 0; i<positionStrings.Count; i++)
			{
				if(myValue.Equals(positionStrings[i]))
				{
					selectIndex = i;
				}
			}
			return selectIndex;
		}

		/// <summary>
		/// Reverse lookup over values 0 to 24 of whichever position enum _isBatter selects. The
		/// first match wins, and with no match the result is 0.
		/// </summary>
		private int GetSettingPosition(int outputIndex)
		{
			int candidates = 0;
			List<string> positionStrings = GetPositionStrings();
			string candidatesString = positionStrings[outputIndex];
			if(_isBatter)
			{
				for(int i = 0; i<25; i++)
				{
					string key = ((eTradeBatterPosition)i).ToString();
					if( !UnitySingleton<StringManager>.Instance.IsExists(key) )
						continue;
					string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
					if( candidatesString.Equals(value) )
					{
						candidates = i;
						break;
					}
				}
			}
			else
			{
				for(int i = 0; i<25; i++)
				{
					string key = ((eTradePitcherPosition)i).ToString();
					if( !UnitySingleton<StringManager>.Instance.IsExists(key) )
						continue;
					string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
					if( candidatesString.Equals(value) )
					{
						candidates = i;
						break;
					}
				}
			}
			return candidates;
		}


		/// <summary>
		/// A league change can make the team and the year range invalid, so both are worked out
		/// again.
		/// </summary>
		private void OnChange_League(GameObject go)
		{
			SetUITeam(GetFramedTeam());
			SetUIYear();
		}

		private void OnClick_TeamSelect(GameObject go)
		{
			OnClick("OnClick_TeamSelect");
			SaveData();
			TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().ChangeCategory(eTradeMainCategory.SaleProduct, eTradeSubCategory.SearchTeam);
		}

		private void OnClick_YearMin(GameObject go)
		{
			OnClick("OnClick_YearMin");
			int yearIndex = YearDial.SelectYearIndex(_yearMin);

			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(YearDial.GetWheelDialStrings(), 0, yearIndex, OnDel_WheelDial_YearMin);
		}

		private void OnClick_YearMax(GameObject go)
		{
			OnClick("OnClick_YearMax");
			int yearIndex = YearDial.SelectYearIndex(_yearMax);

			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(YearDial.GetWheelDialStrings(), 0, yearIndex, OnDel_WheelDial_YearMax);
		}

		/// <summary>
		/// Applies the year rule again to the current clamped years. Turning the toggle on
		/// therefore raises the maximum to at least the minimum right away.
		/// </summary>
		private void OnChange_YearSimple(GameObject go)
		{
			SetDataYear(GetFramedYearMin(), GetFramedYearMax());
			SetUIYear();
		}

		private void OnClick_Position(GameObject go)
		{
			OnClick("OnClick_Position");
			List<string> positionStrings = GetPositionStrings();
			int selectPositionIndex = SelectPositionIndex(positionStrings);
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(positionStrings.ToArray(), 0, selectPositionIndex, OnDel_WheelDial_Position);
		}



		/// <summary>
		/// Pairs the picked year with the current maximum, and SetDataYear swaps them if they are
		/// reversed. With same-year off, a maximum of 2008 and a picked 2012 give 2008 to 2012.
		/// </summary>
		private void OnDel_WheelDial_YearMin(int orderBy, int outputIndex)
		{
			int settingYear = YearDial.GetSettingYear(outputIndex);
			SetDataYear(settingYear, _yearMax);
			SetUIYear();
		}
		private void OnDel_WheelDial_YearMax(int orderBy, int outputIndex)
		{
			int settingYear = YearDial.GetSettingYear(outputIndex);
			SetDataYear(_yearMin, settingYear);
			SetUIYear();
		}
		/// <summary>
		/// Writes only the position for the current mode; the other one keeps its loaded value.
		/// </summary>
		private void OnDel_WheelDial_Position(int orderBy, int outputIndex)
		{
			if(_isBatter)
			{
				_batterPosition		= (eTradeBatterPosition)GetSettingPosition(outputIndex);
			}
			else
			{
				_pitcherPosition	= (eTradePitcherPosition)GetSettingPosition(outputIndex);
			}
			SetUIPosition();
		}

	}
}
