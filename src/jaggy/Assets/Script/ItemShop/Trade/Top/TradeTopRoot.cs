/*
 * Coordinates the sub-panels of the trade screen's top bar. SetTradeListType first creates the
 * search panel from a prefab the first time it is needed. It then hides every sub-panel and turns
 * on only the ones that the chosen list type uses. The chosen type is kept in _currentListType.
 * SortType later reads it, together with the common menu's sub-categories, to turn the sort
 * panel's selected index into the value the list is sorted by.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
	public class TradeTopRoot : TradeRootBase
	{
		public TradeTopSaleProduct tradeTopSaleProduct_;
		public TradeTopSaleProductSetdeck tradeTopSaleProductSetdeck_;
		public TradeTopSearchTeam tradeTopSearchTeam_;
		public TradeTopRegistSelectProduct tradeTopRegistSelectProduct_;
		public TradeTopOther tradeTopOther_;
		/// <summary>
		/// This panel is not a serialized reference. Init creates it from a prefab, so it stays
		/// null until Init has run.
		/// </summary>
		private TradeTopSearch _tradeTopSearch;
		/// <summary>
		/// Set on every SetTradeListType call. SortType reads it to choose between the sale sort
		/// labels and the card sort types.
		/// </summary>
		private eTRADE_LIST_TYPE _currentListType;
		private bool _isInit;
		public TradeTopRoot() : base()
		{
		}
		/// <summary>
		/// Gives 0 whenever the other panel is hidden, so hidden sort state is never read back.
		/// </summary>
		public int SelectStringIndex
		{
			get
			{
				if(this.tradeTopOther_.IsActive())
				{
					return this.tradeTopOther_.SelectStringIndex;
				}
				return 0;
			}
		}
		public TradeTopSearch pTradeTopSearch
		{
			get
			{
				return this._tradeTopSearch;
			}
		}
		public TradeTopSearchTeam pTradeTopSearchTeam
		{
			get
			{
				return this.tradeTopSearchTeam_;
			}
		}
		/// <summary>
		/// The result is typed as object. For sale list types it is the plain int index. For other
		/// types it is a CardSortUtil.eSortType when the menu has a hitter or pitcher sub-category,
		/// and otherwise it is the int index again.
		/// </summary>
		public object SortType
		{
			get
			{
				if(eTRADE_LIST_TYPE.SALE.Equals(this._currentListType) || eTRADE_LIST_TYPE.SALE_SEARCH_RESULT.Equals(this._currentListType) || eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK.Equals(this._currentListType))
				{
					return this.SelectStringIndex;
				}
				// The first Hitter or Pitcher entry in the menu's sub-categories decides which
				// card sort list applies. Any other entries are skipped.
				eTradeSubCategory eTradeSubCategory = eTradeSubCategory.None;
				eTradeSubCategory[] subCategorys = TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().SubCategorys;
				for(int i = 0; i < subCategorys.Length; i++)
				{
					if(eTradeSubCategory.Hitter.Equals(subCategorys[i]) || eTradeSubCategory.Pitcher.Equals(subCategorys[i]))
					{
						eTradeSubCategory = subCategorys[i];
						break;
					}
				}
				if(eTradeSubCategory.Hitter.Equals(eTradeSubCategory))
				{
					List<CardSortUtil.eSortType> sortTypeList = Singleton<CardSortUtil>.Instance.GetSortTypeList(CardSortUtil.CardType.BATTER, CardSortUtil.eSortType.SORT_COUNT);
					// The index maps onto the batter sort-type list. For example, index 2 returns
					// the third eSortType in that list.
					return sortTypeList[this.SelectStringIndex];
				}
				if(eTradeSubCategory.Pitcher.Equals(eTradeSubCategory))
				{
					List<CardSortUtil.eSortType> sortTypeList2 = Singleton<CardSortUtil>.Instance.GetSortTypeList(CardSortUtil.CardType.PITCHER, CardSortUtil.eSortType.SORT_COUNT);
					return sortTypeList2[this.SelectStringIndex];
				}
				// No hitter or pitcher sub-category was found, so the raw index is returned
				// unchanged.
				return this.SelectStringIndex;
			}
		}
		/// <summary>
		/// Runs its body only once per instance. SetTradeListType and SetTradeTop_Default both call
		/// it, and any repeated call returns at the guard.
		/// </summary>
		public override void Init()
		{
			if(this._isInit)
			{
				return;
			}
			this._isInit = true;
			if(null == this._tradeTopSearch)
			{
				// The search panel is loaded and added as a child of this object. Its
				// TradeTopSearch component is cached for all later show and hide calls.
				GameObject original = ResourceLoader.Load<GameObject>("Prefab/Trade/Top/TradeTopSearch");
				GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
				this._tradeTopSearch = gameObject.GetComponent<TradeTopSearch>();
			}
		}
		/// <summary>
		/// The list type is stored before the sub-panels are configured, so SortType already sees
		/// the new type when the panels update.
		/// </summary>
		public void SetTradeListType(eTRADE_LIST_TYPE listType)
		{
			this.Init();
			this._currentListType = listType;
			// Every sub-panel is reset first. The cases below then only switch on what each list
			// type needs.
			this.SetTradeTop_Default();
			switch(listType)
			{
			case eTRADE_LIST_TYPE.SALE:
				this.tradeTopSaleProduct_.SetActive(true);
				this.tradeTopOther_.SetSortType(listType);
				this.tradeTopOther_.OnCoachTrainingPotential();
				break;
			case eTRADE_LIST_TYPE.SALE_SEARCH:
				this.tradeTopSaleProduct_.SetActive(true);
				this._tradeTopSearch.SetActive(true);
				break;
			case eTRADE_LIST_TYPE.SALE_SEARCH_TEAM:
				this.tradeTopSaleProduct_.SetActive(true);
				this.tradeTopSearchTeam_.SetActive(true);
				break;
			case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT:
				this.tradeTopSaleProduct_.SetActive(true);
				this.tradeTopOther_.SetSortType(listType);
				this.tradeTopOther_.OnCoachTrainingPotential();
				break;
			case eTRADE_LIST_TYPE.SALE_SEARCH_RESULT_SETDECK:
				this.tradeTopSaleProduct_.SetActive(true);
				this.tradeTopSaleProductSetdeck_.SetActive(true);
				this.tradeTopSaleProductSetdeck_.SetSetdeckData();
				this.tradeTopOther_.SetSortType(listType);
				this.tradeTopOther_.OnCoachTrainingPotential();
				break;
			case eTRADE_LIST_TYPE.REGIST_SELECT:
				this.tradeTopRegistSelectProduct_.SetActive(true);
				this.tradeTopOther_.SetSortType(listType);
				break;
			// Registering products shows no sub-panel beyond what the default reset leaves active.
			case eTRADE_LIST_TYPE.REGISTING_PRODUCT:
				break;
			case eTRADE_LIST_TYPE.INTEREST_PRODUCT:
				this.tradeTopOther_.OnCoachTrainingPotential();
				break;
			}
		}
		/// <summary>
		/// Init must come first. Without it, _tradeTopSearch could still be null when it is hidden
		/// below.
		/// </summary>
		private void SetTradeTop_Default()
		{
			this.Init();
			this.tradeTopOther_.SetActiveDefault();
			this.tradeTopSaleProduct_.SetActive(false);
			this.tradeTopSaleProductSetdeck_.SetActive(false);
			this._tradeTopSearch.SetActive(false);
			this.tradeTopSearchTeam_.SetActive(false);
			this.tradeTopRegistSelectProduct_.SetActive(false);
		}
	}
}
