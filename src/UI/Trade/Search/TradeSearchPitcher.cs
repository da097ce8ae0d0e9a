/*
 * Holds the pitcher part of a trade search form: a form, an enchant type, a dual position, seven
 * ball-type stuff selectors, potential text fields and veteran weather toggles. SetData copies a
 * TradeSearchData into these fields and widgets. The user edits them through the shared wheel-dial
 * popup, and Save reads everything back into SearchData.SaveSearchPitcherData. Each enum choice is
 * shown by its localized text, with the enum's name used as the StringManager key. A row picked on
 * a dial is turned back into an enum by scanning a fixed integer range for the value whose
 * localized text matches. Start wires the click handlers and fills the selector list that
 * OnClick_Stuff searches.
 */
using UnityEngine;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using MaGuClientEnums;

namespace Trade.Search
{
	public class TradeSearchPitcher : TradeSearchBase
	{
		public UIButton				btnForm_;
		public UILabel				txtForm_;

		public UIButton				btnEnchantType_;
		public UILabel				txtEnchantType_;

		/// <summary>
		/// There is one selector per stuff key. SetData routes each incoming TradeStuffSearchInfo
		/// to the selector with the matching key, and Save reads them back in this same S, W, A, D,
		/// Z, X, C order.
		/// </summary>
		public TradeSearchPitcherBallType ballTypeS_;
		public TradeSearchPitcherBallType ballTypeW_;
		public TradeSearchPitcherBallType ballTypeA_;
		public TradeSearchPitcherBallType ballTypeD_;
		public TradeSearchPitcherBallType ballTypeZ_;
		public TradeSearchPitcherBallType ballTypeX_;
		public TradeSearchPitcherBallType ballTypeC_;

		public UIInputButton		inputPotential_;
		public UIButton				btnDualPosition_;
		public UILabel				txtDualPosition_;

		/// <summary>
		/// Toggle i stands for SearchUseData.UseCardWeather[i]. SetData and GetFramedVeteranWeather
		/// both index that list by the toggle index, so the array cannot be longer than the list.
		/// </summary>
		public UIToggle[]			tglVeteranType_;
		public UIInputButton		inputVeteranPotential_;

		/// <summary>
		/// These are the current selections. Only SetData and the wheel-dial callbacks change them,
		/// and each change is followed by a label refresh.
		/// </summary>
		private eTradePitcherForms			_form;	
		private MaGuClientEnums.eEnchantType		_enchantType;
		private eTradePitcherPosition		_dualPosition;
		
		/// <summary>
		/// Start fills this with all seven selectors, so a click can be routed by looping over them
		/// instead of switching on a key.
		/// </summary>
		private List<TradeSearchPitcherBallType> _ballTypeList = new List<TradeSearchPitcherBallType>(2);

		private void Start()
		{
			NGUIUtil.SetEventOnClick(this, "OnClick_Form", btnForm_);

			NGUIUtil.SetEventOnClick(this, "OnClick_EnchantType", btnEnchantType_);

			NGUIUtil.SetEventOnClick(this, "OnClick_DualPosition", btnDualPosition_);

			_ballTypeList.Add(ballTypeS_);
			_ballTypeList.Add(ballTypeW_);
			_ballTypeList.Add(ballTypeA_);
			_ballTypeList.Add(ballTypeD_);
			_ballTypeList.Add(ballTypeZ_);
			_ballTypeList.Add(ballTypeX_);
			_ballTypeList.Add(ballTypeC_);

			for(byte i = 0; i<_ballTypeList.Count; i++ )
			{
				_ballTypeList[i].BallGrade.OnReverceBase_ = false;

				// All selector buttons share one handler. OnClick_Stuff then asks each selector
				// whether the clicked object is its own button.
				_ballTypeList[i].SetEventButton(this, "OnClick_Stuff");
				_ballTypeList[i].SetEventCheckbox( this, "OnClick_EmptySound"); // 비활성 되어있지만 사용이 해지되지 않도록 함.
			}
		}

		public override void SetData(TradeSearchData searchData)
		{
			base.SetData(searchData);

			_form			= searchData.SearchPitcher.Form;
			_enchantType	= SearchData.SearchPitcher.EnchantType;
			_dualPosition	= SearchData.SearchPitcher.DualPosition;

			UpdateUIForm();
			UpdateUIEnchantType();

			List<TradeStuffSearchInfo> stuffList = searchData.SearchPitcher.StuffList;
			// Only keys present in the list are applied. A selector with no entry keeps what it
			// last showed, and a key outside the seven cases is ignored.
			for( byte i = 0; i<stuffList.Count; i++ )
			{
				switch(stuffList[i].StuffKey)
				{
				case eStuffKey.StuffKey_S: ballTypeS_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_W: ballTypeW_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_A: ballTypeA_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_D: ballTypeD_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_Z: ballTypeZ_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_X: ballTypeX_.SetData(stuffList[i]); break;
				case eStuffKey.StuffKey_C: ballTypeC_.SetData(stuffList[i]); break;
				}
			}

			inputPotential_.value	= SearchData.SearchPitcher.Potential;

			UpdateUIDualPosition();

			for(byte i = 0; i<tglVeteranType_.Length; i++)
			{
				// Each toggle is set from whether the saved data has its paired weather turned on.
				tglVeteranType_[i].value = SearchData.SearchPitcher.IsOnVeteranWeather(SearchUseData.UseCardWeather[i]);
			}
			inputVeteranPotential_.value = SearchData.SearchPitcher.VeteranPotential;

		}

		public override void Save()
		{
			// The arguments are passed by position, so their order here must match the parameter
			// order of SaveSearchPitcherData.
			SearchData.SaveSearchPitcherData(
				GetFramedForm(),
				GetFramedEnchantType(),
				GetFramedSTypeStuffInfo(),
				GetFramedWTypeStuffInfo(),
				GetFramedATypeStuffInfo(),
				GetFramedDTypeStuffInfo(),
				GetFramedZTypeStuffInfo(),
				GetFramedXTypeStuffInfo(),
				GetFramedCTypeStuffInfo(),
				GetFramedPotential(),
				GetFramedDualPosition(),
				GetFramedVeteranWeather(),
				GetFramedVeteranPotential()
				);
		}

		private eTradePitcherForms GetFramedForm()
		{
			return _form;
		}

		private MaGuClientEnums.eEnchantType GetFramedEnchantType()
		{
			return _enchantType;
		}

		private TradeStuffSearchInfo GetFramedSTypeStuffInfo()
		{
			return ballTypeS_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedWTypeStuffInfo()
		{
			return ballTypeW_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedATypeStuffInfo()
		{
			return ballTypeA_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedDTypeStuffInfo()
		{
			return ballTypeD_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedZTypeStuffInfo()
		{
			return ballTypeZ_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedXTypeStuffInfo()
		{
			return ballTypeX_.GetFramedStuffInfo();
		}

		private TradeStuffSearchInfo GetFramedCTypeStuffInfo()
		{
			return ballTypeC_.GetFramedStuffInfo();
		}

		/// <summary>
		/// Returns the raw input text; no number parsing happens here.
		/// </summary>
		private string GetFramedPotential()
		{
			return inputPotential_.value;
		}

		private eTradePitcherPosition GetFramedDualPosition()
		{
			return _dualPosition;
		}

		private Dictionary<eCardWeather, bool> GetFramedVeteranWeather()
		{
			// Keys come from SearchUseData.UseCardWeather by index. Dictionary.Add throws if that
			// list repeats a weather within the first tglVeteranType_.Length entries.
			Dictionary<eCardWeather, bool> veteranWeather = new Dictionary<eCardWeather, bool>(2);
			for(byte i = 0; i<tglVeteranType_.Length; i++)
			{
				veteranWeather.Add(SearchUseData.UseCardWeather[i], tglVeteranType_[i].value);
			}
			return veteranWeather;
		}

		private string GetFramedVeteranPotential()
		{
			return inputVeteranPotential_.value;
		}

		/// <summary>
		/// The enum name is the StringManager key, so the label shows the localized name of the
		/// current form.
		/// </summary>
		private void UpdateUIForm()
		{
			string key = _form.ToString();
			string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			txtForm_.text = value;
		}

		private void UpdateUIEnchantType()
		{
			string key = _enchantType.ToString();
			string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			txtEnchantType_.text = value;
		}

		private void UpdateUIDualPosition()
		{
			string key = _dualPosition.ToString();
			string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			txtDualPosition_.text = value;
		}

		private List<string> GetFormStrings()
		{
			List<string> itemStrings = TradeUtil.GetSearchComboBoxListPitcherForm();
			return itemStrings;
		}

		/// <summary>
		/// Finds the row that shows the current form's localized text, so the popup opens on it. If
		/// several rows are equal the last one wins, and with no match row 0 is used.
		/// </summary>
		private int SelectFormIndex(List<string> pFormStrings)
		{
			string key = _form.ToString();
			string myValue = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			int selectIndex = 0;
			for(byte i = 0; i<pFormStrings.Count; i++)
			{
				if(myValue.Equals(pFormStrings[i]))
				{
					selectIndex = i;
				}
			}
			return selectIndex;
		}

		/// <summary>
		/// Turns a dial row back into a form value. It takes the display string at outputIndex and
		/// scans values 0 to 9 for the first whose localized text equals it, skipping values with
		/// no string key. Example: if row 2 reads the same as the text for value 4, and values 0 to
		/// 3 give other text, the result is 4. With no match the result is 0.
		/// </summary>
		private int GetSettingForm(int outputIndex)
		{

			int candidates = 0;
			List<string> formStrings = GetFormStrings();
			string candidatesString = formStrings[outputIndex];
			for(int i = 0; i<10; i++)
			{
				string key = ((eTradePitcherForms)i).ToString();
				if( !UnitySingleton<StringManager>.Instance.IsExists(key) )
					continue;
				string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
				if( candidatesString.Equals(value) )
				{
					candidates = i;
					break;
				}
			}
			return candidates;
		}

		private void OnClick_Form(GameObject go)
		{
			OnClick("OnClick_Position");
			List<string> formStrings = GetFormStrings();
			int selectFormIndex = SelectFormIndex(formStrings);
			// Opens the shared dial on the current choice; the picked row comes back through
			// OnDel_WheelDial_Form.
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(formStrings.ToArray(), 0, selectFormIndex, OnDel_WheelDial_Form);
		}

		/// <summary>
		/// orderBy is not used here; only the row index matters.
		/// </summary>
		private void OnDel_WheelDial_Form(int orderBy, int outputIndex)
		{
			_form = (eTradePitcherForms)GetSettingForm(outputIndex);
			UpdateUIForm();
		}

		private List<string> GetEnchantTypeStrings()
		{
			List<string> itemStrings = TradeUtil.GetSearchComboBoxListPitcherEnchantType();
			return itemStrings;
		}

		private int SelectEnchantTypeIndex(List<string> pEnchantTypeStrings)
		{
			string key = _enchantType.ToString();
			string myValue = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			int selectIndex = 0;
			for(byte i = 0; i<pEnchantTypeStrings.Count; i++)
			{
				if(myValue.Equals(pEnchantTypeStrings[i]))
				{
					selectIndex = i;
				}
			}
			return selectIndex;
		}

		/// <summary>
		/// This is the same reverse lookup as GetSettingForm, but over enchant values 21 to 27. A
		/// row with no match yields 0, which lies outside that range.
		/// </summary>
		private int GetSettingEnchantType(int outputIndex)
		{

			int candidates = 0;
			List<string> enchantTypeStrings = GetEnchantTypeStrings();
			string candidatesString = enchantTypeStrings[outputIndex];
			for(int i = 21; i<28; i++)
			{
				string key = ((MaGuClientEnums.eEnchantType)i).ToString();
				if( !UnitySingleton<StringManager>.Instance.IsExists(key) )
					continue;
				string value = UnitySingleton<StringManager>.Instance.Get(key, "Default");
				if( candidatesString.Equals(value) )
				{
					candidates = i;
					break;
				}
			}
			return candidates;
		}

		private void OnClick_EnchantType(GameObject go)
		{
			OnClick("OnClick_Position");
			List<string> enchantTypeStrings = GetEnchantTypeStrings();
			int selectEnchantTypeIndex = SelectEnchantTypeIndex(enchantTypeStrings);
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(enchantTypeStrings.ToArray(), 0, selectEnchantTypeIndex, OnDel_WheelDial_EnchantType);
		}

		private void OnDel_WheelDial_EnchantType(int orderBy, int outputIndex)
		{
			_enchantType = (MaGuClientEnums.eEnchantType)GetSettingEnchantType(outputIndex);
			UpdateUIEnchantType();
		}

		private List<string> GetDualPositionStrings()
		{
			List<string> itemStrings = TradeUtil.GetSearchComboBoxListPitcherPosition();
			return itemStrings;
		}

		private int SelectDualPositionIndex(List<string> pDualPositionStrings)
		{
			string key = _dualPosition.ToString();
			string myValue = UnitySingleton<StringManager>.Instance.Get(key, "Default");
			int selectIndex = 0;
			for(byte i = 0; i<pDualPositionStrings.Count; i++)
			{
				if(myValue.Equals(pDualPositionStrings[i]))
				{
					selectIndex = i;
				}
			}
			return selectIndex;
		}

		/// <summary>
		/// Reverse lookup over position values 0 to 24; the first match wins, and 0 is returned
		/// when nothing matches.
		/// </summary>
		private int GetSettingDualPosition(int outputIndex)
		{

			int candidates = 0;
			List<string> dualPositionStrings = GetDualPositionStrings();
			string candidatesString = dualPositionStrings[outputIndex];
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
			return candidates;
		}

		private void OnClick_DualPosition(GameObject go)
		{
			OnClick("OnClick_Position");
			List<string> dualPositionStrings = GetDualPositionStrings();
			int selectDualPositionIndex = SelectDualPositionIndex(dualPositionStrings);
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(dualPositionStrings.ToArray(), 0, selectDualPositionIndex, OnDel_WheelDial_DualPosition);
		}

		private void OnDel_WheelDial_DualPosition(int orderBy, int outputIndex)
		{
			_dualPosition = (eTradePitcherPosition)GetSettingDualPosition(outputIndex);
			UpdateUIDualPosition();
		}

		/// <summary>
		/// Stops at the first selector that claims the clicked object, so at most one dial popup
		/// opens per click.
		/// </summary>
		private void OnClick_Stuff(GameObject go)
		{
			OnClick(string.Format("OnClick_Stuff : {0}", go.name));

			for(byte i = 0; i<_ballTypeList.Count; i++)
			{
				if(_ballTypeList[i].OnClick_Stuff(go))
					break;
			}
		}
	}

	/// <summary>
	/// A single stuff selector: a button whose label shows the chosen stuff string, plus a checkbox
	/// whose integer value encodes the stat range. It is serializable, so Unity stores its widget
	/// references as part of the owning TradeSearchPitcher, while its key and selection come from
	/// SetData.
	/// </summary>
	[System.Serializable]
	public class TradeSearchPitcherBallType
	{
		public UIButton		btnBallType_;
		public UILabel		txtBallType_;
		public UICheckbox	tglBallGrade_;
		/// <summary>
		/// Chooses which list GetStuffStrings loads. Until SetData runs it holds the enum's default
		/// value.
		/// </summary>
		private eStuffKey	_stuffKey;
		/// <summary>
		/// Stores the chosen display string itself, not an index or an enum.
		/// </summary>
		private string		_selectStuff;
		/// <summary>
		/// The checkbox states in display order. Each number is a checkbox value, mapped one-to-one
		/// by name to eTradeStatRange.
		/// </summary>
		private enum eUIStat
		{
			STAT_ALL		= 0,
			STAT_LOW,
			STAT_MIDDLE,
			STAT_HIGH,
			STAT_VERYHIGH,
		}

		public UICheckbox	BallGrade { get { return tglBallGrade_; } }

		public void SetEventButton(MonoBehaviour mono, string fuctionName)
		{
			NGUIUtil.SetEventOnClick(mono, fuctionName, btnBallType_); // 비활성 되어있지만 사용이 해지되지 않도록 함.
		}
		public void SetEventCheckbox(MonoBehaviour mono, string fuctionName)
		{
			NGUIUtil.SetEventOnClick(mono, fuctionName, BallGrade); // 비활성 되어있지만 사용이 해지되지 않도록 함.
		}

		/// <summary>
		/// A range outside the five known cases leaves the checkbox at 0, the all-range state.
		/// </summary>
		public void SetData(TradeStuffSearchInfo pStuffInfo)
		{
			_stuffKey		= pStuffInfo.StuffKey;
			_selectStuff	= pStuffInfo.StuffKeyComboValue;
			int eValue		= 0;
			switch(pStuffInfo.range)
			{
			case eTradeStatRange.STAT_ALL:		eValue = (int)eUIStat.STAT_ALL;		break;
			case eTradeStatRange.STAT_LOW:		eValue = (int)eUIStat.STAT_LOW;		break;
			case eTradeStatRange.STAT_MIDDLE:	eValue = (int)eUIStat.STAT_MIDDLE;	break;
			case eTradeStatRange.STAT_HIGH:		eValue = (int)eUIStat.STAT_HIGH;	break;
			case eTradeStatRange.STAT_VERYHIGH:	eValue = (int)eUIStat.STAT_VERYHIGH;break;
			}
			tglBallGrade_.value = eValue;

			UpdateUIStuff();
		}

		public string GetFramedStuff()
		{
			return _selectStuff;
		}


		/// <summary>
		/// Reverses the mapping in SetData; a checkbox value outside 0 to 4 reads as STAT_ALL.
		/// </summary>
		public eTradeStatRange GetFramedStatRange()
		{
			eTradeStatRange		statRange = eTradeStatRange.STAT_ALL;
			int eValue				= tglBallGrade_.value;
			eUIStat eButtonStat		= (eUIStat)eValue;
			switch(eButtonStat)
			{
			case eUIStat.STAT_ALL:		statRange = eTradeStatRange.STAT_ALL;		break;
			case eUIStat.STAT_LOW:		statRange = eTradeStatRange.STAT_LOW;		break;
			case eUIStat.STAT_MIDDLE:	statRange = eTradeStatRange.STAT_MIDDLE;	break;
			case eUIStat.STAT_HIGH:		statRange = eTradeStatRange.STAT_HIGH;		break;
			case eUIStat.STAT_VERYHIGH:	statRange = eTradeStatRange.STAT_VERYHIGH;	break;
			}
			return statRange;
		}

		/// <summary>
		/// Builds a new info object on each call from the key, the chosen string and the checkbox
		/// range.
		/// </summary>
		public TradeStuffSearchInfo GetFramedStuffInfo()
		{
			return new TradeStuffSearchInfo{StuffKey=_stuffKey, StuffKeyComboValue=_selectStuff, range=GetFramedStatRange()};
		}

		#region 구종 콤보박스

		private List<string> GetStuffStrings()
		{
			List<string> itemStrings = TradeUtil.GetSearchComboBoxListStuff(_stuffKey);
			return itemStrings;
		}

		/// <summary>
		/// A null selection is first replaced by an empty string, so Equals can be called, and the
		/// replacement is kept. If several rows match the last one wins, and with no match row 0 is
		/// used.
		/// </summary>
		private int SelectStuffIndex(List<string> pStuffStrings)
		{
			if(_selectStuff == null)
				_selectStuff = string.Empty;
			int selectIndex = 0;
			for(byte i = 0; i<pStuffStrings.Count; i++)
			{
				if(_selectStuff.Equals(pStuffStrings[i]))
				{
					selectIndex = i;
				}
			}
			return selectIndex;
		}

		/// <summary>
		/// Returns false without opening anything when the click belongs to another selector's
		/// button, which lets the caller keep searching.
		/// </summary>
		public bool OnClick_Stuff(GameObject go)
		{
			if(go != btnBallType_.gameObject)
				return false;
			List<string> stuffStrings = GetStuffStrings();
			int selectStuffIndex = SelectStuffIndex(stuffStrings);
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(stuffStrings.ToArray(), 0, selectStuffIndex, OnDel_WheelDial_Stuff);
			return true;
		}

		/// <summary>
		/// Reloads the list and stores the string at the picked row, so the list must come back in
		/// the same order it had when the dial opened.
		/// </summary>
		private void OnDel_WheelDial_Stuff(int orderBy, int outputIndex)
		{
			List<string> stuffStrings = GetStuffStrings();
			_selectStuff = stuffStrings[outputIndex];
			UpdateUIStuff();
		}
		#endregion

		private void UpdateUIStuff()
		{
			txtBallType_.text = _selectStuff;
		}


	}
}
