/*
 * List contract: set from TradeDataBase items, reset, sort, refresh, and register a drag-start
 * callback.
 */
using System.Collections.Generic;

namespace Trade 
{
	public interface ITradeListController {
		void SetList( List<TradeDataBase> pList );
		void ResetList();
		void SortList();
		void RefreshList();
		
		void SetDelegate_DragStarted( UIEventListener.VoidDelegate pDelegate );
	}
}
