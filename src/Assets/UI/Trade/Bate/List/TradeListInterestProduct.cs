/*
 * Fills a fixed set of four interest slots, and any slot without list data gets a blank
 * TradeDataInterest so it still renders.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
	public class TradeListInterestProduct : TradeListBase
	{
		public override void SetList(List<TradeDataBase> pList)
		{
			base.SetList(pList);
		}

		protected override void OnUpdate_SlotData(int index, GameObject go)
		{
			base.OnUpdate_SlotData(index, go);
			TradeSlotInterestProduct component = go.GetComponent<TradeSlotInterestProduct>();
			TradeDataInterest pData = null;
			if (GetDataByNumber(index) != null)
			{
				pData = (TradeDataInterest)GetDataByNumber(index);
			}
			else
			{
				// A placeholder is used when the index has no data, so every one of the four slots
				// is still given something to show.
				pData = new TradeDataInterest();
			}
			component.SetData(pData);
		}

		protected override int OnGetItemCount()
		{
			return 4;
		}

		private void TestListData()
		{
		}
	}
}
