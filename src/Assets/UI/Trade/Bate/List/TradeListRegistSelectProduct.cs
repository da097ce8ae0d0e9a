/*
 * Builds a list of cards that can be registered for sale and tracks which one is selected. SetList
 * and SortList rebuild the entries from the trader's sell-enable cards in reserve storage,
 * filtered as hitter or pitcher by the current sub-category. Selection is keyed by a card's
 * SlotIndex, with 0 meaning nothing. Each selection change rewrites every slot's highlight and,
 * when a TradeSlideRoot exists, hands the matching data to its registration detail popup.
 */
using MaGuPacketLib.Enum;
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
	public class TradeListRegistSelectProduct : TradeListBase, ITradeSelect
	{
		/// <summary>
		/// SlotIndex of the selected card; 0 means no selection, and GetDataAtGUID returns null for
		/// it.
		/// </summary>
		private ulong _selectID;

		/// <summary>
		/// Read in SetList from SubCategorys[2] of the common menu; GetTradeList uses it to pick
		/// hitters or pitchers.
		/// </summary>
		private eTradeSubCategory _cardPositionType;

		public ulong GetSelectIndex()
		{
			return _selectID;
		}

		public override void SetList(List<TradeDataBase> pList)
		{
			ClearListData();
			// The category has to be captured before GetTradeList runs, because that method reads
			// it.
			_cardPositionType = TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().SubCategorys[2];
			if (pList == null)
			{
				// If the category is neither Hitter nor Pitcher, GetTradeList returns null and
				// that null is what the base receives.
				pList = GetTradeList();
			}
			base.SetList(pList);
		}

		public override void SortList()
		{
			ClearListData();
			// Sorting rebuilds the list from the trader, and the order comes from the sort type
			// passed to GetSellEnableCardList.
			SetListData(GetTradeList());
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
			else if (go.GetComponent<TradeSlotRegistSelectProduct>() == null)
			{
				// Any object that is not a registration slot clears the selection.
				SetSelectIndex(0uL);
			}
			else
			{
				SetSelectIndex(go.GetComponent<TradeSlotRegistSelectProduct>().TradeData.SlotIndex);
			}
		}

		protected override void OnUpdate_SlotData(int pIndex, GameObject go)
		{
			base.OnUpdate_SlotData(pIndex, go);
			TradeDataRegistSelect pData = null;
			if (GetDataByNumber(pIndex) != null)
			{
				pData = (TradeDataRegistSelect)GetDataByNumber(pIndex);
			}
			else
			{
				// Indexes past the data get an empty entry so the slot still receives data.
				pData = new TradeDataRegistSelect();
			}
			TradeSlotRegistSelectProduct component = go.GetComponent<TradeSlotRegistSelectProduct>();
			component.SetData(pData);
			// Each time a slot receives data, its highlight is recomputed from _selectID.
			if (_selectID == pData.SlotIndex)
			{
				component.IsSelect = true;
			}
			else
			{
				component.IsSelect = false;
			}
		}

		private void SetSelectIndex(ulong pGUID)
		{
			_selectID = pGUID;
			TradeSlotRegistSelectProduct[] arrSlot = this.GetArrSlot<TradeSlotRegistSelectProduct>(true);
			foreach (TradeSlotRegistSelectProduct t in arrSlot)
			{
				if (_selectID == t.TradeData.SlotIndex)
				{
					t.IsSelect = true;
				}
				else
				{
					t.IsSelect = false;
				}
			}
			// The popup is only fed when the slide root exists; a cleared selection passes null to
			// it.
			if (!(TradeScene.Instance.GetRoot<TradeSlideRoot>() == null))
			{
				TradeDataRegistSelect dataAtGUID = GetDataAtGUID(_selectID);
				TradeScene.Instance.GetRoot<TradeSlideRoot>().OnPopup_RegistProductDetail(dataAtGUID);
			}
		}

		private TradeDataRegistSelect GetDataAtGUID(ulong pGUID)
		{
			if (pGUID == 0L)
			{
				return null;
			}
			// Linear scan over item positions. For example, with three items and the slot index at
			// position 2, the third pass returns it.
			int num = OnGetItemCount();
			for (int i = 0; i < num; i++)
			{
				TradeDataBase dataByNumber = GetDataByNumber(i);
				if (dataByNumber != null)
				{
					TradeDataRegistSelect tradeDataRegistSelect = (TradeDataRegistSelect)dataByNumber;
					if (tradeDataRegistSelect.SlotIndex == pGUID)
					{
						return tradeDataRegistSelect;
					}
				}
			}
			return null;
		}

		private List<TradeDataBase> GetTradeList()
		{
			bool flag = false;
			if (_cardPositionType == eTradeSubCategory.Hitter)
			{
				flag = true;
			}
			else
			{
				if (_cardPositionType != eTradeSubCategory.Pitcher)
				{
					return null;
				}
				flag = false;
			}
			// The sort type goes through int into CardSortUtil.eSortType, so the two enums must
			// share numeric values.
			int sortType = (int)TradeScene.Instance.GetRoot<TradeTopRoot>().SortType;
			List<PlayerCard> sellEnableCardList = TradeScene.Instance.TraderScript.GetSellEnableCardList(CardSortUtil.eStorage.RESERVE, flag, (CardSortUtil.eSortType)sortType);
			// 5 is only the initial capacity; the list grows to the card count.
			List<TradeDataBase> list = new List<TradeDataBase>(5);
			for (int i = 0; i < sellEnableCardList.Count; i++)
			{
				// Each card keeps its slot index as the selection key and its basicInfo.index as
				// the card index.
				list.Add(new TradeDataRegistSelect(sellEnableCardList[i].slotIdx, (uint)sellEnableCardList[i].basicInfo.index));
			}
			return list;
		}
	}
}
