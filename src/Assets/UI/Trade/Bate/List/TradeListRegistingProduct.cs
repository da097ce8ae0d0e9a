/*
 * Shows cards currently registered for sale and tracks a single selection keyed by each entry's
 * SeqID, where 0 means none. Selecting updates the highlight of the active slots and passes the
 * matching data, or null, to TradeSlideRoot's registering-detail popup.
 */
using UnityEngine;

namespace Trade
{
	public class TradeListRegistingProduct : TradeListBase, ITradeSelect
	{
		/// <summary>
		/// SeqID of the selected entry; 0 means nothing selected.
		/// </summary>
		private ulong _selectID;

		public ulong GetSelectIndex()
		{
			return _selectID;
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
			else if (go.GetComponent<TradeSlotRegistingProduct>() == null)
			{
				SetSelectIndex(0uL);
			}
			else
			{
				// The selection key is SeqID, not the card index.
				SetSelectIndex(go.GetComponent<TradeSlotRegistingProduct>().TradeData.SeqID);
			}
		}

		protected override void OnUpdate_SlotData(int pIndex, GameObject go)
		{
			base.OnUpdate_SlotData(pIndex, go);
			TradeDataRegisting pData = null;
			if (GetDataByNumber(pIndex) != null)
			{
				pData = (TradeDataRegisting)GetDataByNumber(pIndex);
			}
			else
			{
				// Empty data is used for positions that have no entry.
				pData = new TradeDataRegisting();
			}
			TradeSlotRegistingProduct component = go.GetComponent<TradeSlotRegistingProduct>();
			component.SetData(pData);
			// The highlight is recalculated whenever a slot is filled.
			if (GetSelectIndex() == pData.SeqID)
			{
				component.IsSelect = true;
			}
			else
			{
				component.IsSelect = false;
			}
		}

		private TradeDataRegisting GetTradeDataAtGUID(ulong pGUID)
		{
			if (pGUID == 0L)
			{
				return null;
			}
			// Scans every position for a matching SeqID, returning null for 0 or when nothing
			// matches.
			int num = OnGetItemCount();
			for (int i = 0; i < num; i++)
			{
				TradeDataBase dataByNumber = GetDataByNumber(i);
				if (dataByNumber != null)
				{
					TradeDataRegisting tradeDataRegisting = (TradeDataRegisting)dataByNumber;
					if (tradeDataRegisting.SeqID == pGUID)
					{
						return tradeDataRegisting;
					}
				}
			}
			return null;
		}

		private void SetSelectIndex(ulong pGUID)
		{
			_selectID = pGUID;
			TradeSlotRegistingProduct[] arrSlot = this.GetArrSlot<TradeSlotRegistingProduct>(true);
			foreach (TradeSlotRegistingProduct t in arrSlot)
			{
				// Only active slots are updated here; an inactive slot gets its highlight back
				// from OnUpdate_SlotData when it is filled again.
				if (t.gameObject.activeSelf)
				{
					if (_selectID == t.TradeData.SeqID)
					{
						t.IsSelect = true;
					}
					else
					{
						t.IsSelect = false;
					}
				}
			}
			// The detail popup is skipped when no slide root is present.
			if (!(TradeScene.Instance.GetRoot<TradeSlideRoot>() == null))
			{
				TradeDataRegisting tradeDataAtGUID = GetTradeDataAtGUID(_selectID);
				TradeScene.Instance.GetRoot<TradeSlideRoot>().OnPopup_RegistingProductDetail(tradeDataAtGUID);
			}
		}
	}
}
