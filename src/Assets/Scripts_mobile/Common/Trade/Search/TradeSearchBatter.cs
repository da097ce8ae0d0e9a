/*
 * Batter filter panel for trade search. SetData copies the batter criteria from a TradeSearchData
 * into three enum fields and the widgets, the form, enchant-type and dual-position buttons open a
 * wheel dial to change those fields, and Save reads everything back and passes it to
 * SearchData.SaveSearchBatterData. Enum choices travel through localized text both ways: the
 * current value's StringManager text is matched against a TradeUtil list to find the dial's start
 * index, and the chosen list entry is matched back against the localized names of enum values.
 * Stat checkboxes hold an int from 0 to 4 that is mapped to and from eTradeStatRange. SetData must
 * run before Save, since SearchData is only set by base.SetData.
 */
namespace Trade.Search
{
	using UnityEngine;
	using System.Collections.Generic;
	using System.Text;//StringBuilder
	using System.Linq;
	
	//using HorizontalData = NScrollView.HorizontalData;
	//using VerticalData = NScrollView.VerticalData;
	
	//using Net.Maple.Community;
	using MaGuPacketLib;
	
	public class TradeSearchBatter : TradeSearchBase
	{
		public UIButton btnForm_;
		public UILabel txtForm_;
		public UIButton btnEnchantType_;
		public UILabel txtEnchantType_;

		public UICheckbox tglPower_;
		public UICheckbox tglContact_;
		public UICheckbox tglSpeed_;
		public UICheckbox tglThrowing_;
		public UICheckbox tglDefence_;
		public UIInputButton inputPotential_;

		public UIButton btnDualPosition_;
		public UILabel txtDualPosition_;

		public UIToggle[] tglVeteranType_;
		public UIInputButton inputVeteranPotential_;

		/// <summary>
		/// Current dial selections, changed only by SetData and the wheel-dial callbacks and read
		/// back by Save through the GetFramed methods.
		/// </summary>
		private eTradeBatterForms _form;
		private eTradeBatterEnchantType _enchantType;
		private eTradeBatterPosition _dualPosition;

		#region UI체크박스 유형
		/// <summary>
		/// Meaning of a stat checkbox's int value; GetFramedStat casts the raw value to this enum,
		/// so 0 to 4 must keep this order.
		/// </summary>
		private enum eUIStat
		{
			STAT_ALL = 0,		//!< 전체
			STAT_LOW,			//!< 하
			STAT_MIDDLE,		//!< 중
			STAT_HIGH,			//!< 상
			STAT_VERYHIGH		//!< 매우 상
		}
		#endregion
		
		void Start()
		{
			tglPower_.OnReverceBase_ = false;	//!< 좌측에서 우측으로 세움.
			tglContact_.OnReverceBase_ = false;	//!< 좌측에서 우측으로 세움.
			tglSpeed_.OnReverceBase_ = false;	//!< 좌측에서 우측으로 세움.
			tglThrowing_.OnReverceBase_ = false;	//!< 좌측에서 우측으로 세움.
			tglDefence_.OnReverceBase_ = false;	//!< 좌측에서 우측으로 세움.

			// Stat checkboxes only play the button sound on click; their values are read later, in
			// Save. Handlers are given by method name as a string, so renaming a handler means
			// updating these strings.
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", tglPower_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", tglContact_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", tglSpeed_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", tglThrowing_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EmptySound", tglDefence_);

			NGUIUtil.SetEventOnClick(this, "OnClick_Form", btnForm_);
			NGUIUtil.SetEventOnClick(this, "OnClick_EnchantType", btnEnchantType_);
			NGUIUtil.SetEventOnClick(this, "OnClick_DualPosition", btnDualPosition_);
		}
		
		/// <summary>
		/// base.SetData must come first because the veteran loop below reads the SearchData
		/// property rather than the parameter.
		/// </summary>
		public override void SetData(TradeSearchData searchData)
		{
			base.SetData(searchData);

			_form = searchData.SearchBatter.Form;
			_enchantType = searchData.SearchBatter.EnchantType;
			_dualPosition = searchData.SearchBatter.DualPosition;
			
			UpdateUIForm();
			UpdateUIEnchantType();
			SetUIStatValue(tglPower_, searchData.SearchBatter.Power);
			SetUIStatValue(tglContact_, searchData.SearchBatter.Contact);
			SetUIStatValue(tglSpeed_, searchData.SearchBatter.Speed);
			SetUIStatValue(tglThrowing_, searchData.SearchBatter.Throwing);
			SetUIStatValue(tglDefence_, searchData.SearchBatter.Defence);
			inputPotential_.value = searchData.SearchBatter.Potential;
			UpdateUIDualPosition();
			
			// Toggle i is paired with SearchUseData.UseCardWeather[i], so that array needs at
			// least as many entries as there are veteran toggles.
			for (byte i = 0; i < tglVeteranType_.Length; ++i)
			{
				tglVeteranType_[i].value = SearchData.SearchBatter.IsOnVeteranWeather(SearchUseData.UseCardWeather[i]);
			}
			
			inputVeteranPotential_.value = searchData.SearchBatter.VeteranPotential;
		}
		
		/// <summary>
		/// Reads every filter through the GetFramed methods and passes them positionally, so their
		/// order here is what SaveSearchBatterData receives; SearchData is null until SetData has
		/// run.
		/// </summary>
		public override void Save()
		{
			// [+++] 데이터 저장
			SearchData.SaveSearchBatterData( GetFramedForm(), GetFramedEnchantType(), GetFramedStatPower(), GetFramedStatContact(), GetFramedStatSpeed(), GetFramedStatThrowing(), GetFramedStatDefence(), GetFramedPotential(), GetFramedDualPosition(), GetFramedVeteranWeather(), GetFramedVeteranPotential());
		}

		#region 서칭 데이터 가공
		private eTradeBatterForms GetFramedForm()
		{
			return _form;
		}

		private eTradeBatterEnchantType GetFramedEnchantType()
		{
			return _enchantType;
		}

		private eTradeStatRange GetFramedStatPower()
		{
			return GetFramedStat(tglPower_);
		}

		private eTradeStatRange GetFramedStatContact()
		{
			return GetFramedStat(tglContact_);
		}

		private eTradeStatRange GetFramedStatSpeed()
		{
			return GetFramedStat(tglSpeed_);
		}

		private eTradeStatRange GetFramedStatThrowing()
		{
			return GetFramedStat(tglThrowing_);
		}

		private eTradeStatRange GetFramedStatDefence()
		{
			return GetFramedStat(tglDefence_);
		}

		/// <summary>
		/// Maps by case name, not by number, so the two enums need not share numeric values; a
		/// value outside 0 to 4 matches no case and stays STAT_ALL. Example: checkbox value 3 casts
		/// to eUIStat.STAT_HIGH and returns eTradeStatRange.STAT_HIGH.
		/// </summary>
		private eTradeStatRange GetFramedStat(UICheckbox statCheck)
		{
			eTradeStatRange stat = eTradeStatRange.STAT_ALL;

			switch ((eUIStat)statCheck.value)
			{
				case eUIStat.STAT_ALL:
					stat = eTradeStatRange.STAT_ALL;
					break;
				case eUIStat.STAT_LOW:
					stat = eTradeStatRange.STAT_LOW;
					break;
				case eUIStat.STAT_MIDDLE:
					stat = eTradeStatRange.STAT_MIDDLE;
					break;
				case eUIStat.STAT_HIGH:
					stat = eTradeStatRange.STAT_HIGH;
					break;
				case eUIStat.STAT_VERYHIGH:
					stat = eTradeStatRange.STAT_VERYHIGH;
					break;
			}

			return stat;
		}

		private string GetFramedPotential()
		{
			return inputPotential_.value;
		}

		private eTradeBatterPosition GetFramedDualPosition()
		{
			return _dualPosition;
		}

		private Dictionary<MaGuPacketLib.Enum.eCardWeather, bool> GetFramedVeteranWeather()
		{
			// The 2 is only the initial capacity; the loop adds one entry per veteran toggle keyed
			// by its weather, and Dictionary.Add throws if UseCardWeather repeats a key within
			// those entries.
			Dictionary<MaGuPacketLib.Enum.eCardWeather, bool> veteranWeather = new Dictionary<MaGuPacketLib.Enum.eCardWeather, bool>(2);
			for (byte i = 0; i < tglVeteranType_.Length; ++i)
			{
				veteranWeather.Add(SearchUseData.UseCardWeather[i], tglVeteranType_[i].value);
			}

			return veteranWeather;
		}

		private string GetFramedVeteranPotential()
		{
			return inputVeteranPotential_.value;
		}
		#endregion

		#region UI상태 갱신
		/// <summary>
		/// The enum's name is the string-table key, so the label shows StringManager's text for
		/// that name.
		/// </summary>
		private void UpdateUIForm()
		{
			string stringKey = _form.ToString();
			string text = UnitySingleton<StringManager>.Instance.Get(stringKey);
			
			txtForm_.text = text;
		}
		
		private void UpdateUIEnchantType()
		{
			string stringKey = _enchantType.ToString();
			string text = UnitySingleton<StringManager>.Instance.Get(stringKey);
			
			txtEnchantType_.text = text;
		}
		
		/// <summary>
		/// Inverse of GetFramedStat: a stat range becomes the checkbox index 0 to 4, and any other
		/// value leaves index 0, the "all" position.
		/// </summary>
		private void SetUIStatValue(UICheckbox statCheck, eTradeStatRange stat)
		{
			int index = 0;
			
			switch (stat)
			{
				case eTradeStatRange.STAT_ALL:
					index = 0;
					break;
				case eTradeStatRange.STAT_LOW:
					index = 1;
					break;
				case eTradeStatRange.STAT_MIDDLE:
					index = 2;
					break;
				case eTradeStatRange.STAT_HIGH:
					index = 3;
					break;
				case eTradeStatRange.STAT_VERYHIGH:
					index = 4;
					break;
			}
			
			statCheck.value = index;
		}
		
		private void UpdateUIDualPosition()
		{
			string stringKey = _dualPosition.ToString();
			string text = UnitySingleton<StringManager>.Instance.Get(stringKey);
			
			txtDualPosition_.text = text;
		}
		#endregion

		#region 포지션
		/// <summary> 휠다이얼화 표시용 타자 포지션타입 문자열목록 </summary>
		private List<string> GetFormStrings()
		{
			List<string> formStringList = TradeUtil.GetSearchComboBoxListBatterForm();

			return formStringList;
		}

		/// <summary> 저장값에서 표시용 타자 포지션타입 문자열로 뽑아냄. </summary>
		private int SelectFormIndex(List<string> pFormStrings)
		{
			// [+++] 알맞은 문자열을 찾음
			string sformVal = _form.ToString();
			// The dial list holds localized texts, so the current value is localized before it is
			// compared.
			string formTitle = UnitySingleton<StringManager>.Instance.Get(sformVal);

			// [+++] 문자열에 일치하는 인덱스를 반환함.
			int tmpIndex = 0;
			// There is no break, so if several entries match, the last one wins; with no match the
			// result stays 0 and the dial opens on the first entry.
			for(byte i = 0; i < pFormStrings.Count; ++i)
			{
				if (formTitle.Equals(pFormStrings[i]))
				{
					tmpIndex = i;
				}
			}

			return tmpIndex;
		}

		/// <summary> 휠다이얼에서 선택된 index로 타자 포지션타입 저장값을 찾아냄. </summary>
		private int GetSettingForm(int outputIndex)
		{
			int outputValue = 0;
			List<string> formStringList = GetFormStrings();
			// outputIndex is used directly as a list index, so it must lie within the list
			// TradeUtil returns.
			string formTitle = formStringList[outputIndex];

			// [+++] 저장값을 형변환함.
			for (byte i=0; i<8; ++i)
			{
				// Only enum values 0 to 7 are tried, in order; values without a string-table entry
				// are skipped, and the first whose localized text equals the chosen entry is
				// returned. If none match, the result is 0.
				eTradeBatterForms tmpType = (eTradeBatterForms)(i);
				string sFormVal = tmpType.ToString();

				if (false == UnitySingleton<StringManager>.Instance.IsExists(sFormVal))
					continue;

				string tmpTitle = UnitySingleton<StringManager>.Instance.Get(sFormVal);

				if (formTitle.Equals(tmpTitle))
				{
					outputValue = i;
					break;
				}
			}

			return outputValue;
		}

		/// <summary> 포지션폼 휠다이얼 표시 </summary>
		private void OnClick_Form(GameObject go)
		{
			// Plays the button sound; the base OnClick ignores its string argument.
			OnClick("OnClick_Position");

			List<string> formStrings = GetFormStrings();
			int formIndex = SelectFormIndex(formStrings);

			// Opens the shared wheel-dial popup with the localized list, 0 as the second argument
			// and the current index; the callback turns the chosen index back into _form and
			// refreshes the label.
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(formStrings.ToArray(),
				0,
				formIndex,
				OnDel_WheelDial_Form);
		}

		/// <summary> 포지션폼 휠다이얼 선택완료 </summary>
		private void OnDel_WheelDial_Form(int orderBy, int outputIndex)
		{
			// [+++] 포지션폼을 가져옴
			_form = (eTradeBatterForms)GetSettingForm(outputIndex);
			
			// [+++] UI에 반영함.
			UpdateUIForm();
		}
		#endregion

		#region 능력
		/// <summary> 휠다이얼화 표시용 타자 능력타입 문자열목록 </summary>
		private List<string> GetEnchantTypeStrings()
		{
			List<string> enchantTypeStringList = TradeUtil.GetSearchComboBoxListBatterEnchantType();

			return enchantTypeStringList;
		}
		
		/// <summary> 저장값에서 표시용 타자 능력타입 문자열로 뽑아냄. </summary>
		private int SelectEnchantTypeIndex(List<string> pEnchantTypeStrings)
		{
			// [+++] 알맞은 문자열을 찾음
			string sEnchantTypeVal = _enchantType.ToString();
			// Same index search as for the form: the last matching entry wins, and no match gives
			// 0.
			string enchantTypeTitle = UnitySingleton<StringManager>.Instance.Get(sEnchantTypeVal);
			
			// [+++] 문자열에 일치하는 인덱스를 반환함.
			int tmpIndex = 0;
			for(byte i = 0; i < pEnchantTypeStrings.Count; ++i)
			{
				if (enchantTypeTitle.Equals(pEnchantTypeStrings[i]))
				{
					tmpIndex = i;
				}
			}
			
			return tmpIndex;
		}

		/// <summary> 휠다이얼에서 선택된 index로 타자 능력타입 저장값을 찾아냄. </summary>
		private int GetSettingEnchantType(int outputIndex)
		{
			int outputValue = 0;
			List<string> enchantTypeStringList = GetEnchantTypeStrings();
			string enchantTypeTitle = enchantTypeStringList[outputIndex];

			// [+++] 저장값을 형변환함.
			for (byte i=0; i<12; ++i)
			{
				// Same reverse lookup as for the form, over enum values 0 to 11.
				eTradeBatterEnchantType tmpType = (eTradeBatterEnchantType)(i);
				string sEnchantTypeVal = tmpType.ToString();
				
				if (false == UnitySingleton<StringManager>.Instance.IsExists(sEnchantTypeVal))
					continue;
				
				string tmpTitle = UnitySingleton<StringManager>.Instance.Get(sEnchantTypeVal);
				
				if (enchantTypeTitle.Equals(tmpTitle))
				{
					outputValue = i;
					break;
				}
			}

			return outputValue;
		}
		
		/// <summary> 능력휠다이얼 표시 </summary>
		private void OnClick_EnchantType(GameObject go)
		{
			OnClick("OnClick_Position");
			
			List<string> enchantTypeStrings = GetEnchantTypeStrings();
			int enchantTypeIndex = SelectEnchantTypeIndex(enchantTypeStrings);
			
			// Same popup flow as the form dial; OnDel_WheelDial_EnchantType stores the result in
			// _enchantType.
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(enchantTypeStrings.ToArray(),
				0,
				enchantTypeIndex,
				OnDel_WheelDial_EnchantType);
		}
		
		/// <summary> 능력휠다이얼 선택완료 </summary>
		private void OnDel_WheelDial_EnchantType(int orderBy, int outputIndex)
		{
			// [+++] 능력타입을 가져옴
			_enchantType = (eTradeBatterEnchantType)GetSettingEnchantType(outputIndex);
			
			// [+++] UI에 반영함.
			UpdateUIEnchantType();
		}
		#endregion

		#region 겸업포지션
		/// <summary> 겸업포지션휠다이얼화 표시용 타자 포지션타입 문자열목록 </summary>
		private List<string> GetDualPositionStrings()
		{
			List<string> dualPositionStringList = TradeUtil.GetSearchComboBoxListBatterPosition();
			
			return dualPositionStringList;
		}
		
		/// <summary> 저장값에서 표시용 타자 포지션타입 문자열로 뽑아냄. </summary>
		private int SelectDualPositionIndex(List<string> pDualPositionStrings)
		{
			// [+++] 알맞은 문자열을 찾음
			string sDualPositionVal = _dualPosition.ToString();
			// Same index search as for the form, against the dual-position list.
			string dualPositionTitle = UnitySingleton<StringManager>.Instance.Get(sDualPositionVal);
			
			// [+++] 문자열에 일치하는 인덱스를 반환함.
			int tmpIndex = 0;
			for(byte i = 0; i < pDualPositionStrings.Count; ++i)
			{
				if (dualPositionTitle.Equals(pDualPositionStrings[i]))
				{
					tmpIndex = i;
				}
			}
			
			return tmpIndex;
		}
		
		/// <summary> 휠다이얼에서 선택된 index로 타자 포지션타입 저장값을 찾아냄. </summary>
		private int GetSettingDualPosition(int outputIndex)
		{
			int outputValue = 0;
			List<string> dualPositionStringList = GetDualPositionStrings();
			string dualPositionTitle = dualPositionStringList[outputIndex];
			
			// [+++] 저장값을 형변환함.
			for (byte i=0; i<25; ++i)
			{
				// Same reverse lookup as for the form, over enum values 0 to 24.
				eTradeBatterPosition tmpType = (eTradeBatterPosition)(i);
				string sDualPositionVal = tmpType.ToString();
				
				if (false == UnitySingleton<StringManager>.Instance.IsExists(sDualPositionVal))
					continue;
				
				string tmpTitle = UnitySingleton<StringManager>.Instance.Get(sDualPositionVal);
				
				if (dualPositionTitle.Equals(tmpTitle))
				{
					outputValue = i;
					break;
				}
			}
			
			return outputValue;
		}
		
		/// <summary> 겸업포지션휠다이얼 표시 </summary>
		private void OnClick_DualPosition(GameObject go)
		{
			OnClick("OnClick_Position");
			
			List<string> dualPositionStrings = GetDualPositionStrings();
			int dualPositionIndex = SelectDualPositionIndex(dualPositionStrings);
			
			// Same popup flow; OnDel_WheelDial_DualPosition stores the result in _dualPosition and
			// updates its label.
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(dualPositionStrings.ToArray(),
				0,
				dualPositionIndex,
				OnDel_WheelDial_DualPosition);
		}
		
		/// <summary> 겸업포지션휠다이얼 선택완료 </summary>
		private void OnDel_WheelDial_DualPosition(int orderBy, int outputIndex)
		{
			// [+++] 겸업포지션을 가져옴
			_dualPosition = (eTradeBatterPosition)GetSettingDualPosition(outputIndex);
			
			// [+++] UI에 반영함.
			UpdateUIDualPosition();
		}
		#endregion
	}
}
