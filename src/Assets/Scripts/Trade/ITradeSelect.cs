/*
 * Selection contract: clear the selection, select a GameObject, and read back a ulong index.
 */
using UnityEngine;

namespace Trade 
{
	public interface ITradeSelect
	{
		void SelectClear();
		void SetSelectObject( GameObject go );
		ulong GetSelectIndex();
	}
}
