/*
 * Drives the sort button on the trade top bar. It holds the list of sort labels and the one
 * currently selected, and it opens a wheel dial popup for choosing a new label. SetSortType
 * rebuilds the label list when it has to, and the rebuild resets the selection to the first entry.
 * Choosing a different entry in the popup updates the button text and asks TradeListRoot to sort
 * the list again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Trade
{
	public class TradeTopSort : TradeTopBase
	{
		public UIButton btnSort_;
		public UILabel txtSort_;
		/// <summary>
		/// Holds seven labels, built in Awake. The position label appears twice, once with " 1" and
		/// once with " 2" appended. The three sale list types use this fixed list.
		/// </summary>
		private string[] _Sort_SaleProduct;
		private eTRADE_LIST_TYPE _listType;
		private eTradeSubCategory[] _beforeCategory;
		/// <summary>
		/// Holds the Hitter or Pitcher category used in the last rebuild. It is None for sale list
		/// types or when the menu has neither category.
		/// </summary>
		private eTradeSubCategory _positionType;
		private string[] _WheelDialStrings;
		private string _selectSortString;
		private bool _isInit;
		public TradeTopSort() : base()
		{
		}
		/// <summary>
		/// Found by a linear search for the selected label. It falls back to 0 when there is no
		/// list, no selection or no match. If two labels are equal, the first one wins.
		/// </summary>
		public int SelectStringIndex
		{
			get
			{
				if(null == this._WheelDialStrings)
				{
					return 0;
				}
				if(null == this._selectSortString)
				{
					return 0;
				}
				for(int i = 0; i < this._WheelDialStrings.Length; i++)
				{
					if(this._selectSortString.Equals(this._WheelDialStrings[i]))
					{
						return i;
					}
				}
				return 0;
			}
		}
		public void Awake()
		{
			this._Sort_SaleProduct = new string[]
			{
				UnitySingleton<StringManager>.Instance.Get("TRADE_NONE", "Default"),
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_POSITION", "Default") + " 1",
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_POSITION", "Default") + " 2",
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_LOWGRADE", "Default"),
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_HIGHGRADE", "Default"),
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_LOWPRICE", "Default"),
				UnitySingleton<StringManager>.Instance.Get("TRADE_SORT_HIGHPRICE", "Default")
			};
		}
		public void Start()
		{
			this._isInit = false;
			// The handler is registered by its method name, OnClick_Sort, so renaming that method
			// would break the click binding.
			NGUIUtil.AddEventOnClick(this, "OnClick_Sort", this.btnSort_, new UnityEngine.Object[0]);
		}
		public override void SetActive(bool setActive)
		{
			base.SetActive(setActive);
			// Hiding the panel clears _isInit. The next SetSortType call then rebuilds the labels
			// and resets the selection.
			if(!setActive)
			{
				this._isInit = false;
			}
		}
		public void SetSortActive(bool isSortActive)
		{
			this.btnSort_.gameObject.SetActive(isSortActive);
		}
		/// <summary>
		/// The labels are rebuilt only in these cases: on the first call since the panel was shown,
		/// when the list type changes, when the menu's sub-category array differs in length or
		/// element from the last one, or when the hitter/pitcher position changes.
		/// </summary>
		public void SetSortType(eTRADE_LIST_TYPE listType)
		{
			this.SetSortActive(true);
			bool flag = false;
			if(!this._isInit)
			{
				flag = true;
				this._isInit = true;
			}
			if(this._listType != listType)
			{
				flag = true;
			}
			eTradeSubCategory eTradeSubCategory = eTradeSubCategory.None;
			// Sub-categories matter only for non-sale lists. For sale lists the position stays
			// None.
			if(!eTRADE_LIST_TYPE.SALE.Equals(listType) && !eTRADE_LIST_TYPE.SALE_SEARCH_RESULT.Equals(listType) && !eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK.Equals(listType))
			{
				eTradeSubCategory[] subCategorys = TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().SubCategorys;
				for(int i = 0; i < subCategorys.Length; i++)
				{
					if(eTradeSubCategory.Hitter.Equals(subCategorys[i]) || eTradeSubCategory.Pitcher.Equals(subCategorys[i]))
					{
						eTradeSubCategory = subCategorys[i];
						break;
					}
				}
				// On the first comparison there is no earlier array, so only the position check
				// below can trigger a rebuild.
				if(null != this._beforeCategory)
				{
					if(this._beforeCategory.Length != subCategorys.Length)
					{
						flag = true;
					}
					else
					{
						for(int j = 0; j < this._beforeCategory.Length; j++)
						{
							if(this._beforeCategory[j] != subCategorys[j])
							{
								flag = true;
								break;
							}
						}
					}
				}
				this._beforeCategory = subCategorys;
			}
			// Moving from a hitter list to a sale list also triggers a rebuild here, because the
			// position changes from Hitter to None.
			if(this._positionType != eTradeSubCategory)
			{
				flag = true;
			}
			this._listType = listType;
			this._positionType = eTradeSubCategory;
			if(flag)
			{
				// An empty selection usually matches no label, so SelectStringIndex gives 0. The
				// rebuild then selects the first entry.
				this._selectSortString = string.Empty;
				this.SetWheelDialStrings();
			}
		}
		private void SetWheelDialStrings()
		{
			if(eTRADE_LIST_TYPE.SALE.Equals(this._listType) || eTRADE_LIST_TYPE.SALE_SEARCH_RESULT.Equals(this._listType) || eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK.Equals(this._listType))
			{
				this._WheelDialStrings = this._Sort_SaleProduct;
			}
			else if(this._positionType.Equals(eTradeSubCategory.Hitter))
			{
				List<string> sortStringList = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT);
				this._WheelDialStrings = sortStringList.ToArray();
			}
			else if(this._positionType.Equals(eTradeSubCategory.Pitcher))
			{
				List<string> sortStringList2 = Singleton<CardSortUtil>.Instance.GetSortStringList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT);
				this._WheelDialStrings = sortStringList2.ToArray();
			}
			else
			{
				// With no usable category the list stays empty and the button text is left as it
				// was. Clicks then return early in OnClick_Sort.
				this._WheelDialStrings = new string[0];
				return;
			}
			this.ChangeSelectString(this._WheelDialStrings[this.SelectStringIndex]);
		}
		private void ChangeSelectString(string selectString)
		{
			this._selectSortString = selectString;
			this.UpdateUI();
		}
		private void UpdateUI()
		{
			this.txtSort_.text = this._selectSortString;
		}
		private void OnClick_Sort(GameObject go)
		{
			this.OnClick("[OnClick_Sort]");
			if(null == this._WheelDialStrings || 0 == this._WheelDialStrings.Length)
			{
				return;
			}
			TradeScene.Instance.ClearUI();
			// The popup is opened with the current labels and the current index, so the dial
			// starts on the current selection. OnDel_WheelDial_Sort is called when the user
			// confirms.
			TradeScene.Instance.ScriptWheelDialPopup.SetWheelDialPopupInfo(this._WheelDialStrings, 0, this.SelectStringIndex, new WheelDialPopup.Delegate_ConfirmBtn(this.OnDel_WheelDial_Sort));
		}
		private void OnDel_WheelDial_Sort(int orderBy, int outputIndex)
		{
			// Confirming the entry that is already selected returns here, so it neither changes
			// the text nor re-sorts the list.
			if(outputIndex.Equals(this.SelectStringIndex))
			{
				return;
			}
			// The new label is stored and shown before SortList is called, so the re-sort happens
			// after the selection has changed.
			this.ChangeSelectString(this._WheelDialStrings[outputIndex]);
			TradeScene.Instance.GetRoot<TradeListRoot>().SortList();
		}
	}
}
