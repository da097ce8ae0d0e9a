/*
 * Lists cards on sale, selection keyed by card index (0 = none). SortList sorts the underlying
 * data in place through the data manager, then lets the base refresh. When the set-deck panel on
 * the top root is active, its bonus settings are pushed to slots, both all at once and as each
 * slot is filled. Filling a slot can also ask TradeScene for the next search page, with a
 * direction flag derived from the previously filled index.
 */
using UnityEngine;

namespace Trade
{
	public class TradeListSaleProduct : TradeListBase, ITradeSelect
	{
		/// <summary>
		/// Card index of the selected sale entry; 0 means none.
		/// </summary>
		private ulong _selectID;

		/// <summary>
		/// Index of the slot filled most recently. It starts at -1, so the first request is sent
		/// with true.
		/// </summary>
		private int preListIndex = -1;

		public ulong GetSelectIndex()
		{
			return _selectID;
		}

		public override void SortList()
		{
			// The top root's sort type is cast through int, so the two enums must agree
			// numerically.
			eSortType_SaleProduct pSortType = (eSortType_SaleProduct)(int)TradeScene.Instance.GetRoot<TradeTopRoot>().SortType;
			// The list data is sorted in place before the base refresh redraws it.
			TradeScene.Instance.TraderScript.DataManager.SortTradeSaleData(GetListData(), pSortType);
			base.SortList();
		}

		public void SelectClear()
		{
			SetSelectIndex(0uL);
		}

		public void SetSelectObject(GameObject go)
		{
			if (go == null)
			{
				SetSelectIndex(0uL);
			}
			else if (go.GetComponent<TradeSlotSaleProduct>() == null)
			{
				SetSelectIndex(0uL);
			}
			else
			{
				SetSelectIndex(go.GetComponent<TradeSlotSaleProduct>().TradeData.GetCardIndex());
			}
		}

		public void SetData_SetdeckAbility()
		{
			// Does nothing unless the set-deck panel is active.
			if (!TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsActive())
			{
				return;
			}
			bool isDeckBonus = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsDeckBonus;
			int year = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.Year;
			int teamIndex = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.TeamIndex;
			MaGuPacketLib.Enum.eCardLeague cardLeague = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.CardLeague;
			// Always passed as true.
			bool ret_result = true;
			bool isFullDeck = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsFullDeck;
			// Applies the same settings to every slot that GetArrSlot returns.
			TradeSlotSaleProduct[] arrSlot = this.GetArrSlot<TradeSlotSaleProduct>(true);
			foreach (TradeSlotSaleProduct tradeSlotSaleProduct in arrSlot)
			{
				tradeSlotSaleProduct.SetSetdeckAbility(isDeckBonus, year, teamIndex, cardLeague, ret_result, isFullDeck);
			}
		}

		protected override void OnUpdate_SlotData(int pIndex, GameObject go)
		{
			base.OnUpdate_SlotData(pIndex, go);
			TradeDataSale pData = null;
			if (GetDataByNumber(pIndex) != null)
			{
				pData = (TradeDataSale)GetDataByNumber(pIndex);
			}
			else
			{
				pData = new TradeDataSale();
			}
			TradeSlotSaleProduct component = go.GetComponent<TradeSlotSaleProduct>();
			component.SetData(pData);
			if (GetSelectIndex() == pData.GetCardIndex())
			{
				component.IsSelect = true;
			}
			else
			{
				component.IsSelect = false;
			}
			// Newly filled slots receive the current set-deck settings so they match the ones
			// already on screen.
			if (TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsActive())
			{
				bool isDeckBonus = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsDeckBonus;
				int year = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.Year;
				int teamIndex = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.TeamIndex;
				MaGuPacketLib.Enum.eCardLeague cardLeague = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.CardLeague;
				bool ret_result = true;
				bool isFullDeck = TradeScene.Instance.GetRoot<TradeTopRoot>().tradeTopSaleProductSetdeck_.IsFullDeck;
				component.SetSetdeckAbility(isDeckBonus, year, teamIndex, cardLeague, ret_result, isFullDeck);
			}
			// A request is only made for entries with a real card that still need data.
			if (pData.GetCardIndex() != 0 && pData.IsNeedRequest())
			{
				// False only when the index moves downward. For example, previous 10 and now 7
				// gives false, while previous 7 and now 10, or the same index, gives true.
				if (preListIndex != pIndex && preListIndex > pIndex)
				{
					TradeScene.Instance.ReqNextSearch(pIndex, false);
				}
				else
				{
					TradeScene.Instance.ReqNextSearch(pIndex, true);
				}
			}
			else if (pData.IsRecommendLast())
			{
				TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI(true);
				pData.State = eSaleDataState.STATE_RECEIVED;
			}
			// Recorded on every call, whichever branch ran.
			preListIndex = pIndex;
		}

		private void SetSelectIndex(ulong pGUID)
		{
			_selectID = pGUID;
			TradeSlotSaleProduct[] arrSlot = this.GetArrSlot<TradeSlotSaleProduct>(true);
			foreach (TradeSlotSaleProduct t in arrSlot)
			{
				// The highlight is true only for the slot whose card index equals the selection.
				t.IsSelect = _selectID == t.GetCardIndex();
			}
			if (!(TradeScene.Instance.GetRoot<TradeSlideRoot>() == null))
			{
				TradeDataSale dataAtGUID = GetDataAtGUID(_selectID);
				TradeScene.Instance.GetRoot<TradeSlideRoot>().OnPopup_SaleProductDetail(dataAtGUID);
			}
		}

		private TradeDataSale GetDataAtGUID(ulong pGUID)
		{
			// 0 means no selection, so there is nothing to look up and the scan is skipped.
			if (pGUID == 0L)
			{
				return null;
			}
			int num = OnGetItemCount();
			for (int i = 0; i < num; i++)
			{
				TradeDataBase dataByNumber = GetDataByNumber(i);
				if (dataByNumber != null)
				{
					TradeDataSale tradeDataSale = (TradeDataSale)dataByNumber;
					if (tradeDataSale.GetCardIndex() == pGUID)
					{
						return tradeDataSale;
					}
				}
			}
			return null;
		}
	}
}
